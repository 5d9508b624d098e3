/*
 * Describes a type object for protective device tripping units, holding the predefined
 * tripping-unit type. It can be built from model data with a name and type, copied, or parsed from
 * a STEP record, where the type field follows the control-element type fields. STPData writes the
 * type after the base data.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class ProtectiveDeviceTrippingUnitType : IfcDistributionControlElementType
{
    /// <summary>
    /// Wraps TrippingUnitPredefinedType so both names read and write one value.
    /// </summary>
    internal IfcProtectiveDeviceTrippingUnitTypeEnum PredefinedType { get { return TrippingUnitPredefinedType; } set { TrippingUnitPredefinedType = value; } }
    internal IfcProtectiveDeviceTrippingUnitTypeEnum TrippingUnitPredefinedType = IfcProtectiveDeviceTrippingUnitTypeEnum.NOTDEFINED;

    internal static string ProtectiveDeviceTrippingUnitTypeKeyWord = ResourceStrings.LookupString(23978);
    public override string KeyWord { get { return ProtectiveDeviceTrippingUnitTypeKeyWord; } }

    internal ProtectiveDeviceTrippingUnitType() : base() { }

    internal ProtectiveDeviceTrippingUnitType(ProtectiveDeviceTrippingUnitType p) : base(p)
    {
        TrippingUnitPredefinedType = p.TrippingUnitPredefinedType;
    }

    internal ProtectiveDeviceTrippingUnitType(STPModelData m, string name, IfcProtectiveDeviceTrippingUnitTypeEnum type, List<int> genData)
        : base(m, name, genData)
    {
        TrippingUnitPredefinedType = type;
    }

    internal static void ParseTrippingUnitTypeFields(ProtectiveDeviceTrippingUnitType a, List<string> lst, ref int icnt)
    {
        IfcDistributionControlElementType.parseFields(a, lst, ref icnt);
        // The field is not checked for a marker before parsing, so a value that is not an enum
        // name makes Enum.Parse throw; the type is required.
        a.TrippingUnitPredefinedType = (IfcProtectiveDeviceTrippingUnitTypeEnum)Enum.Parse(typeof(IfcProtectiveDeviceTrippingUnitTypeEnum), lst[icnt++].Replace(ResourceStrings.LookupString(8080), ""));
        return;
    }

    internal static ProtectiveDeviceTrippingUnitType Parse(string strDef)
    {
        ProtectiveDeviceTrippingUnitType sty = new ProtectiveDeviceTrippingUnitType(); int icnt = 0;
        ParseTrippingUnitTypeFields(sty, UtilityIFC.Options.SplitStepFields(strDef), ref icnt);
        return sty;
    }

    internal override string STPData()
    {
        // The type is written for every schema, NOTDEFINED included, wrapped between two resource
        // strings.
        return base.STPData() + ResourceStrings.LookupString(5656) + TrippingUnitPredefinedType + ResourceStrings.LookupString(8080);
    }
}
