/*
 * Represents a curve record that adds no fields to MeasureCurveBase. Copying, reading and
 * serialising are all done by the base, and this class supplies only its keyword.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

internal class LineCurve2 : MeasureCurveBase
{
    public override string KeyWord => LineCurveKeyword;

    internal LineCurve2() { }

    internal LineCurve2(LineCurve2 a) : base(a)
    {
    }

    internal LineCurve2(STPModelData a, bool b, string c, string d,
        double e, double f, double g, double h, List<int> i) : base(a, b, c, d, e, f, g, h, i)
    {
    }

    /// <summary>
    /// Reads the three named-entity tokens and the four measure tokens, moving c forward by seven.
    /// </summary>
    internal static void ReadLineCurveFields(LineCurve2 a, List<string> b, ref int c)
    {
        MeasureCurveBase.ReadMeasureFields(a, b, ref c);
    }

    internal static LineCurve2 Parse(string strDef)
    {
        var parsTemp = new LineCurve2();

        int read = 0;
        ReadLineCurveFields(parsTemp, UtilityIFC.Options.Split(strDef), ref read);

        return parsTemp;
    }

    internal Curve ToCurve()
    {
        return null;
    }

    internal static string LineCurveKeyword = ResourceStrings.LookupString(2767);
}
