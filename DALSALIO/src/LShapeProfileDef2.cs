/*
 * Holds the six dimensions of an L-shaped profile on top of the inherited parameterized-profile
 * fields and fills them from a split text record. Parse starts at token 0. ParseAttributes reads
 * the inherited fields through parseFields, then the six values in the order Depth, Width,
 * WebThickness, FlangeThickness, FilletRadius, EdgeRadius.
 */
using System.Collections.Generic;


using Rhino;
using Rhino.Geometry;

using DALSALIO;
using DALSALIO.IFC;

internal class LShapeProfileDef2 : IfcParameterizedProfileDef
{
    internal static string KeywordText = ResourceStrings.LookupString(0x53F9);

    internal double Depth;

    internal double Width;

    internal double WebThickness;

    internal double FlangeThickness;

    internal double FilletRadius;

    internal double EdgeRadius;

    internal LShapeProfileDef2()
    {
    }

    /// <summary>
    /// The base constructor copies the inherited fields; the six declared ones are copied here.
    /// </summary>
    internal LShapeProfileDef2(LShapeProfileDef2 a)
        : base(a)
    {
        this.Depth = a.Depth;
        this.Width = a.Width;
        this.WebThickness = a.WebThickness;
        this.FlangeThickness = a.FlangeThickness;
        this.FilletRadius = a.FilletRadius;
        this.EdgeRadius = a.EdgeRadius;
    }

    /// <summary>
    /// c through h map in stored order to Depth, Width, WebThickness, FlangeThickness, FilletRadius
    /// and EdgeRadius, while a, b and i go to the base constructor.
    /// </summary>
    internal LShapeProfileDef2(STPModelData a, string b, double c, double d, double e, double f, double g, double h, List<int> i)
        : base(a, b, i)
    {
        this.Depth = c;
        this.Width = d;
        this.WebThickness = e;
        this.FlangeThickness = f;
        this.FilletRadius = g;
        this.EdgeRadius = h;
    }

    internal static LShapeProfileDef2 Parse(string strDef)
    {
        LShapeProfileDef2 a = new LShapeProfileDef2();
        int c = 0;
        ParseAttributes(a, UtilityIFC.Options.Split(strDef), ref c);
        return a;
    }

    /// <summary>
    /// Reads six values after the base fields. Depth through FlangeThickness must be plain numbers,
    /// while the two radii go through ParseReal.
    /// </summary>
    internal static void ParseAttributes(LShapeProfileDef2 a, List<string> b, ref int c)
    {
        // Must run first so that c is left on Depth.
        parseFields(a, b, ref c);
        a.Depth = double.Parse(b[c++], ggBasic.NumberInfo);
        a.Width = double.Parse(b[c++], ggBasic.NumberInfo);
        a.WebThickness = double.Parse(b[c++], ggBasic.NumberInfo);
        a.FlangeThickness = double.Parse(b[c++], ggBasic.NumberInfo);
        a.FilletRadius = UtilityIFC.Options.ParseReal(b[c++]);
        a.EdgeRadius = UtilityIFC.Options.ParseReal(b[c++]);
    }

    public override string KeyWord
    {
        get { return LShapeProfileDef2.KeywordText; }
    }
}
