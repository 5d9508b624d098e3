/*
 * Represents a protective device as a flow element subtype with a predefined type. Under IFC2X3,
 * KeyWord returns the base keyword and STPData adds no type field. PredefinedType is a property
 * over ProtectiveDevicePredefinedType, so both names reach the same value.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class ProtectiveDevice : FlowElementSubType
{
    // NOTE new in IFC4
    internal static string ProtectiveDeviceKeyWord = ResourceStrings.LookupString(23958);
    public override string KeyWord { get { return (ModelContext.ExportFlag != Schema.IFC2X3 ? ProtectiveDeviceKeyWord : base.KeyWord); } }

    internal IfcProtectiveDeviceTypeEnum PredefinedType { get { return ProtectiveDevicePredefinedType; } set { ProtectiveDevicePredefinedType = value; } }
    internal IfcProtectiveDeviceTypeEnum ProtectiveDevicePredefinedType = IfcProtectiveDeviceTypeEnum.NOTDEFINED;

    internal ProtectiveDevice() : base() { }

    internal ProtectiveDevice(ProtectiveDevice p) : base(p)
    {
        ProtectiveDevicePredefinedType = p.ProtectiveDevicePredefinedType;
    }

    internal ProtectiveDevice(IfcProduct p, ProtectiveDeviceType t, IfcRepresentationItem r, IfcDistributionSystem d, List<int> i) : base(p, t, r, d, i) { }

    internal static void ParseProtectiveDeviceFields(ProtectiveDevice a, List<string> lst, ref int icnt)
    {
        IfcDistributionFlowElement.ReadFields(a, lst, ref icnt);
        string s = lst[icnt++];
        // Only a field starting with a period is parsed as a STEP enumeration; others, such as an
        // unset value, keep NOTDEFINED. Reading s[0] requires a non-empty field.
        if (s[0] == '.') { a.ProtectiveDevicePredefinedType = (IfcProtectiveDeviceTypeEnum)Enum.Parse(typeof(IfcProtectiveDeviceTypeEnum), s.Replace(ResourceStrings.LookupString(8080), "")); }
    }

    internal static ProtectiveDevice Parse(string strDef)
    {
        ProtectiveDevice ipd = new ProtectiveDevice(); int icnt = 0;
        ParseProtectiveDeviceFields(ipd, UtilityIFC.Options.SplitStepFields(strDef), ref icnt);
        return ipd;
    }

    internal override string STPData()
    {
        // Outside IFC2X3, NOTDEFINED writes a fixed resource string and other values are wrapped
        // in resource strings.
        return base.STPData() + (ModelContext.ExportFlag != Schema.IFC2X3 ? (ProtectiveDevicePredefinedType == IfcProtectiveDeviceTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + ProtectiveDevicePredefinedType + ResourceStrings.LookupString(8080)) : "" );
    }
}
