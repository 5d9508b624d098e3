/*
 * Represents a curve record that carries the four measure values from MeasureCurveBase plus one
 * extra real number and one flag. Parse first reads the base named and measure fields, then the
 * two extra tokens from the same cursor. STPData appends the same two values after the base
 * output, so the token order must stay the same in both directions.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

internal class ArcCurve2 : MeasureCurveBase
{
    private double additionalValue;
    private bool additionalFlag;

    public override string KeyWord => ArcCurveKeyword;

    internal ArcCurve2() { }

    internal ArcCurve2(ArcCurve2 a) : base(a)
    {
        additionalValue = a.additionalValue;
        additionalFlag = a.additionalFlag;
    }

    /// <summary>
    /// Arguments b through h and m go to the base constructor, and i and l set the extra value and
    /// flag.
    /// </summary>
    internal ArcCurve2(STPModelData a, bool b, string c, string d,
        double e, double f, double g, double h, double i, bool l, List<int> m) : base(a, b, c, d, e, f, g, h, m)
    {
        additionalValue = i;
        additionalFlag = l;
    }

    internal static void ReadArcCurveFields(ArcCurve2 a, List<string> b, ref int c)
    {
        MeasureCurveBase.ReadMeasureFields(a, b, ref c);
        a.additionalValue = UtilityIFC.Options.ParseReal(b[c++]);
        // The two extra tokens follow the seven base tokens, so a full record uses nine tokens
        // from the cursor.
        a.additionalFlag = UtilityIFC.Options.ParseFlag(b[c++]);
    }

    internal static ArcCurve2 Parse(string strDef)
    {
        var parsTemp = new ArcCurve2();

        int read = 0;
        ReadArcCurveFields(parsTemp, UtilityIFC.Options.Split(strDef), ref read);

        return parsTemp;
    }

    internal override string STPData()
    {
        return base.STPData()
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(additionalValue)
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatBool(additionalFlag);
    }

    internal Curve ToCurve()
    {
        return null;
    }

    internal static string ArcCurveKeyword = ResourceStrings.LookupString(2790);
}
