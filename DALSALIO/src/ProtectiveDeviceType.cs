/*
 * Describes a protective device type object whose kind is stored in DeviceKind and exposed as
 * PredefinedType. Parsing reads the flow-element type fields and then a required enumeration
 * field. STPData appends the kind between resource strings whatever the schema.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class ProtectiveDeviceType : DistributionFlowElementType
{
    internal static string ProtectiveDeviceTypeKeyWord = ResourceStrings.LookupString(23630);
    public override string KeyWord { get { return ProtectiveDeviceTypeKeyWord; } }

    internal IfcProtectiveDeviceTypeEnum PredefinedType { get { return DeviceKind; } set { DeviceKind = value; } }
    internal IfcProtectiveDeviceTypeEnum DeviceKind = IfcProtectiveDeviceTypeEnum.NOTDEFINED;

    internal ProtectiveDeviceType() : base() { }

    internal ProtectiveDeviceType(ProtectiveDeviceType t) : base(t)
    {
        DeviceKind = t.DeviceKind;
    }

    internal ProtectiveDeviceType(STPModelData m, string name, IfcProtectiveDeviceTypeEnum pdt, List<int> genData) : base (m, name, genData)
    {
        DeviceKind = (IfcProtectiveDeviceTypeEnum)pdt;
    }

    internal static void ParseProtectiveDeviceTypeFields(ProtectiveDeviceType a, List<string> lst, ref int icnt)
    {
        DistributionFlowElementType.ReadTypeFields(a, lst, ref icnt);
        // Enum.Parse throws when the field, once the resource string is removed, is not an
        // IfcProtectiveDeviceTypeEnum name, so a record without a type cannot be read.
        a.DeviceKind = (IfcProtectiveDeviceTypeEnum)Enum.Parse(typeof(IfcProtectiveDeviceTypeEnum), lst[icnt++].Replace(ResourceStrings.LookupString(8080), ""));
        return;
    }

    internal static ProtectiveDeviceType Parse(string strDef)
    {
        ProtectiveDeviceType pdt = new ProtectiveDeviceType(); int icnt = 0;
        ParseProtectiveDeviceTypeFields(pdt, UtilityIFC.Options.SplitStepFields(strDef), ref icnt);
        return pdt;
    }

    /// <summary>
    /// Unlike ProtectiveDevice, this writes NOTDEFINED as an ordinary value and ignores the export
    /// schema.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5656)
            + DeviceKind.ToString() + ResourceStrings.LookupString(8080);
}
}
