/*
 * Property set definition that adds three integer counts. They are parsed in order after the base
 * fields, and on output each count is written after a string looked up from ResourceStrings. The
 * STEP keyword also comes from ResourceStrings.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class PropertySetDefinitionCounts : IfcPropertySetDefinition
{
    internal int PrimaryCount;
    internal int SecondaryCount;
    internal int TertiaryCount;

    public override string KeyWord { get { return StpKeyWord; } }

    internal PropertySetDefinitionCounts() { }
    internal PropertySetDefinitionCounts(PropertySetDefinitionCounts p) : base(p)
    {
        PrimaryCount = p.PrimaryCount;
        SecondaryCount = p.SecondaryCount;
        TertiaryCount = p.TertiaryCount;
    }

    internal static PropertySetDefinitionCounts Parse(string strDef)
    {
        PropertySetDefinitionCounts p = new PropertySetDefinitionCounts();
        int ipos = 0;
        ParseFields(p, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return p;
    }

    /// <summary>
    /// The fields must come in the order primary, secondary, tertiary, and STPData writes them in
    /// that same order.
    /// </summary>
    internal static void ParseFields(PropertySetDefinitionCounts p, List<string> arrFields, ref int ipos)
    {
        IfcPropertySetDefinition.parseFields(p, arrFields, ref ipos);
        p.PrimaryCount = UtilityIFC.Options.ParseInteger(arrFields[ipos++]);
        p.SecondaryCount = UtilityIFC.Options.ParseInteger(arrFields[ipos++]);
        p.TertiaryCount = UtilityIFC.Options.ParseInteger(arrFields[ipos++]);
    }

    /// <summary>
    /// The same looked-up string is placed before each of the three counts.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatInteger(PrimaryCount) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatInteger(SecondaryCount) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatInteger(TertiaryCount);
    }

    internal static string StpKeyWord = ResourceStrings.LookupString(20355);
}
