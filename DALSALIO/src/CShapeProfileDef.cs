/*
 * Stores the nine dimensions of a C-shaped profile on top of the inherited parameterized-profile
 * fields and converts them to and from a delimited text record. Parse splits the record, and
 * ParseAttributes reads the inherited fields through parseFields before the nine values, advancing
 * one shared index. STPData writes the values back in that same order, each after a looked-up
 * separator. The copy constructor duplicates every field, and KeyWord supplies the static keyword.
 */
using System.Collections.Generic;


using Rhino;
using Rhino.Geometry;

using DALSALIO;
using DALSALIO.IFC;

internal class CShapeProfileDef : IfcParameterizedProfileDef
{
    /// <summary>
    /// Resolved once at type initialization and shared by every instance through KeyWord.
    /// </summary>
    internal static string KeywordText = ResourceStrings.LookupString(0x5388);

    internal double Depth;

    internal double Width;

    internal double WallThickness;

    internal double Girth;

    internal double InternalFilletRadius;

    internal double WallEndRadius;

    internal double OutsideFilletRadius;

    internal double InsideFilletRadius;

    internal double Angle;

    internal CShapeProfileDef()
    {
    }

    /// <summary>
    /// The base constructor copies the inherited fields and the nine declared ones are copied here,
    /// so any new field needs a line here too.
    /// </summary>
    internal CShapeProfileDef(CShapeProfileDef a)
        : base(a)
    {
        this.Depth = a.Depth;
        this.Width = a.Width;
        this.WallThickness = a.WallThickness;
        this.Girth = a.Girth;
        this.InternalFilletRadius = a.InternalFilletRadius;
        this.WallEndRadius = a.WallEndRadius;
        this.OutsideFilletRadius = a.OutsideFilletRadius;
        this.InsideFilletRadius = a.InsideFilletRadius;
        this.Angle = a.Angle;
    }

    /// <summary>
    /// Nine values after the base fields. Only WallThickness and Angle go through ParseReal; the rest
    /// must be plain numbers or double.Parse throws.
    /// </summary>
    internal static void ParseAttributes(CShapeProfileDef a, List<string> b, ref int c)
    {
        // Consumes the inherited fields and leaves c on Depth, which is why it must come before
        // the reads below.
        parseFields(a, b, ref c);
        a.Depth = double.Parse(b[c++], ggBasic.NumberInfo);
        a.Width = double.Parse(b[c++], ggBasic.NumberInfo);
        a.WallThickness = UtilityIFC.Options.ParseReal(b[c++]);
        a.Girth = double.Parse(b[c++], ggBasic.NumberInfo);
        a.InternalFilletRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.WallEndRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.OutsideFilletRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.InsideFilletRadius = double.Parse(b[c++], ggBasic.NumberInfo);
        a.Angle = UtilityIFC.Options.ParseReal(b[c++]);
    }

    internal static CShapeProfileDef Parse(string strDef)
    {
        CShapeProfileDef a = new CShapeProfileDef();
        // Parsing starts at token 0 and the index is discarded afterwards, so any tokens past
        // Angle are ignored.
        int c = 0;
        ParseAttributes(a, UtilityIFC.Options.Split(strDef), ref c);
        return a;
    }

    /// <summary>
    /// Mirrors ParseAttributes order: the ParseReal-read fields are written with FormatDouble, and the others with
    /// FormatReal.
    /// </summary>
    internal override string STPData()
    {
        // Base data followed by nine separator-value pairs, with no trailing separator.
        string[] strArray = new string[] { base.STPData(), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.Depth), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.Width), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatDouble(this.WallThickness), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.Girth), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.InternalFilletRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.WallEndRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.OutsideFilletRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.InsideFilletRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatDouble(this.Angle) };
        return string.Concat(strArray);
    }

    public override string KeyWord
    {
        get { return CShapeProfileDef.KeywordText; }
    }
}
