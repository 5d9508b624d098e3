/*
 * Base class for curve records that share the named-entity fields and four real-valued measures.
 * ReadMeasureFields reads the three named tokens and then four reals from the shared cursor.
 * STPData writes the same four values after the base output, each preceded by the separator.
 * Subclasses append their own fields after both.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal abstract class MeasureCurveBase : NamedEntityBase
{
    internal double FirstValue;
    internal double SecondValue;
    internal double ThirdValue;
    internal double FourthValue;

    protected MeasureCurveBase() { }

    protected MeasureCurveBase(MeasureCurveBase a) : base(a)
    {
        FirstValue = a.FirstValue;
        SecondValue = a.SecondValue;
        ThirdValue = a.ThirdValue;
        FourthValue = a.FourthValue;
    }

    /// <summary>
    /// Arguments e through h set the four values in order, and b, c, d and i go to NamedEntityBase.
    /// </summary>
    protected MeasureCurveBase(STPModelData a, bool b, string c, string d, double e, double f, double g, double h, List<int> i) : base(a, b, c, d, i)
    {
        FirstValue = e;
        SecondValue = f;
        ThirdValue = g;
        FourthValue = h;
    }

    protected static void ReadMeasureFields(MeasureCurveBase a, List<string> b, ref int c)
    {
        NamedEntityBase.ReadLogicalFields(a, b, ref c);
        // The four tokens are read in a fixed order, so a subclass that reads more must call this
        // first so its own reads start after them.
        a.FirstValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.SecondValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.ThirdValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.FourthValue = UtilityIFC.Options.ParseReal(b[c++]);
    }

    internal override string STPData()
    {
        return base.STPData()
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(FirstValue)
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(SecondValue)
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(ThirdValue)
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(FourthValue);
    }
}
