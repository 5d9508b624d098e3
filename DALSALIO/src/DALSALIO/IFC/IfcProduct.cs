using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

using Rhino.Geometry;
using Rhino.DocObjects;

using DALSALIO.Forms;
using DALSALIO.DALSALIORhino;

namespace DALSALIO.IFC {
    /// <summary>
    /// IFC Schema parsing class, IfcProduct entity belongs to file section DATA
    /// </summary>
    public abstract partial class IfcProduct : IfcObject, IfcProductSelect, IfcInterface {

        /// <summary>
        /// Entity label of the placement instance in m_Model.Instances; 0 means no placement.
        /// Labels are written back on export, so this holds a label, not an object reference.
        /// </summary>
        private int m_PlacementID;
        // The owner history of the latest change, kept as the product's owner history.
        internal ChangeRecord iterationCounter { get { return m_Model.Instances[OwnerHistoryIndex] as ChangeRecord; } set { OwnerHistoryIndex = value == null ? 0 : value.Index; } }
        /// <summary>
        /// Entity label of the product representation; 0 means no shape. Getters and geometry
        /// methods test it with &gt; 0 or != 0 before dereferencing Instances.
        /// </summary>
        private int m_ShapeID;

        /// <summary>
        /// Held separately from m_PlacementID and released on its own in Destruct after the
        /// label-based placement.
        /// </summary>
        internal IfcObjectPlacement PlacementObject;

        internal static string KeyWordText = ResourceStrings.LookupString(5763);
        internal static List<string> FieldNames = new List<string>();

        /// <summary>
        /// Keyword identifying the type of this entity
        /// </summary>
        public override string KeyWord {
            get {
                return KeyWordText;
            }
        }

        /// <summary>
        /// Placement of for this product
        /// </summary>
        public IfcObjectPlacement Placement {
            get {
                // A label of 0 yields null instead of indexing Instances, so callers must handle a
                // missing placement.
                return m_PlacementID != 0 ? (IfcObjectPlacement)m_Model.Instances[m_PlacementID] : null;
            }
            set {
                m_PlacementID = value == null ? 0 : value.m_EntityLabel;
            }
        }
        internal IfcObjectPlacement ObjectPlacement { get { return Placement; } set { Placement = value; } }
        internal IfcTypeProduct RelatingType { get { return TypeRelation == null ? null : TypeRelation.RelatingType as IfcTypeProduct; } }

        /// <summary>
        /// Representation possibly referenced or created from Referenced attributes
        /// </summary>
        public IfcProductRepresentation Representation {

            get {
                // Unlike Placement, this indexes Instances even when m_ShapeID is 0; the "as" cast
                // turns a non-representation entry into null.
                return m_Model.Instances[m_ShapeID] as IfcProductRepresentation;
            }
            set {
                this.m_ShapeID = value == null ? 0 : value.m_EntityLabel;
                // Setting a shape on a product with no placement builds a default IfcLocalPlacement,
                // so geometry always has a placement to transform by once it has a shape.
                if (m_PlacementID == 0) {
                    //in this case, default position need to constructed
                    IfcElement elem = this as IfcElement;
                    // Non-elements get a null storey as their container, so the new placement is
                    // not tied to a storey.
                    this.m_PlacementID = (new IfcLocalPlacement(m_Model, elem == null ? null : elem.getStory(), this, new List<int>())).m_EntityLabel;
                }

            }
        }

        /// <summary>
        /// Assignment relations referencing this product
        /// </summary>
        internal List<IfcRelAssignsToProduct> AssignmentRelations = new List<IfcRelAssignsToProduct>();
        public List<IfcRelAssignsToProduct> ReferencedBy {
            get {
                return AssignmentRelations;
            }
        }

        STPModelData IfcProductSelect.Model {
            get {
                return this.m_Model;
            }
        }

        /// <summary>
        /// Empty constructor
        /// </summary>
        protected IfcProduct() { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="o">Entity to copy</param>
        protected IfcProduct(IfcProduct o) : base(o) {
            // Copies only the labels, so the copy shares the same placement and representation
            // instances as the source.
            m_PlacementID = o.m_PlacementID;
            m_ShapeID = o.m_ShapeID;
        }

        /// <summary>
        /// Constructor with product shape
        /// </summary>
        /// <param name="rep">Product shape</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(IfcProductRepresentation rep, List<int> genData) : base(rep.m_Model, genData) {
            // Placement stays 0 here; the Representation setter is bypassed, so no default
            // placement is created.
            m_ShapeID = rep.m_EntityLabel;
        }

        /// <summary>
        /// Constructor with placement
        /// </summary>
        /// <param name="placement">Placement</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(IfcObjectPlacement placement, List<int> genData) : base(placement.m_Model, genData) {
            m_PlacementID = placement.m_EntityLabel;
        }

        /// <summary>
        /// Constructor with product shape and placement
        /// </summary>
        /// <param name="placement">Placement</param>
        /// <param name="rep">Product shape</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(IfcObjectPlacement placement, IfcProductRepresentation rep, List<int> genData) : base(rep.m_Model, genData) {
            m_PlacementID = placement.m_EntityLabel;
            m_ShapeID = rep.m_EntityLabel;
        }

        /// <summary>
        /// Parametrized constructor
        /// </summary>
        /// <param name="m">Bim model entity</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(STPModelData m, List<int> genData) : base(m, genData) {
            // With no container, placement or representation, CONSTRUCTOR only creates a placement
            // for spatial elements.
            CONSTRUCTOR(null, null, null, genData);
        }

        /// <summary>
        /// Parametrized constructor
        /// Container is Spatial Element which contains 'this'
        /// Related Element must reference this also
        /// </summary>
        /// <param name="container">Spatial container of this object</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(IfcProduct container, List<int> genData) : base(container.m_Model, null, genData) {
            CONSTRUCTOR(container, null, null, genData);
        }

        /// <summary>
        /// Parametrized constructor
        /// Container is Spatial Element which contains 'this'
        /// Related Element must reference this also
        /// </summary>
        /// <param name="container">Spatial container of this object</param>
        /// <param name="t">Type entity which defines this object</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(IfcProduct container, IfcTypeProduct t, List<int> genData)
            : base(container.m_Model, t, genData) {
            CONSTRUCTOR(container, null, null, genData);
        }

        /// <summary>
        /// Parametrized constructor
        /// </summary>
        /// <param name="m">Bim model entity</param>
        /// <param name="t">Type entity which defines this object</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(STPModelData m, IfcTypeProduct t, List<int> genData) : base(m, t, genData) {
            CONSTRUCTOR(null, null, null, genData);
        }

        //Constructors with Representation -----------------------------------------------------

        /// <summary>
        /// Parametrized constructor
        /// </summary>
        /// <param name="m">Bim model entity</param>
        /// <param name="t">Type entity which defines this object</param>
        /// <param name="pl">Placement</param>
        /// <param name="optRep">Optional raw representation item, if present new 'Representation' is created and stored else not</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(
            STPModelData m,
            IfcTypeObject t,
            IfcObjectPlacement pl,
            IfcRepresentationItem optRep,
            List<int> genData) : base(m, t, genData) {
            // An empty name and description are passed for the wrapping shape; the shape is built
            // with 'this' so it can reference the product.
            CONSTRUCTOR(null, pl, optRep == null ? null : new IfcProductDefinitionShape("", "", optRep, this, genData), genData);
        }

        /// <summary>
        /// Parametrized constructor
        /// Container is Spatial Element which contains 'this'
        /// Related Element must reference this also
        /// </summary>
        /// <param name="container">Spatial container of this object</param>
        /// <param name="t">Type entity which defines this object</param>
        /// <param name="pl">Placement</param>
        /// <param name="optRep">Optional raw representation item, if present new 'Representation' is created and stored else not</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(
            IfcProduct container,
            IfcTypeProduct t,
            IfcObjectPlacement pl,
            IfcRepresentationItem optRep,
            List<int> genData) : base(container.m_Model, t, genData) {
            CONSTRUCTOR(container, pl, optRep == null
                ? null
                : new IfcProductDefinitionShape("", "", optRep, this, genData), genData);
        }

        /// <summary>
        /// Parametrized constructor
        /// </summary>
        /// <param name="container">Spatial container of this object</param>
        /// <param name="t">Type entity which defines this object</param>
        /// <param name="pl">Placement</param>
        /// <param name="reps">Optional list of raw representation items, if present new 'Representation' is created and stored else not</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(
            IfcProduct container,
            IfcTypeProduct t,
            IfcObjectPlacement pl,
            List<IfcRepresentationItem> reps,
            List<int> genData) : base(container.m_Model, t, genData) {
            // A null or empty list leaves the product without a representation, but a placement
            // still follows the spatial-element rule in CONSTRUCTOR.
            CONSTRUCTOR(container, pl, reps == null || reps.Count == 0 ? null
                : new IfcProductDefinitionShape(Name, Description, reps, this, genData),
                genData);
        }

        /// <summary>
        /// Parametrized constructor
        /// </summary>
        /// <param name="t">Type entity which defines this object</param>
        /// <param name="pl">Placement</param>
        /// <param name="reps">Optional list of raw representation items, if present new 'Representation' is created and stored else not</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(
            IfcTypeProduct t,
            IfcObjectPlacement pl,
            List<IfcRepresentationItem> reps,
            List<int> genData) : base(t == null ? reps[0].m_Model : t.m_Model, t, genData) {
            // The base call takes the model from reps[0] when t is null, so t and reps must not
            // both be null or empty.
            CONSTRUCTOR(null, pl, reps == null || reps.Count == 0 ? null
                : new IfcProductDefinitionShape(Name, Description, reps, this, genData),
                genData);
        }


        /// <summary>
        /// Parametrized constructor
        /// </summary>
        /// <param name="m">Bim model entity</param>
        /// <param name="t">Type entity which defines this object</param>
        /// <param name="pl">Placement</param>
        /// <param name="rep">Optional product representation</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(
            STPModelData m,
            IfcTypeProduct t,
            IfcObjectPlacement pl,
            IfcProductRepresentation rep,
            List<int> genData) : base(m, t, genData) {
            // The label is set before CONSTRUCTOR, which then may create a placement because rep
            // is passed on as a shape definition.
            if (rep != null)
                m_ShapeID = rep.m_EntityLabel;
            // Only an IfcProductDefinitionShape passes through; any other representation type
            // arrives as null and does not trigger a default placement.
            CONSTRUCTOR(container: null, pl: pl, rep: rep as IfcProductDefinitionShape, genData: genData);
        }

        /// <summary>
        /// Parametrized constructor
        /// Container is Spatial Element which contains 'this'
        /// Related Element must reference this also
        /// </summary>
        /// <param name="container">Spatial container of this object</param>
        /// <param name="t">Type entity which defines this object</param>
        /// <param name="pl">Placement</param>
        /// <param name="rep">Optional product representation</param>
        /// <param name="genData">Generation tool raw data as list</param>
        protected IfcProduct(
            IfcProduct container,
            IfcTypeProduct t,
            IfcObjectPlacement pl,
            IfcProductRepresentation rep,
            List<int> genData) : base(container.m_Model, t, genData) {
            // The shape label is kept, but rep is not passed on, so CONSTRUCTOR creates a
            // placement only when pl is given or this is spatial.
            if (rep != null)
                m_ShapeID = rep.m_EntityLabel;
            CONSTRUCTOR(container: container, pl: pl, rep: null, genData: genData);
        }

        /// <summary>
        /// Common constructor for IfcProduct superclass
        /// </summary>
        /// <param name="container">Spatial container of this object</param>
        /// <param name="pl">Placement</param>
        /// <param name="rep">Optional product representation</param>
        /// <param name="genData">Generation tool raw data as list</param>
        private void CONSTRUCTOR(
            IfcProduct container,
            IfcObjectPlacement pl,
            IfcProductRepresentation rep,
            List<int> genData) {

            // Both casts are taken before any field is set; storeys leave here with no placement
            // handling at all.
            IfcSpatialElement thisSpace = this as IfcSpatialElement;
            IfcBuildingStorey thisStorey = this as IfcBuildingStorey;
            if (thisStorey != null)
                return;
            if (pl != null) {
                this.m_PlacementID = pl.m_EntityLabel;
                // Guards against registering the same product twice on a shared placement.
                if (!pl.Products.Contains(this))
                    pl.Products.Add(this);
            }
            else if (rep != null || thisSpace != null) {
                //no placement given, it is either taken from the container or created
                if (m_Model.ExportFlag != 0 && container != null && container.PlacementObject != null) {
                    // During export the container's placement is reused instead of creating a new
                    // one, and this product is added to its product list.
                    this.m_PlacementID = container.PlacementObject.m_EntityLabel;
                    container.PlacementObject.Products.Add(this);
                }
                else {
                    // Otherwise a fresh placement relative to the container is created; container
                    // may be null here.
                    this.m_PlacementID = new IfcLocalPlacement(m_Model, container, this, genData).m_EntityLabel;
                }
            }
        }


        /// <summary>
        /// Remove current instance from the BIM model, i.e. destructing only current instance, releasing all references
        /// </summary>
        /// <returns>Returns success in destroying elements</returns>
        public override bool Destruct(bool children) {

            // first delete representation reference

            if (m_ShapeID > 0) {
                // The "as" cast tolerates a label that was already cleared or points to another
                // type.
                IfcProductRepresentation rep = m_Model.Instances[m_ShapeID] as IfcProductRepresentation;
                if (rep != null) {
                    IfcProductDefinitionShape shapedef = rep as IfcProductDefinitionShape;
                    if (shapedef != null)
                        shapedef.DefinedProducts.Remove(this);

                    // Only a deep destruct removes the representation; otherwise it stays in the
                    // model for other products.
                    if (children)
                        rep.Destruct(children);
                }
            }

            // then delete placement reference

            if (m_PlacementID > 0) {
                IfcObjectPlacement placement = m_Model.Instances[m_PlacementID] as IfcObjectPlacement;
                if (placement != null) {
                    placement.Products.Remove(this);
                    // The placement is always destroyed with its children, even when other
                    // products may still be listed on it.
                    placement.Destruct(true);
                }
            }

            // The base cleanup runs before this label is nulled in Instances, so the base still
            // finds the entry.
            base.Destruct(children);

            //and set removed element
            m_Model.Instances[m_EntityLabel] = null;
            //and delete placement separately
            if (PlacementObject != null) {
                // The back reference is cleared first so that the placement's destruct does not
                // reach this product again.
                PlacementObject.Product = null;
                PlacementObject.Destruct(true);
            }

            // Always reports success; failures in the nested destructs are not reflected.
            return true;
        }

        /// <summary>
        /// Parsing of IFC file to identify fields of this type and their parameters
        /// </summary>
        /// <param name="p">Entity, which contains processed class</param>
        /// <param name="arrFields">List of inicial fields from IFC file</param>
        /// <param name="ipos">Order of the first resp. last processed field in the list of lines from IFC file</param>
        protected static void parseFields(IfcProduct p, List<string> arrFields, ref int ipos) {
            // Field order follows the schema: inherited fields first, then ObjectPlacement, then
            // Representation, each advancing ipos.
            IfcObject.parseFields(p, arrFields, ref ipos);
            // Both fields must be present at ipos; a missing field throws on the list index.
            p.m_PlacementID = UtilityIFC.Options.parseRef(arrFields[ipos++]);
            p.m_ShapeID = UtilityIFC.Options.parseRef(arrFields[ipos++]);
        }

        /// <summary>
        /// Get properly formated data of entry for export
        /// </summary>
        /// <returns>Returns all necessary data in get-away format</returns>
        internal override string STPData() {
            // The placement and the shape follow the inherited fields, in schema order.
            return base.STPData()
        	+ ","
        	+ UtilityIFC.Options.writeRef(m_PlacementID)
        	+ ","
        	+ UtilityIFC.Options.writeRef(m_Model.m_Cloning ? 0 : m_ShapeID);
        }

        /// <summary>
        /// Reads the shape only when it is a definition shape; anything else gives an empty list,
        /// never null.
        /// </summary>
        internal List<IfcShapeModel> GetShapeModels() {
            IfcProductDefinitionShape pds = this.m_Model.Instances[m_ShapeID] as IfcProductDefinitionShape;
            return pds != null ? pds.GetShapeModels() : new List<IfcShapeModel>();
        }

        /// <summary>
        /// Never returns null, so callers can loop without a check.
        /// </summary>
        internal List<IfcRepresentationItem> GetRepresentationItems() {
            IfcProductRepresentation pds = this.Representation;
            return pds != null ? pds.GetRepresentationItems() : new List<IfcRepresentationItem>();
        }


        /// <summary>
        /// The GlobalId is added before the base adds its own ids; the HashSet drops duplicates.
        /// </summary>
        internal override void CollectGlobalIds(HashSet<string> lst) {
            lst.Add(GlobalId);
            base.CollectGlobalIds(lst);
        }

        /// <summary>
        /// The same method as CollectGlobalIds, but with check
        /// </summary>
        /// <param name="lst"></param>
        internal override void CollectProducts(Dictionary<string, IfcProduct> lst) {
            // The first product seen with a given GlobalId wins; later duplicates are ignored
            // without an error.
            if (!lst.ContainsKey(GlobalId))
                lst.Add(GlobalId, this);
            base.CollectProducts(lst);
        }

        /// <summary>
        /// Scans every item. A bounded curve wins for the return value, but the last one found is
        /// kept. pln and extruded are updated as a side effect.
        /// </summary>
        internal IfcBoundedCurve FindBoundedCurve(ref Plane pln, ref IfcSweptAreaSolid extruded, List<IfcBooleanOperand> boolOps) {
            // Stays Unset when no swept area solid is found, so callers can tell that no plane was
            // found.
            pln = Plane.Unset;
            List<IfcRepresentationItem> lst = this.GetRepresentationItems();
            IfcBoundedCurve res = null;
            foreach (IfcRepresentationItem it in lst) {
                IfcBoundedCurve curve = it as IfcBoundedCurve;
                if (curve != null) res = curve;
                else {
                    IfcSweptAreaSolid solid = it as IfcSweptAreaSolid;
                    if (solid != null) {
                        extruded = solid;
                        // The extrusion path is taken in world coordinates through this product's
                        // placement.
                        pln = solid.getExtrudedPath(PlacementTransform);
                    }
                    else {
                        IfcSweptDiskSolid sweptSolid = it as IfcSweptDiskSolid;
                        if (sweptSolid != null) {
                            // A swept disk returns its directrix at once and ends the scan; the
                            // "as" cast gives null if the directrix is not bounded.
                            return sweptSolid.Directrix as IfcBoundedCurve;
                        }
                        else {
                            IfcBooleanResult bres = it as IfcBooleanResult;
                            if (bres != null) {
                                // A boolean result is searched for its swept operand, and its
                                // operands are collected into boolOps.
                                extruded = bres.FindSweptAreaSolid(boolOps);
                                if (extruded != null) {
                                    pln = extruded.getExtrudedPath(PlacementTransform);
                                }
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Get Brep representation of IfcProduct
        /// </summary>
        /// <param name="transform">Transform or not when using placement information</param>
        /// <param name="accurate">Request accurate NURBS geometry, or just segments</param>
        /// <returns>Returns Brep object</returns>
        internal virtual Brep getBrep(bool transform, bool accurate) {
            if (m_ShapeID > 0) {
                IfcProductRepresentation prodRep = this.Representation;
                if (prodRep != null) {
                    Brep rep = prodRep.getBrep(accurate);
                    if (rep != null) {
                        // With transform set but no placement, the Brep stays in local
                        // coordinates.
                        if (transform)
                            if (m_PlacementID > 0)
                                rep.Transform(PlacementTransform);
                        return rep;
                    }
                }
            }
            return null;

        }

        internal Mesh GetRepresentationMesh() {
            if (m_ShapeID != 0) {
                // No null check on Representation: a non-zero label that is not a representation
                // throws here.
                return this.Representation.BuildMesh();
            }
            return null;
        }

        /// <summary>
        /// method allows to produce something similar to render, especially colours are taken
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="meshSettings"></param>
        /// <returns></returns>
        internal virtual Mesh getMesh(bool transform, MeshBuilder.MeshOption meshSettings) {
            // Returns null when there is no shape or the mesh fails; callers must check.
            if (m_ShapeID > 0) {
                IfcProductRepresentation prodRep = this.Representation;
                if (prodRep != null) {
                    Mesh rep = prodRep.getMesh(meshSettings);
                    if (rep != null) {
                        if (transform) {
                            // Unlike getBrep, m_PlacementID is not checked; PlacementTransform
                            // falls back to identity.
                            rep.Transform(PlacementTransform);
                        }
                        return rep;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// method reads any geometry with planar faces
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        internal List<GeometryBase> GetGeometries(bool transform) {

            List<GeometryBase> geometry = new List<GeometryBase>();
            if (m_ShapeID > 0) {
                // This is a hard cast, so a label pointing to a non-representation throws instead
                // of being skipped.
                IfcProductRepresentation prodRep = (IfcProductRepresentation)m_Model.Instances[m_ShapeID];
                // May return null; the aggregate loop below then adds parts to that null list.
                geometry = prodRep.GetGeometries();
                if (geometry != null) {
                    if (transform && m_PlacementID > 0) {
                        Transform tr = this.PlacementTransform;
                        for (int i = 0; i < geometry.Count; i++) {
                            if (geometry[i] != null)
                                geometry[i].Transform(tr);
                        }
                    }
                }
            }

            // Aggregated parts are collected recursively, each with its own placement when
            // transform is set.
            for (int i = 0; i < Aggregates.Count; i++)
                foreach (IfcObjectDefinition dc in Aggregates[i].RelatedObjects) {
                    IfcProduct product = dc as IfcProduct;
                    if (product != null) {
                        List<GeometryBase> geom = product.GetGeometries(transform);
                        if (geom != null)
                            geometry.AddRange(geom);
                    }
                }

            // An empty result becomes null, so callers can test one case for "no geometry".
            return geometry.Count != 0 ? geometry : null;
        }

        /// <summary>
        /// Bounding box of the product and its aggregated parts
        /// </summary>
        /// <param name="accurate"></param>
        /// <returns></returns>
        public BoundingBox GetBoundingBox(bool accurate) {
            // Empty is the identity for Union, so a product without shape or parts gives an empty
            // box.
            BoundingBox bbx = BoundingBox.Empty;
            if (m_ShapeID > 0) {
                bbx.Union(((IfcProductRepresentation)m_Model.Instances[m_ShapeID]).GetBoundingBox(accurate));
            }

            // Children's boxes come back already in world coordinates and are then transformed
            // again by this placement below.
            for (int i = 0; i < Aggregates.Count; i++)
                foreach (IfcObjectDefinition dc in Aggregates[i].RelatedObjects) {
                    IfcProduct product = dc as IfcProduct;
                    if (product != null) {
                        bbx.Union(product.GetBoundingBox(accurate));
                    }
                }
            //euqation to world transformation
            bbx.Transform(PlacementTransform);

            return bbx;
        }

        /// <summary>
        /// Get Placement represented via Rhiono Transformation (rotation-displacement)
        /// </summary>
        /// <returns>Returns Rhino Transform object of this</returns>
        internal Transform PlacementTransform {
            // Falls back to identity, so callers can apply it whether or not a placement exists.
            get {
                IfcObjectPlacement placement = this.Placement;
                if (placement != null)
                    return placement.Transform;
                return Transform.Identity;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        internal bool IsNotDeleted() {

            // A null change record means untouched, which counts as not deleted.
            ChangeRecord ic = this.iterationCounter;

            // deleted in this iteration, must be invisible
            if (ic != null && ic.ActionKind == IfcChangeActionEnum.DELETED)
                return false;

            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        internal bool IsDeleted() {

            // Returns exactly the opposite of IsNotDeleted.
            ChangeRecord ic = this.iterationCounter;

            // still works for state
            if (ic != null && ic.ActionKind == IfcChangeActionEnum.DELETED)
                return true;

            return false;
        }

        /// <summary>
        /// Add (LoD 300 IFC file) item to the default Rhino document
        /// </summary>
        /// <param name="layer">Layer to use</param>
        public List<Guid> AddToRhinoDocument(Layer layer) {
            int nerr = 0;
            // The scale turns the model units into SI and then into CAD units. Error counts are
            // discarded here.
            return BakeIntoDocument(m_Model.ScaleSI * GGRhino.mScaleToCAD, layer, false, ref nerr);
        }

        /// <summary>
        /// Internal representative method using scale (if model should be scaled), layer (object will be placed to this layer)
        /// or to some special layer for the medial surfaces (theoretical surfaces located in aggregation of the given structure)
        /// </summary>
        /// <param name="scale">Scale,in most cases coming from SI units used</param>
        /// <param name="layer">The actual layer (only entity is express, aggregates might be place elsewhere)</param>
        /// <param name="medial">Medial entities (aggregated) will be located apart to the given layer</param>
        /// <param name="err">Will be incremented with the number of errors on reading geometry</param>
        /// <returns></returns>
        internal virtual List<Guid> BakeIntoDocument(double scale, Layer layer, bool medial, ref int err) {
            // Any exception counts as one error and returns an empty list, so one bad product does
            // not stop a whole export.
            try {
                // Objects are keyed by the decoded GlobalId, so a re-bake replaces the earlier
                // object instead of adding a duplicate.
                Guid prev = GuidEncoder.Decode(this.GlobalId);
                {
                    // remove the object with given gobalID
                    Rhino.DocObjects.RhinoObject object_for_deletion = Rhino.RhinoDoc.ActiveDoc.Objects.Find(prev);
                    if (object_for_deletion != null) {
                        Rhino.RhinoDoc.ActiveDoc.Objects.Delete(prev, true);
                    }
                }

                // this can happen for newźstates ... 
                if (this.iterationCounter?.ActionKind == IfcChangeActionEnum.DELETED)
                    return new List<Guid>(); // returns empty list

                // Attributes are built fresh from the document defaults and then specialised for
                // this product.
                ObjectAttributes att = Rhino.RhinoDoc.ActiveDoc.CreateDefaultAttributes();
                ApplyAttributes(att);

                Layer prLyr = layer;

                //this has to be only in aggregated building storey
                IfcSpatialElement sp = this as IfcSpatialElement;
                // In medial mode a non-spatial product with parts gets its own sub-layer under the
                // given layer, named after the product.
                if (medial && sp == null && Aggregates.Count > 0)
                    prLyr = GGRhino.CreateLayer(Name, layer, Color.Empty);

                // The product itself always goes on prLyr; coverings and structural members below
                // stay on the given layer.
                att.LayerIndex = prLyr.LayerIndex;

                List<Guid> guids = new List<Guid>();

                List<IfcFeatureElementSubtraction> voids = new List<IfcFeatureElementSubtraction>();

                // add ifc inner features (openings)
                IfcElement thisElement = this as IfcElement;
                if (thisElement != null) {
                    List<IfcRelVoidsElement> voidingElements = thisElement.HasOpenings;
                    // Openings are only gathered here; they are cut from the representation
                    // further down.
                    foreach (IfcRelVoidsElement voidingElem in voidingElements) {

                        IfcFeatureElementSubtraction voidElem = voidingElem.VoidElement;
                        if (voidElem != null) {
                            voids.Add(voidElem);
                        }
                    }
                    // work with coverings
                    List<IfcRelCoversBldgElements> coverings = thisElement.HasCoverings;
                    foreach (IfcRelCoversBldgElements cover in coverings) {
                        // Covering objects are added to the returned ids, so they end up in the
                        // product's group.
                        guids.AddRange(cover.CollectObjectIds(scale, layer, medial, ref err));
                    }
                    // Without export, structural members come from member links; during export
                    // they come from assignment relations. Neither adds its ids to guids.
                    if (m_Model.ExportFlag == 0) {
                        foreach (ElementMemberLink link in thisElement.StructuralMemberLinks) {
                            IfcStructuralMember structMember = link.GetStructuralMember();
                            if (structMember != null) {
                                structMember.BakeIntoDocument(scale, layer, medial, ref err);
                            }
                        }
                    }
                    else {
                        foreach (IfcRelAssignsToProduct asgn in AssignmentRelations)
                            foreach (IfcObjectDefinition obj in asgn.RelatedObjects) {
                                IfcStructuralMember structMember = obj as IfcStructuralMember;
                                if (structMember != null) {
                                    structMember.BakeIntoDocument(scale, layer, medial, ref err);
                                }
                            }
                    }
                }

                // add representation itself
                if (m_ShapeID > 0) {
                    // no representation for IfcSpace useed for IfcSpaceBoundary entities in ifcXml ... 

                    if ((!(this is IfcSpace) || m_Model.ignoreIfcSpace)) {
                        IfcProductRepresentation rep = Representation;

                        if (rep != null) {
                            // The identity model transform is used here because BakeRepresentation
                            // applies the placement itself.
                            if (voids == null || voids.Count == 0) {
                                guids.AddRange(BakeRepresentation(rep, Transform.Identity, scale, att,
                                    medial, ref err));
                            }
                            else
                                guids.AddRange(rep.CreateObjectsWithSubtractions(this, scale, PlacementTransform, att, voids, medial,
                                    ref err));

                            //last object with id Guid.empty means failure in reading geometry, skipping
                            if (guids.Count > 0 && guids[guids.Count - 1] == Guid.Empty) {
                                // By the CreateObjects convention, a Guid.Empty as the last id
                                // marks a geometry failure; it is removed so only real ids are
                                // returned.
                                ggBasic.printMessage("Failure in reading product geometry: " + this.ToString());
                                guids.RemoveAt(guids.Count - 1);
                                err++;
                            }
                        }
                        else {
                            ggBasic.printMessage("Wrong representation item in product: " +
                                m_Model.Instances[m_PlacementID].ToString());
                            err++; //representation exists, but its content is wrong
                        }
                    }
                }

                // Aggregated parts go on prLyr, the sub-layer in medial mode.
                for (int i = 0; i < Aggregates.Count; i++)
                    guids.AddRange(Aggregates[i].ExportProducts(scale, prLyr, medial, ref err));

                // Only non-spatial products with more than one object are grouped.
                if (sp == null && VersionInfo.Options.groupAggregates && guids.Count > 1) {
                    // Groups.Find returns a negative index when the name is missing. If it exists,
                    // an unnamed group is added so the name is not reused.
                    if (Rhino.RhinoDoc.ActiveDoc.Groups.Find(GlobalId, true) >= 0)
                        Rhino.RhinoDoc.ActiveDoc.Groups.Add(guids);
                    else
                        Rhino.RhinoDoc.ActiveDoc.Groups.Add(GlobalId, guids);
                }

                return guids;
            }
            catch (Exception ex) {
                err++;
                ggBasic.printMessage("Exception rised while decoding model for : " + this.ToString());
                ggBasic.printMessage(ex.Message);
            }

            return new List<Guid>();
        }

        internal virtual List<Guid> BakeRepresentation(IfcProductRepresentation rep, Transform modelTransform, double scale, ObjectAttributes att, bool medial, ref int err) {
            // The model transform is applied after the placement: world = modelTransform *
            // PlacementTransform * local.
            return rep.CreateObjects(this, scale, modelTransform * PlacementTransform, att, medial, ref err);
        }

        internal override int SelectObjects() {
            // Counts this object plus all nested aggregated items.
            int cntr = base.SelectObjects();
            if (Aggregates != null) {
                foreach (IfcRelAggregates ag in Aggregates) {
                    cntr += ag.CountNestedItems();
                }
            }
            return cntr;
        }

        internal virtual List<Mesh> getMesh(Transform tr) {
            if (m_ShapeID > 0) {
                IfcProductRepresentation rep = (IfcProductRepresentation)m_Model.Instances[m_ShapeID];
                if (m_PlacementID > 0) {
                    IfcObjectPlacement pl = (IfcObjectPlacement)m_Model.Instances[m_PlacementID];
                    Transform transform = pl.Transform;
                    // Scale is fixed at 1.0; tr is applied after the placement, as in
                    // BakeRepresentation.
                    return rep.GetMeshes(1.0, tr * transform);
                }
                else {
                    return rep.GetMeshes(1.0, tr);
                }
            }
            return new List<Mesh>();
        }

        /// <summary>
        /// New elements go into the first aggregation whose description ends in "_Reduced"
        /// (ignoring case). One is created if none exists, so this always returns true.
        /// </summary>
        public virtual bool AddElement(IfcElement s) {
            for (int n = 0; n < Aggregates.Count; n++) {
                IfcRelAggregates ag = Aggregates[n];
                if (ag.Description.EndsWith("_Reduced", true, CultureInfo.CurrentCulture)) {
                    ag.AddRelatedObject(s);
                    return true;
                }
            }
            List<int> arr = new List<int>();
            // Substring(3) drops the first three characters of the keyword to name the relation;
            // the keyword must be at least three characters long.
            IfcRelAggregates reduced = new IfcRelAggregates(m_Model, KeyWord.Substring(3), "Aggregates_Reduced", this, arr);
            reduced.AddRelatedObject(s);
            return true;
        }



        /// <summary>
        /// Adds without a duplicate check, unlike CONSTRUCTOR; call it only once per product.
        /// </summary>
        internal void RegisterWithPlacement() {
            if (m_PlacementID > 0) {
                IfcObjectPlacement pl = this.m_Model.Instances[m_PlacementID] as IfcObjectPlacement;
                if (pl != null) {
                    pl.Products.Add(this);
                }
            }
        }

        internal override void RegisterReferences() {
            RegisterWithPlacement();
            RegisterWithRepresentation();
            base.RegisterReferences();
        }

        /// <summary>
        /// registers this product at its product definition shape
        /// </summary>
        internal void RegisterWithRepresentation() {
            // Only definition shapes keep a product list, so other representations are left
            // unregistered.
            if (m_ShapeID > 0) {
                IfcProductDefinitionShape pl = m_Model.Instances[m_ShapeID] as IfcProductDefinitionShape;
                if (pl != null)
                    pl.DefinedProducts.Add(this);
            }
        }

        internal bool SetRepresentationItem(IfcGeometricRepresentationItem rep, bool extend) {
            // Each call records a new MODIFIED change, even when adding the item fails.
            iterationCounter = m_Model.addNewIteration(IfcChangeActionEnum.MODIFIED);
            if (m_ShapeID > 0) {
                IfcProductRepresentation ipr = m_Model.Instances[m_ShapeID] as IfcProductRepresentation;
                if (ipr != null) {
                    return ipr.AddGeometryItem(rep, extend);
                }
                else {
                    // The new representation replaces a label that did not resolve to a
                    // representation.
                    IfcProductRepresentation irep = new IfcProductRepresentation("", "", rep, new List<int>());
                    m_ShapeID = irep.m_EntityLabel;
                }
                return true;
            }
            IfcProductRepresentation ipr1 = new IfcProductRepresentation("", "", rep, new List<int>());
            m_ShapeID = ipr1.m_EntityLabel;

            return true;
        }

        /// <summary>
        /// Records a MODIFIED change even when adding the item fails.
        /// </summary>
        internal bool SetTopologyItem(IfcTopologicalRepresentationItem rep, bool extend) {
            iterationCounter = m_Model.addNewIteration(IfcChangeActionEnum.MODIFIED);
            if (m_ShapeID > 0) {
                IfcProductRepresentation ipr = Representation as IfcProductRepresentation;
                if (ipr != null) {
                    return ipr.AddTopologyItem(rep, extend);
                }
            }
            // The setter is used here, so a missing placement gets a default one. The label path
            // above does not do this.
            Representation = new IfcProductRepresentation("", "", rep, new List<int>());
            return true;
        }


        /// <summary>
        /// Does the same as RegisterWithRepresentation through the Representation getter; both add
        /// without a duplicate check.
        /// </summary>
        internal void RegisterWithShape() {
            IfcProductDefinitionShape try_prd = Representation as IfcProductDefinitionShape;
            if (try_prd != null)
                try_prd.DefinedProducts.Add(this);
        }

        /// <summary>
        /// Returns null when the shape is not a definition shape.
        /// </summary>
        internal IfcStyledItem CreateStyledItem(STPModelData m, List<IfcStyleAssignmentSelect> cs, List<int> arrData) {
            IfcProductDefinitionShape pds = Representation as IfcProductDefinitionShape;
            if (pds != null)
                return pds.FindStyledItem(m, cs, arrData);
            return null;
        }

        #region AIPUROVY_TREE

        public override void RequestRootNode(TreeNodeBase node, bool expand) {
            // Expansion is forced regardless of the expand argument.
            base.RequestRootNode(node, true); //always expand
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
            // The placement and shape nodes come before the inherited nodes, and assigned objects
            // come last.
            if (m_PlacementID > 0) {
                STPEntity ifp = m_Model.Instances[m_PlacementID];
                ifp.RequestRootNode(node, false);
            }
            if (m_ShapeID > 0)
                m_Model.Instances[m_ShapeID].RequestRootNode(node, false);
            base.RequestNodes(treeView, node);
            foreach (IfcRelAssignsToProduct rel in AssignmentRelations) {
                List<IfcObjectDefinition> lst = rel.RelatedObjects;
                foreach (IfcObjectDefinition d in lst)
                    d.RequestRootNode(node, false);
            }

        }

        #endregion

    }
}
