/*
 * Describes an L-shaped profile: it reads and writes its STEP-style record fields in a fixed order
 * and builds a closed outline from its leg dimensions. ParseFields consumes the base fields and
 * then six dimensions, and STPData writes them back in the same order. Both methods change their
 * behaviour when an export flag is zero.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO;
using DALSALIO.IFC;

internal class IfcLShapeProfileDef : IfcParameterizedProfileDef
{
    /// <summary>
    /// Depth is the leg length along local Y, Width is the leg length along X, and Thickness is
    /// shared by both legs.
    /// </summary>
    internal double Depth;
    internal double Width;
    internal double Thickness;
    internal double FilletRadius;
    internal double EdgeRadius;
    internal double LegSlope;

    public override string KeyWord => KeyWordText;

    internal IfcLShapeProfileDef() { }
    internal IfcLShapeProfileDef(IfcLShapeProfileDef c) : base(c)
    {
        Depth = c.Depth;
        Width = c.Width;
        Thickness = c.Thickness;
        FilletRadius = c.FilletRadius;
        EdgeRadius = c.EdgeRadius;
        LegSlope = c.LegSlope;
    }
    internal IfcLShapeProfileDef(STPModelData m, string name, double depth, double width, double thickness,
                    double filletRadius, double edgeRadius, double legSlope, List<int> genData) : base(m, name, genData)
    {
        Depth = depth;
        Width = width;
        Thickness = thickness;
        FilletRadius = filletRadius;
        EdgeRadius = edgeRadius;
        LegSlope = legSlope;
    }
    /// <summary>
    /// Depth, Width and Thickness go through double.Parse, so a missing or non-numeric value
    /// throws. The remaining three values go through Options.ParseDouble.
    /// </summary>
    internal static void ParseFields(IfcLShapeProfileDef p, List<string> arrFields, ref int ipos)
    {
        IfcParameterizedProfileDef.parseFields(p, arrFields, ref ipos);
        p.Depth = double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
        p.Width = double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
        p.Thickness = double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
        p.FilletRadius = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
        p.EdgeRadius = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
        p.LegSlope = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
        // When the model data's export flag is zero, two further fields are skipped, so ipos ends
        // past them.
        if (UtilityIFC.ModelData.ExportFlag == 0)
            ipos += 2;
    }
    internal static IfcLShapeProfileDef Parse(string strDef)
    {
        var lShape = new IfcLShapeProfileDef();
        int ipos = 0;
        ParseFields(lShape, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
        return lShape;
    }
    internal override string STPData()
    {
        // The trailing resource string is appended only when ModelContext.ExportFlag is zero;
        // otherwise an empty string ends the record.
        return String.Concat(base.STPData(), ResourceStrings.LookupString(5752),
                        UtilityIFC.Options.FormatDouble(Depth), ResourceStrings.LookupString(5752),
                        UtilityIFC.Options.FormatDouble(Width), ResourceStrings.LookupString(5752),
                        UtilityIFC.Options.FormatDouble(Thickness), ResourceStrings.LookupString(5752),
                        UtilityIFC.Options.FormatDouble(FilletRadius), ResourceStrings.LookupString(5752),
                        UtilityIFC.Options.FormatDouble(EdgeRadius), ResourceStrings.LookupString(5752),
                        UtilityIFC.Options.FormatDouble(LegSlope),
                        ModelContext.ExportFlag == 0 ? ResourceStrings.LookupString(20636) : "");
    }
    /// <summary>
    /// Puts the corner at the origin with legs along +X and +Y, builds the outline from Depth,
    /// Width and Thickness, and traces it counterclockwise. Example: Width 100, Depth 150 and
    /// Thickness 10 give (0,0), (100,0), (100,10), (10,10), (10,150), (0,150) and back to (0,0).
    /// </summary>
    internal override Polyline getPolyline(bool accurate)
    {
        Polyline pl = new Polyline();
        pl.Add(Point3d.Origin);
        pl.Add(new Point3d(Width, 0, 0));
        pl.Add(new Point3d(Width, Thickness, 0));
        pl.Add(new Point3d(Thickness, Thickness, 0));
        pl.Add(new Point3d(Thickness, Depth, 0));
        pl.Add(new Point3d(0, Depth, 0));
        pl.Add(Point3d.Origin);
        pl.Transform(Transform);
        return pl;
    }
    /// <summary>
    /// Static keyword returned by KeyWord, looked up once when the type is initialised.
    /// </summary>
    internal static string KeyWordText = ResourceStrings.LookupString(20611);
}
