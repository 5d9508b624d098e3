using System.Collections.Generic;


using Rhino;
using Rhino.Geometry;

using DALSALIO;
using DALSALIO.IFC;

internal class AsymmetricIShapeProfileDef : IfcParameterizedProfileDef
{
    internal static string KeywordText = ResourceStrings.LookupString(0x53ED);

    internal double BottomFlangeWidth;

    internal double OverallDepth;

    internal double WebThickness;

    internal double BottomFlangeThickness;

    internal double BottomFilletRadius;

    internal double TopFlangeWidth;

    internal double TopFlangeThickness;

    internal double TopFilletRadius;

    internal double TopEdgeRadius;

    internal double BottomEdgeRadius;

    internal double TopFlangeSlope;

    internal double BottomFlangeSlope;

    internal AsymmetricIShapeProfileDef()
    {
    }

    internal AsymmetricIShapeProfileDef(AsymmetricIShapeProfileDef a)
        : base(a)
    {
        this.BottomFlangeWidth = a.BottomFlangeWidth;
        this.OverallDepth = a.OverallDepth;
        this.WebThickness = a.WebThickness;
        this.BottomFlangeThickness = a.BottomFlangeThickness;
        this.BottomFilletRadius = a.BottomFilletRadius;
        this.TopFlangeWidth = a.TopFlangeWidth;
        this.TopFlangeThickness = a.TopFlangeThickness;
        this.TopFilletRadius = a.TopFilletRadius;
        this.TopEdgeRadius = a.TopEdgeRadius;
        this.BottomEdgeRadius = a.BottomEdgeRadius;
        this.TopFlangeSlope = a.TopFlangeSlope;
        this.BottomFlangeSlope = a.BottomFlangeSlope;
    }

    /// <summary>
    /// Stored order differs from field declaration order: both edge radii come before both slopes.
    /// Only WebThickness and BottomFlangeSlope go through hgf; every other value must be a plain
    /// number or double.Parse throws.
    /// </summary>
    internal static void ParseAttributes(AsymmetricIShapeProfileDef a, List<string> b, ref int c)
    {
        parseFields(a, b, ref c);
        a.BottomFlangeWidth = double.Parse(b[c++], ggBasic.NumberInfo);
        a.OverallDepth = double.Parse(b[c++], ggBasic.NumberInfo);
        a.WebThickness = UtilityIFC.Options.hgf(b[c++]);
        a.BottomFlangeThickness = double.Parse(b[c++], ggBasic.NumberInfo);
        a.BottomFilletRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.TopFlangeWidth = double.Parse(b[c++], ggBasic.NumberInfo);
        a.TopFlangeThickness = double.Parse(b[c++], ggBasic.NumberInfo);
        a.TopFilletRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.TopEdgeRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.BottomEdgeRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.TopFlangeSlope = double.Parse(b[c++], ggBasic.NumberInfo);
        a.BottomFlangeSlope = UtilityIFC.Options.hgf(b[c++]);
    }

    internal static AsymmetricIShapeProfileDef Parse(string strDef)
    {
        AsymmetricIShapeProfileDef a = new AsymmetricIShapeProfileDef();
        int c = 0;
        ParseAttributes(a, UtilityIFC.Options.hfp(strDef), ref c);
        return a;
    }

    /// <summary>
    /// Must list values in the same order ParseAttributes reads them. The two fields read with hgf
    /// are written with hgg, and the rest with hgi.
    /// </summary>
    internal override string STPData()
    {
        string[] strArray = new string[] { base.STPData(), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgi(this.BottomFlangeWidth), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgi(this.OverallDepth), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgg(this.WebThickness), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgi(this.BottomFlangeThickness), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgi(this.BottomFilletRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgi(this.TopFlangeWidth), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgi(this.TopFlangeThickness), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgi(this.TopFilletRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgi(this.TopEdgeRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgi(this.BottomEdgeRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgi(this.TopFlangeSlope), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.hgg(this.BottomFlangeSlope) };
        return string.Concat(strArray);
    }

    public override string KeyWord
    {
        get { return AsymmetricIShapeProfileDef.KeywordText; }
    }
}
