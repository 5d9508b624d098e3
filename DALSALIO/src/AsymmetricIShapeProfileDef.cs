/*
 * Stores the twelve dimensions of an asymmetric I-shaped profile on top of the inherited
 * parameterized-profile fields, and moves them between the object and a delimited text record.
 * Parse splits a record with UtilityIFC.Options.Split and hands the tokens to ParseAttributes.
 * ParseAttributes lets parseFields consume the inherited fields first, then reads the twelve
 * values while advancing one shared index. STPData writes the inherited data and then each value
 * behind a looked-up separator, so these two methods must keep the same order. The copy
 * constructor and KeyWord supply what the base class needs.
 */
using System.Collections.Generic;


using Rhino;
using Rhino.Geometry;

using DALSALIO;
using DALSALIO.IFC;

internal class AsymmetricIShapeProfileDef : IfcParameterizedProfileDef
{
    /// <summary>
    /// Looked up once when the type is initialized; KeyWord returns this same string for every
    /// instance.
    /// </summary>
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

    /// <summary>
    /// The base constructor copies the inherited fields, and each field declared here is copied by
    /// hand, so a new field must be added to this list as well as to ParseAttributes and STPData.
    /// </summary>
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
    /// Only WebThickness and BottomFlangeSlope go through ParseReal; every other value must be a plain
    /// number or double.Parse throws.
    /// </summary>
    internal static void ParseAttributes(AsymmetricIShapeProfileDef a, List<string> b, ref int c)
    {
        // Must run first: the inherited fields lead the record, and parseFields leaves c on the
        // first token of this type's own values.
        parseFields(a, b, ref c);
        a.BottomFlangeWidth = double.Parse(b[c++], ggBasic.NumberInfo);
        a.OverallDepth = double.Parse(b[c++], ggBasic.NumberInfo);
        a.WebThickness = UtilityIFC.Options.ParseReal(b[c++]);
        a.BottomFlangeThickness = double.Parse(b[c++], ggBasic.NumberInfo);
        a.BottomFilletRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.TopFlangeWidth = double.Parse(b[c++], ggBasic.NumberInfo);
        a.TopFlangeThickness = double.Parse(b[c++], ggBasic.NumberInfo);
        a.TopFilletRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.TopEdgeRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.BottomEdgeRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.TopFlangeSlope = double.Parse(b[c++], ggBasic.NumberInfo);
        a.BottomFlangeSlope = UtilityIFC.Options.ParseReal(b[c++]);
    }

    internal static AsymmetricIShapeProfileDef Parse(string strDef)
    {
        AsymmetricIShapeProfileDef a = new AsymmetricIShapeProfileDef();
        // Reading starts at token 0, and the final index is dropped; a record with too few tokens
        // makes the list indexer throw rather than leaving fields at zero.
        int c = 0;
        ParseAttributes(a, UtilityIFC.Options.Split(strDef), ref c);
        return a;
    }

    /// <summary>
    /// Must list values in the same order ParseAttributes reads them. The two fields read with ParseReal
    /// are written with FormatDouble, and the rest with FormatReal.
    /// </summary>
    internal override string STPData()
    {
        // Each value is preceded by the separator, giving the base data followed by twelve
        // separator-value pairs, with no trailing separator.
        string[] strArray = new string[] { base.STPData(), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.BottomFlangeWidth), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.OverallDepth), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatDouble(this.WebThickness), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.BottomFlangeThickness), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.BottomFilletRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.TopFlangeWidth), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.TopFlangeThickness), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.TopFilletRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.TopEdgeRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.BottomEdgeRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.TopFlangeSlope), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatDouble(this.BottomFlangeSlope) };
        return string.Concat(strArray);
    }

    public override string KeyWord
    {
        get { return AsymmetricIShapeProfileDef.KeywordText; }
    }
}
