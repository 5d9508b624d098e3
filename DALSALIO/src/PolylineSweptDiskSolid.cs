/*
 * Extends a swept disk solid with one extra real-valued Thickness, and can be built from a
 * Polyline wrapped in a PolylineCurve. Parsing and writing both handle the base disk attributes
 * first and the thickness last, so the two orders must stay aligned.
 */
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class PolylineSweptDiskSolid : IfcSweptDiskSolid
{
    internal double Thickness;
    public override string KeyWord
    {
        get { return PolylineKeyword; }
    }

    internal PolylineSweptDiskSolid() { }
    internal PolylineSweptDiskSolid(PolylineSweptDiskSolid a) : base(a) { this.Thickness = a.Thickness; }
    /// <summary>
    /// The wrapped curve, b and c go to the base constructor, and d becomes Thickness.
    /// </summary>
    internal PolylineSweptDiskSolid(STPModelData m, Polyline a, double b, double c, double d, double e, List<int> grp)
        : base(m, new PolylineCurve(a), b, c, grp) { this.Thickness = d; }

    internal override string STPData()
    {
        return base.STPData() + "," + UtilityIFC.Options.FormatReal(Thickness);
    }

    /// <summary>
    /// Reads the thickness from the field just after the base disk attributes and leaves iStart
    /// past it.
    /// </summary>
    internal static void ReadPolylineFields(PolylineSweptDiskSolid a, List<string> arrFields, ref int iStart)
    {
        IfcSweptDiskSolid.ReadDiskAttributes(a,arrFields,ref iStart);
        a.Thickness = UtilityIFC.Options.ParseReal(arrFields[iStart++]);
    }

    internal static PolylineSweptDiskSolid Parse(string strDef)
    {
        PolylineSweptDiskSolid reSweep = new PolylineSweptDiskSolid();
        int iStart = 0;
        ReadPolylineFields(reSweep, UtilityIFC.Options.Split(strDef), ref iStart);
        return reSweep;
    }

    internal static string PolylineKeyword = "IFCSWEPTDISKSOLID";
}
