/*
 * A geometric set that only changes the keyword and reports surface members. It stores items and
 * reads fields exactly as its base class does.
 */
using System.Collections.Generic;
using DALSALIO.Forms;

internal class IfcGeometricCurveSet : DALSALIO.IFC.IfcGeometricSet
{
    static internal string SurfaceKeyword = ResourceStrings.LookupString(15290);
    override public string KeyWord { get { return SurfaceKeyword; } }

    internal IfcGeometricCurveSet() : base() { }
    internal IfcGeometricCurveSet(IfcGeometricCurveSet a) : base(a) { }

    internal IfcGeometricCurveSet(DALSALIO.IFC.STPModelData model, List<IfcGeometricSetSelect> items, List<int> ids)
        : base(model, items, ids) {
        // Surface items are still kept by the base constructor; each one only triggers a printed
        // message carrying this entity's StepId.
        for (int i = 0; i < items.Count; i++) {
            DALSALIO.IFC.IfcSurface ifcSurface = items[i] as DALSALIO.IFC.IfcSurface;
            if (ifcSurface != null) { DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(15357) + StepId); } } }

    internal static void ParseSurfaceFields(IfcGeometricCurveSet a, List<string> fields, ref int pos)
    {
        DALSALIO.IFC.IfcGeometricSet.ParseFields(a, fields, ref pos);
    }
    internal static IfcGeometricCurveSet Parse(string strDef) { IfcGeometricCurveSet res = new IfcGeometricCurveSet(); int pos = 0; ParseSurfaceFields(res, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref pos); return res; }
}
