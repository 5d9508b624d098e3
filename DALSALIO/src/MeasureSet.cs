/*
 * Holds five real measures on top of the fields of MaterialReferenceBase and converts them to and
 * from STEP text. ReadFields consumes the base fields first and then the five values in order, and
 * STPData appends them in that same order, so the two methods must change together.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
class MeasureSet : MaterialReferenceBase
{
    /// <summary>
    /// All five measures start at 0 and change only through ReadFields or the copy constructor.
    /// </summary>
    internal double FirstMeasure = 0;
    internal double SecondMeasure = 0;
    internal double ThirdMeasure = 0;
    internal double FourthMeasure = 0;
    internal double FifthMeasure = 0;
    /// <summary>
    /// Keyword for adding to IFC STEP data.
    /// </summary>
    public override string KeyWord
    {
        get { return MeasureSetKeyWord; }
    }
    internal MeasureSet() : base() { }
    internal MeasureSet(MeasureSet a) : base(a)
    {
        this.FirstMeasure = a.FirstMeasure;
        this.SecondMeasure = a.SecondMeasure;
        this.ThirdMeasure = a.ThirdMeasure;
        this.FourthMeasure = a.FourthMeasure;
        this.FifthMeasure = a.FifthMeasure;
    }
    internal static MeasureSet Parse(string strDef)
    {
        int i;
        MeasureSet rv = new MeasureSet();

        // The body runs once: ReadFields moves i past the tokens it consumed, and the following
        // i++ ends the loop.
        for (i = 0; i < 1; i++)
            ReadFields(rv, UtilityIFC.Options.Split(strDef), ref i);

        return rv;
    }
    internal static void ReadFields(MeasureSet a, List<string> b, ref int c)
    {
        ParseFields(a, b, ref c);
        a.FirstMeasure = UtilityIFC.Options.ParseReal(b[c++]);
        a.SecondMeasure = UtilityIFC.Options.ParseReal(b[c++]);
        a.ThirdMeasure = UtilityIFC.Options.ParseReal(b[c++]);
        a.FourthMeasure = UtilityIFC.Options.ParseReal(b[c++]);
        a.FifthMeasure = UtilityIFC.Options.ParseReal(b[c++]);
    }
    internal override string STPData()
    {
        // Each measure follows the same resource separator string, giving five extra fields after
        // the base record in the order ReadFields expects to read them.
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(FirstMeasure) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(SecondMeasure) + 
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(ThirdMeasure) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(FourthMeasure) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(FifthMeasure);
    }
    internal static string MeasureSetKeyWord = ResourceStrings.LookupString(31349);
}
