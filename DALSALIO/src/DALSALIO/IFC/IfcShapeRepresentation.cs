using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using RMA.OpenNURBS;
using DALSALIO.Geometry;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Class <c>IfcShapeRepresentation</c> defines shape representations.
    /// </summary>
    public class IfcShapeRepresentation : IfcShapeModel
    {
        /// <summary>
        /// Entity Key Word.
        /// </summary>
        public override string KeyWord
        {
            // Routed through the static field so every instance writes the same keyword, and a
            // change to the field changes all output.
            get { return ShapeRepresentationKeyword; }
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        internal IfcShapeRepresentation()
        { 
        }

        /// <summary>
        /// Copy-Constructor.
        /// </summary>
        /// <param name="a">Source <c>IfcShapeRepresentation</c>.</param>
        internal IfcShapeRepresentation(IfcShapeRepresentation a)
          : base(a)
        {
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="representation">First <see cref="IfcGeometricRepresentationItem"/>.</param>
        public IfcShapeRepresentation(IfcGeometricRepresentationItem representation)
          : base(representation, "", "", new List<int>())
        {
            // The base is handed empty identifier and type strings, which this call then replaces
            // from the item's kind.
            this.SetRepresentationType(representation);
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="items">List of <see cref="IfcGeometricRepresentationItem"/>s.</param>
        public IfcShapeRepresentation(List<IfcRepresentationItem> items)
          :this(items, new List<int>())
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="abs">Source <see cref="IfcAdvancedBrep"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcAdvancedBrep abs, List<int> genData)
          : base(abs as IfcRepresentationItem, "Body", "AdvancedBrep", genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="bres">Source <see cref="IfcBooleanResult"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcBooleanResult bres, List<int> genData)
          : base(bres as IfcRepresentationItem, "Body", "CSG", genData)
        {
            // A difference result is tagged "Clipping" rather than the "CSG" passed to the base;
            // any other boolean result keeps "CSG".
            IfcBooleanClippingResult bcr = bres as IfcBooleanClippingResult;
            if (bcr != null)
                RepTypeValue = "Clipping";
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="curve">Source <see cref="IfcCurve"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcCurve curve, List<int> genData)
          : base(curve as IfcRepresentationItem, ResourceStrings.LookupString(16316), ResourceStrings.LookupString(16290), genData)
        {
            Curve cc = curve.getCurve();
            // Only planar curves can be retagged, since only they yield a plane whose origin
            // height can be tested.
            if (cc != null && cc.IsPlanar())
            {
                Plane l_plane;
                if (cc.TryGetPlane(out l_plane))
                {
                    // A plane origin below the dnh tolerance height switches the representation
                    // type; curves with higher planes keep the base type.
                    if (l_plane.Origin.Z < ModelContext.ModelTolerances.dnh)
                    {
                        RepTypeValue = ResourceStrings.LookupString(16298);
                    }
                }
            }
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="cpr3d">Source <see cref="IfcCsgPrimitive3D"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcCsgPrimitive3D cpr3d, List<int> genData)
          : base(cpr3d as IfcRepresentationItem, "Body", "CSG", genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="csg">Source <see cref="IfcCsgSolid"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcCsgSolid csg, List<int> genData)
          : base(csg as IfcRepresentationItem, "Body", "CSG", genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="fcb">Source <see cref="IfcFacetedBrep"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcFacetedBrep fcb, List<int> genData)
          : base(fcb as IfcRepresentationItem, "Body", "Brep", genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="cfssm">Source <see cref="IfcFaceBasedSurfaceModel"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcFaceBasedSurfaceModel cfssm, List<int> genData)
          : base(cfssm as IfcRepresentationItem, "Body", ResourceStrings.LookupString(15954), genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="ofssm">Source <see cref="IfcGeometricSet"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcGeometricSet ofssm, List<int> genData)
          : base(ofssm as IfcRepresentationItem, "Body", ResourceStrings.LookupString(15937), genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="mi">Source <see cref="IfcMappedItem"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcMappedItem mi, List<int> genData)
          : base(mi as IfcRepresentationItem, "Body", "Annotation2D", genData)
        {
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="vrt">Source <see cref="IfcPoint"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcPoint vrt, List<int> genData)
            : base(vrt as IfcRepresentationItem, "", "Annotation", genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="rm">Source <see cref="IfcRepresentationMap"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcRepresentationMap rm, List<int> genData)
          : base(new IfcMappedItem(rm, genData) as IfcRepresentationItem, ResourceStrings.LookupString(7382), "Annotation2D", genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="s">Source <see cref="IfcSectionedSpine"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcSectionedSpine s, List<int> genData)
          : base(s as IfcRepresentationItem, "Body", "SectionedSpine", genData)
        {
            if (s.ProfileIds.Count > 0)
            {
                // Only the first profile decides the identifier. The cast result is used without a
                // null check, so the first id must resolve to an IfcProfileDef.
                IfcProfileDef prof = ModelContext.Entities[s.ProfileIds[0]] as IfcProfileDef;
                if (prof.profileKind == IfcProfileTypeEnum.CURVE)
                    IdentifierValue = ResourceStrings.LookupString(15894);
            }
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="s">Source <see cref="IfcShellBasedSurfaceModel"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcShellBasedSurfaceModel s, List<int> genData)
          : base(s as IfcRepresentationItem, "Body", ResourceStrings.LookupString(15954), genData)
        {
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="surface">Source <see cref="IfcSurface"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcSurface surface, List<int> genData)
          : base(surface as IfcRepresentationItem, ResourceStrings.LookupString(15872), ResourceStrings.LookupString(15894), genData)
        {
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="sr">Source <see cref="IfcSweptAreaSolid"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcSweptAreaSolid sr, List<int> genData)
          : base(sr as IfcRepresentationItem, "Body", "SweptSolid", genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="sr">Source <see cref="IfcSweptDiskSolid"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcSweptDiskSolid sr, List<int> genData)
          : base(sr as IfcRepresentationItem, "Body", "SweptDisk", genData)
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="sm">Source <see cref="IfcSolidModel"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcSolidModel sm, List<int> genData)
          : base(sm as IfcRepresentationItem, "Body", "SweptSolid", genData)
        {
            // Order matters: the first matching kind sets the type and returns. A solid matching
            // none of these keeps "SweptSolid" from the base call.
            IfcCsgSolid ccs = sm as IfcCsgSolid;
            if (ccs != null)
            {
                RepTypeValue = "CSG";
                return;
            }
            IfcManifoldSolidBrep mbs = sm as IfcManifoldSolidBrep;
            if (mbs != null)
            {
                RepTypeValue = "Brep";
                return;
            }
            IfcAdvancedBrep abs = sm as IfcAdvancedBrep;
            if (abs != null)
            {
                RepTypeValue = "AdvancedBrep";
                return;
            }
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="st">Source <see cref="IfcTessellatedItem"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcTessellatedItem st, List<int> genData)
          : base(st as IfcRepresentationItem, "Body", "Tessellation", genData)
        {
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="representation">First <see cref="IfcGeometricRepresentationItem"/>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(IfcGeometricRepresentationItem representation, List<int> genData)
          : base(representation, "", "", genData)
        { 
            // Same retagging as the public constructor, but the caller's generic data is kept.
            this.SetRepresentationType(representation);
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="items">List of <see cref="IfcGeometricRepresentationItem"/>s.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(List<IfcRepresentationItem> items, List<int> genData)
          : base(items, "Body", "", genData)
        {
            // Only the first item decides identifier and type, so a mixed list is tagged by its
            // head. An empty list throws here.
            this.SetRepresentationType(items[0]);
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="sd">Source <c>STPModelData</c>.</param>
        /// <param name="representation">First <see cref="IfcGeometricRepresentationItem"/>.</param>
        /// <param name="identifier">Shape Identifier.</param>
        /// <param name="repType">Representation Type.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShapeRepresentation(STPModelData sd,
                                      IfcGeometricRepresentationItem representation,
                                      string identifier, string repType,
                                      List<int> genData)
          : base(representation, identifier, repType, genData)
        { 
        }

        /// <summary>
        /// Parse Implementation.
        /// </summary>
        /// <param name="ifcshpr">Destination <c>IfcShapeRepresentation</c>.</param>
        /// <param name="arrFields">Source tokens.</param>
        /// <param name="ipos">Source position.</param>
        internal static void ReadFields(IfcShapeRepresentation ifcshpr, List<string> arrFields, ref int ipos)
        {
            // Shape representations add no fields, so reading is the shared shape-model parse.
            IfcShapeModel.parseFields(ifcshpr, arrFields, ref ipos);
        }

        /// <summary>
        /// Parse Definition.
        /// </summary>
        /// <param name="strDef">Source data.</param>
        /// <returns>An instance of <c>IfcShapeRepresentation</c>.</returns>
        internal static IfcShapeRepresentation Parse(string strDef)
        {
            IfcShapeRepresentation ifcshpr = new IfcShapeRepresentation();
            int ipos = 0;
            // Parsing always starts at token zero of the split definition.
            IfcShapeRepresentation.ReadFields(ifcshpr, UtilityIFC.Options.Split(strDef), ref ipos);
            return ifcshpr;
        }

        /// <summary>
        /// IFC <c>IfcShapeRepresentation</c> Rule.
        /// </summary>
        /// <param name="ri"><c>IfcRepresentationItem</c> Input Data.</param>
        /// <param name="genData">List of Generic Data.</param>
        /// <returns>A new <c>IfcShapeRepresentation</c>.</returns>
        internal static IfcShapeRepresentation FromItem(IfcGeometricRepresentationItem ri,
                                                 List<int> genData)
        {

            // Order matters because several checks can match one object. Boolean results come
            // before CSG primitives, extruded solids are caught before the general swept-area
            // check, and surface models come before plain surfaces.
            IfcBooleanResult boolResult = ri as IfcBooleanResult;
            if (boolResult != null)
                return new IfcShapeRepresentation(boolResult, genData);
            IfcCurve curve = ri as IfcCurve;
            if (curve != null)
                return new IfcShapeRepresentation(curve, genData);
            IfcCsgPrimitive3D cpr3d = ri as IfcCsgPrimitive3D;
            if (cpr3d != null)
                return new IfcShapeRepresentation(cpr3d, genData);
            IfcCsgSolid css = ri as IfcCsgSolid;
            if (css != null)
                return new IfcShapeRepresentation(css, genData);
            IfcExtrudedAreaSolid eas = ri as IfcExtrudedAreaSolid;
            if (eas != null)
                return new IfcShapeRepresentation(eas as IfcSweptAreaSolid, genData);
            IfcFacetedBrep fc = ri as IfcFacetedBrep;
            if (fc != null)
                return new IfcShapeRepresentation(fc, genData);
            IfcFaceBasedSurfaceModel cssm = ri as IfcFaceBasedSurfaceModel;
            if (cssm != null)
                return new IfcShapeRepresentation(cssm, genData);
            IfcGeometricSet ossm = ri as IfcGeometricSet;
            if (ossm != null)
                return new IfcShapeRepresentation(ossm, genData);
            IfcPoint vrt = ri as IfcPoint;
            if (vrt != null)
                return new IfcShapeRepresentation(vrt, genData);
            IfcSectionedSpine secs = ri as IfcSectionedSpine;
            if (secs != null)
                return new IfcShapeRepresentation(secs, genData);
            IfcShellBasedSurfaceModel csm = ri as IfcShellBasedSurfaceModel;
            if (csm != null)
                return new IfcShapeRepresentation(csm, genData);
            IfcSurface surface = ri as IfcSurface;
            if (surface != null)
                return new IfcShapeRepresentation(surface, genData);
            IfcSweptAreaSolid sas = ri as IfcSweptAreaSolid;
            if (sas != null)
                return new IfcShapeRepresentation(sas, genData);
            IfcSweptDiskSolid sds = ri as IfcSweptDiskSolid;
            if (sds != null)
                return new IfcShapeRepresentation(sds, genData);
            IfcAdvancedBrep ab = ri as IfcAdvancedBrep;
            if (ab != null)
                return new IfcShapeRepresentation(ab, genData);
            IfcTessellatedItem st = ri as IfcTessellatedItem;
            if (st != null)
                return new IfcShapeRepresentation(st, genData);
            // Unsupported kinds, including a null item through ToString, end up here. Callers must
            // handle a null result.
            ggBasic.printMessage("Entity not Supported: " + ri.ToString() + ResourceStrings.LookupString(16076));
            return null;
        }

        /// <summary>
        /// IFC <c>IfcShapeRepresentation</c> Rule.
        /// </summary>
        /// <param name="sd"><c>STPModelData</c> Input Data.</param>
        /// <param name="crv"><see cref="Curve"/> Input Data.</param>
        /// <param name="scale">Scaling Factor.</param>
        /// <param name="genData">List of Generic Data.</param>
        /// <returns>A new <c>IfcShapeRepresentation</c>.</returns>
        internal static IfcShapeRepresentation FromCurve(STPModelData sd, Curve crv, double scale, List<int> genData)
        {
            // The bounded curve is built with its node tree before the representation is wrapped
            // around it.
            IfcBoundedCurve ifcbc = IfcBoundedCurve.CreateWithNodeTree(sd, crv, true, scale, genData);
            return new IfcShapeRepresentation(sd, ifcbc, ResourceStrings.LookupString(7388), ResourceStrings.LookupString(16298), genData);
        }

        /// <summary>
        /// IFC <c>IfcShapeRepresentation</c> Rule.
        /// </summary>
        /// <param name="sd"><c>STPModelData</c> Input Data.</param>
        /// <param name="arc"><see cref="Arc"/> Input Data.</param>
        /// <param name="scale">Scaling Factor.</param>
        /// <param name="genData">List of Generic Data.</param>
        /// <returns>A new <c>IfcShapeRepresentation</c>.</returns>
        internal static IfcShapeRepresentation FromArc(STPModelData sd, Arc arc, double scale, List<int> genData)
        {
            IfcCartesianPoint icp = null;
            // The out point from the trimmed curve is not used. A fresh octree at the model
            // tolerance serves only this arc.
            return new IfcShapeRepresentation(sd, new TrimmedCurve2(sd, arc, false, null,
              new NodeOctTree(sd.Tolerance), genData, out icp), ResourceStrings.LookupString(7388), ResourceStrings.LookupString(16290), genData);
        }

        /// <summary>
        /// IFC <c>IfcShapeRepresentation</c> Rule.
        /// </summary>
        /// <param name="sd"><c>STPModelData</c> Input Data.</param>
        /// <param name="ibc"><see cref="IfcBoundedCurve"/> Input Data.</param>
        /// <param name="genData">List of Generic Data.</param>
        /// <returns>A new <c>IfcShapeRepresentation</c>.</returns>
        internal static IfcShapeRepresentation FromBoundedCurve(STPModelData sd, IfcBoundedCurve ibc, List<int> genData)
        {
            return new IfcShapeRepresentation(sd, ibc, ResourceStrings.LookupString(7388), ResourceStrings.LookupString(16290), genData);
        }

        /// <summary>
        /// IFC <c>IfcShapeRepresentation</c> Rule.
        /// </summary>
        /// <param name="sd"><c>STPModelData</c> Input Data.</param>
        /// <param name="ic"><see cref="IfcCurve"/> Input Data.</param>
        /// <param name="genData">List of Generic Data.</param>
        /// <returns>A new <c>IfcShapeRepresentation</c>.</returns>
        internal static IfcShapeRepresentation FromCurveDefinition(STPModelData sd, IfcCurve ic, List<int> genData)
        {
            return new IfcShapeRepresentation(sd, ic, ResourceStrings.LookupString(16026), ResourceStrings.LookupString(16290), genData);
        }

        /// <summary>
        /// IFC <c>IfcShapeRepresentation</c> Rule.
        /// </summary>
        /// <param name="sd"><c>STPModelData</c> Input Data.</param>
        /// <param name="bndrep"><see cref="IfcGeometricCurveSet"/> Input Data.</param>
        /// <param name="genData">List of Generic Data.</param>
        /// <returns>A new <c>IfcShapeRepresentation</c>.</returns>
        internal static IfcShapeRepresentation FromGenericItem(STPModelData sd, IfcGeometricCurveSet bndrep, List<int> genData)
        {
            // A bounding box item is always tagged "Box" and "BoundingBox", whatever it holds.
            return new IfcShapeRepresentation(sd, bndrep, "Box", "BoundingBox", genData);
        }

        /// <summary>
        /// Replaces the existing <see cref="IfcGeometricRepresentationItem"/> instead of adding more items.
        /// </summary>
        /// <param name="gri">The given <see cref="IfcGeometricRepresentationItem"/>.</param>
        /// <param name="destruct">Flag to call the destruction of the replaced Entity.</param>
        /// <returns>True, if it is a succesfull replace.</returns>
        internal bool ReplaceItem(IfcGeometricRepresentationItem gri, bool destruct)
        {
            // The tags are updated before the swap whatever the result, and the returned flag is
            // not used, so an unknown item is tagged with the default values.
            bool bIsShapeModel = SetRepresentationType(gri);
            if (Items.Count > 0)
            {
                // Only the first item is replaced; any others stay in place.
                IfcRepresentationItem ri = ModelContext.Entities[ItemIds[0]] as IfcRepresentationItem;
                ri.Destruct(destruct);
                // The new item gives up its own slot and takes the old item's index. References to
                // the old index then reach the new item, and the slot the new item held is
                // cleared.
                ModelContext.Entities[gri.StepId] = null;
                gri.StepId = ri.StepId;
                ModelContext.Entities[ri.StepId] = gri;
                return true;
            }
            // With no items present the new item is appended under its own index, so this method
            // always returns true.
            ItemIds.Add(gri.StepId);
            return true;
        }

        /// <summary>
        /// Sets the identifier and the representation type for the given <see cref="IfcRepresentationItem"/>.
        /// </summary>
        /// <param name="ri">The given <see cref="IfcRepresentationItem"/>.</param>
        /// <returns>True, if it is a known <see cref="IfcRepresentationItem"/>.</returns>
        private bool SetRepresentationType(IfcRepresentationItem ri)
        {
            if (ri != null)
            {
                // Each step sets the tags first and then tests a kind. The first matching kind
                // returns with the values set so far, so the order of the tests decides
                // precedence.
                IdentifierValue = "Body";
                RepTypeValue = "Annotation2D";
                IfcMappedItem mi = ri as IfcMappedItem;
                if (mi != null)
                    return true;

                RepTypeValue = ResourceStrings.LookupString(16056);
                IfcSolidModel cs = ri as IfcSolidModel;
                if (cs != null)
                    return true;

                RepTypeValue = "CSG";
                IfcBooleanResult br = ri as IfcBooleanResult;
                if (br != null)
                    return true;
                IfcCsgPrimitive3D cpr3d = ri as IfcCsgPrimitive3D;
                if (cpr3d != null)
                    return true;

                RepTypeValue = "SectionedSpine";
                IfcSectionedSpine ss = ri as IfcSectionedSpine;
                if (ss != null)
                    return true;

                // The identifier is set again here, but it already holds "Body" at this point.
                IdentifierValue = "Body";
                RepTypeValue = ResourceStrings.LookupString(15954);
                IfcFaceBasedSurfaceModel cfssm = ri as IfcFaceBasedSurfaceModel;
                if (cfssm != null)
                    return true;
                IfcShellBasedSurfaceModel cssm = ri as IfcShellBasedSurfaceModel;
                if (cssm != null)
                    return true;

                RepTypeValue = "Tessellation";
                IfcTessellatedItem tsi = ri as IfcTessellatedItem;
                if (tsi != null)
                    return true;

                // Surfaces and curves change the identifier as well as the type; all kinds tested
                // above keep "Body".
                IdentifierValue = ResourceStrings.LookupString(15872);
                RepTypeValue = ResourceStrings.LookupString(15894);
                IfcSurface ssi = ri as IfcSurface;
                if (ssi != null)
                    return true;

                IdentifierValue = ResourceStrings.LookupString(16316);
                RepTypeValue = ResourceStrings.LookupString(16290);
                IfcCurve ci = ri as IfcCurve;
                if (ci != null)
                    return true;
            }

            // Reached for a null item or an unknown kind, and leaves both tags at the same default
            // string.
            IdentifierValue = ResourceStrings.LookupString(6139); // Default Values.
            RepTypeValue = ResourceStrings.LookupString(6139);
            return false;
        }

        /// <summary>
        /// Override STEP Implementation.
        /// </summary>
        /// <returns>Generated STEP File Line.</returns>
        internal override string STPData()
        {
            // When the SuppressOutput flag is set, shape representations write no line at all.
            if (ModelContext.SuppressOutput)
              return "";
            return base.STPData();
        }

        /// <summary>
        /// IFC Representation has a common repair that goes thru repeated representation items
        /// and sets a valid representation.
        /// <seealso cref="IfcRepresentation.repair()"/>
        /// </summary>
        internal override void repair()
        {
            if (Items.Count > 0)
            {
                // Only the first item decides the tags, matching the list constructor.
                SetRepresentationType(Items[0]);
            }
        }

        #region Variables
        /// <summary>
        /// Entity Key Word.
        /// </summary>
        internal static string ShapeRepresentationKeyword = "IFCSHAPEREPRESENTATION";
        #endregion

        // End of IfcShapeRepresentation Implementation
    }
}
