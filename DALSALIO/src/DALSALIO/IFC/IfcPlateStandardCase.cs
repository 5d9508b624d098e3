/*
 * Plate variant whose shape is an area profile extruded according to a plate type. Two
 * constructors work out the profile offset from the thickness of the type's material layer set.
 * The other two take offset, sense and reference direction from the caller. Every constructor
 * first gets a profile from getAreaProfile, which also fills the plane passed by ref, and then
 * hands the profile and that plane to setStandardCaseAreaExtrusion, so the two calls must stay in
 * that order. Parsing reads exactly the plate's fields.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public class IfcPlateStandardCase : IfcPlate
    {
        /// <summary>
        /// The standard-case keyword is used only outside IFC2X3 and when mModel.CurrentModelView is nonzero.
        /// Otherwise the plate keyword is used.
        /// </summary>
        public override string KeyWord { get { return (mModel.ExportFlag != Schema.IFC2X3 && mModel.CurrentModelView != 0) ? standardCaseKeyWord : base.KeyWord; } }
        /// <summary>
        /// Looked-up keyword, shared by all instances; the KeyWord getter returns it only under the
        /// conditions given in the summary above.
        /// </summary>
        internal static String standardCaseKeyWord = ResourceStrings.LookupString(23258);

        internal IfcPlateStandardCase() : base() { }
        internal IfcPlateStandardCase(IfcPlateStandardCase standardCase) : base(standardCase) { }
        /// <summary>
        /// Material-driven variant. Without a layer set from plateType.GetMaterialLayerSet(), the constructor
        /// returns and the plate gets no shape.
        /// </summary>
        internal IfcPlateStandardCase(IfcProduct container, IfcPlateType plateType, Brep brep, List<Plane> planes, double tol, List<int> prevDef) : base(container, plateType, null, prevDef)
        {
            Plane pln = Plane.WorldXY;
            // The cast reaches GetMaterialLayerSet on the type object; a type without a layer set
            // stops construction on the next line.
            IfcMaterialLayerSet layerSet = ((IfcTypeObject)plateType).GetMaterialLayerSet();
            if (layerSet == null)
                return;
            // The profile is offset by minus half the recalculated layer thickness, so a thickness
            // of 20 gives -10. pln goes in as WorldXY and comes back as the profile plane used on
            // the next line.
            IfcProfileDef loop = getAreaProfile(mModel, ResourceStrings.LookupString(23080), brep, -layerSet.RecalculateThickness() / 2f, ResourceStrings.LookupString(23252), tol, Vector3d.Unset, prevDef, ref pln);
            // The extrusion gets offset 0.0 and sense true; the half-thickness shift is applied
            // only through the profile.
            setStandardCaseAreaExtrusion(loop, plateType, 0.0, true, pln, planes, prevDef);
        }
        internal IfcPlateStandardCase(IfcProduct container, IfcPlateType plateType, Curve boundary, List<Plane> planes, double tol, List<int> prevDef) : base(container, plateType, null, prevDef)
        {
            Plane pln = Plane.WorldXY;
            IfcMaterialLayerSet layerSet = ((IfcTypeObject)plateType).GetMaterialLayerSet();
            if (layerSet == null)
                return;
            // Same as the brep variant, but this getAreaProfile overload takes no reference
            // direction.
            IfcProfileDef loop = getAreaProfile(mModel, ResourceStrings.LookupString(23080), boundary, -layerSet.RecalculateThickness() / 2f, ResourceStrings.LookupString(23252), tol, prevDef, ref pln);
            setStandardCaseAreaExtrusion(loop, plateType, 0.0, true, pln, planes, prevDef);
        }
        internal IfcPlateStandardCase(IfcProduct container, IfcPlateType plateType, Brep brep, double offset, bool sense, Vector3d refDirection, List<Plane> planes, double tol, List<int> prevDef) : base(container, plateType, null, prevDef)
        {
            Plane pln = Plane.WorldXY;
            // The caller's offset is used twice, for the profile and again for the extrusion, and
            // refDirection goes only to the profile.
            IfcProfileDef loop = getAreaProfile(mModel, ResourceStrings.LookupString(23080), brep, offset, ResourceStrings.LookupString(23252), tol, refDirection, prevDef, ref pln);
            setStandardCaseAreaExtrusion(loop, plateType, offset, sense, pln, planes, prevDef);
        }
        internal IfcPlateStandardCase(IfcProduct container, IfcPlateType plateType, Curve boundary, double offset, bool sense, Vector3d refDirection, List<Plane> planes, double tol, List<int> prevDef) : base(container, plateType, null, prevDef)
        {
            Plane pln = Plane.WorldXY;
            // This boundary-curve overload of getAreaProfile takes no reference direction, so
            // refDirection is not used here.
            IfcProfileDef loop = getAreaProfile(mModel, ResourceStrings.LookupString(23080), boundary, offset, ResourceStrings.LookupString(23252), tol, prevDef, ref pln);
            setStandardCaseAreaExtrusion(loop, plateType, offset, sense, pln, planes, prevDef);
        }

        internal static IfcPlateStandardCase Parse(String strDef)
        {
            IfcPlateStandardCase standardCase = new IfcPlateStandardCase();
            int iField = 0;

            ParseStandardCaseFields(standardCase, UtilityIFC.Helper.Split(strDef), ref iField);

            return standardCase;
        }
        /// <summary>
        /// Adds no fields of its own; the record layout is exactly that of IfcPlate.
        /// </summary>
        internal static void ParseStandardCaseFields(IfcPlateStandardCase standardCase, List<String> fields, ref int index)
        {
            IfcPlate.ParsePlateFields(standardCase, fields, ref index);
        }
    }
}
