/*
 * Describes a pump type object with a required pump type enumeration, parsed after the element
 * type fields and written after the base data in every schema.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class PumpType : DistributionElementType
{
    internal IfcPumpTypeEnum PumpTypeKind = IfcPumpTypeEnum.NOTDEFINED;

    internal static string PumpTypeKeyWord = ResourceStrings.LookupString(23577);
    public override string KeyWord { get { return PumpTypeKeyWord; } }

    internal PumpType() : base() { }

    internal PumpType(PumpType t) : base(t)
    {
        PumpTypeKind = t.PumpTypeKind;
    }

    internal static void ParsePumpTypeFields(PumpType a, List<string> lst, ref int icnt)
    {
        DistributionElementType.ParseElementTypeFields(a, lst, ref icnt);
        // Enum.Parse throws when the field, once the resource string is removed, does not name an
        // IfcPumpTypeEnum value.
        a.PumpTypeKind = (IfcPumpTypeEnum)Enum.Parse(typeof(IfcPumpTypeEnum), lst[icnt++].Replace(ResourceStrings.LookupString(8080), ""));
        return;
    }

    internal static PumpType Parse(string strDef)
    {
        PumpType pt = new PumpType(); int icnt = 0;
        ParsePumpTypeFields(pt, UtilityIFC.Options.SplitStepFields(strDef), ref icnt);
        return pt;
    }

    /// <summary>
    /// NOTDEFINED is written as an ordinary value, not as a placeholder.
    /// </summary>
    internal override string STPData()
    {
            return base.STPData()
                + ResourceStrings.LookupString(5656) + PumpTypeKind.ToString() + ResourceStrings.LookupString(8080);
    }
}
