/*
 * Represents a curve record with the four shared measures plus one real value and one flag, laid
 * out the same way as the arc record. The base named and measure fields come first, then the extra
 * real, then the flag, both when reading tokens and when writing them.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

internal class TrimmedCurve : MeasureCurveBase
{
    private double additionalValue;
    private bool additionalFlag;

    public override string KeyWord => TrimmedCurveKeyword;

    internal TrimmedCurve() { }

    internal TrimmedCurve(TrimmedCurve a) : base(a)
    {
        additionalValue = a.additionalValue;
        additionalFlag = a.additionalFlag;
    }

    /// <summary>
    /// Arguments b through h and m go to MeasureCurveBase, and i and l set the extra value and
    /// flag.
    /// </summary>
    internal TrimmedCurve(STPModelData a, bool b, string c, string d,
        double e, double f, double g, double h, double i, bool l, List<int> m) : base(a, b, c, d, e, f, g, h, m)
    {
        additionalValue = i;
        additionalFlag = l;
    }

    internal static void ReadTrimmedCurveFields(TrimmedCurve a, List<string> b, ref int c)
    {
        MeasureCurveBase.ReadMeasureFields(a, b, ref c);
        // These two tokens follow the seven base tokens, so a full record uses nine tokens from
        // the cursor.
        a.additionalValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.additionalFlag = UtilityIFC.Options.ParseFlag(b[c++]);
    }

    internal static TrimmedCurve Parse(string strDef)
    {
        var parsTemp = new TrimmedCurve();

        int read = 0;
        ReadTrimmedCurveFields(parsTemp, UtilityIFC.Options.Split(strDef), ref read);

        return parsTemp;
    }

    internal override string STPData()
    {
        // The extra value and flag are appended after the four measures, matching the order in
        // which ReadTrimmedCurveFields reads them.
        return base.STPData()
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(additionalValue)
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatBool(additionalFlag);
    }

    internal Curve ToCurve()
    {
        return null;
    }

    internal static string TrimmedCurveKeyword = ResourceStrings.LookupString(2607);
}
