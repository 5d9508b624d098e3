/*
 * Reads and writes one tagged record type. Parse splits the definition text and passes the fields
 * to ParseFields, which first lets IfcControl consume its tag fields and then takes the next five
 * fields. STPData appends the five values after the base data, each preceded by the same looked-up
 * resource string. The keyword itself is also a looked-up resource string.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// A tagged record holding one label and four numbers. Parse and STPData both use the order label,
/// width, depth, segment count, mass.
/// </summary>
internal class MeasuredProductType : IfcControl
{
    internal string Label;
    internal double Width;
    internal double Depth;
    internal int SegmentCount;
    internal double Mass;

    public override string KeyWord { get { return StpKeyWord; } }

    /// <summary>
    /// Used by Parse, so every value stays at its default until ParseFields fills it.
    /// </summary>
    internal MeasuredProductType() { }
    internal MeasuredProductType(MeasuredProductType t) : base(t)
    {
        Label = t.Label;
        Width = t.Width;
        Depth = t.Depth;
        SegmentCount = t.SegmentCount;
        Mass = t.Mass;
    }

    internal static MeasuredProductType Parse(string strDef)
    {
        MeasuredProductType t = new MeasuredProductType();
        int ipos = 0;
        ParseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }

    /// <summary>
    /// ipos is shared by reference. If the tag fields leave it at n, fields n to n+4 are read and
    /// ipos ends at n+5.
    /// </summary>
    internal static void ParseFields(MeasuredProductType t, List<string> arrFields, ref int ipos)
    {
        IfcControl.ParseTagFields(t, arrFields, ref ipos);
        // The label is kept as raw field text, quotes included, and is written back unchanged.
        t.Label = arrFields[ipos++];
        t.Width = UtilityIFC.Options.ConvertToDoubleInvariant(arrFields[ipos++]);
        t.Depth = UtilityIFC.Options.ConvertToDoubleInvariant(arrFields[ipos++]);
        t.SegmentCount = UtilityIFC.Options.ParseInteger(arrFields[ipos++]);
        t.Mass = UtilityIFC.Options.ConvertToDoubleInvariant(arrFields[ipos++]);
    }

    internal override string STPData()
    {
        // Mass is written with FormatDoubleForIFC, while Width and Depth use PackageDoubleForIFC.
        return base.STPData() +
            ResourceStrings.LookupString(5752) + Label +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.PackageDoubleForIFC(Width) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.PackageDoubleForIFC(Depth) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatInteger(SegmentCount) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDoubleForIFC(Mass);
    }

    internal static string StpKeyWord = ResourceStrings.LookupString(19975);
}
