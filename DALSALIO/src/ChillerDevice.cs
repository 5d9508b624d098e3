/*
 * Reads and writes the chiller device and chiller type entities of a model line. Both parse by
 * first letting a base class consume its fields and then reading one predefined-type enum field,
 * and both write that enum after the base output. The device chooses its keyword, and whether to
 * write the enum, by the model schema. The type writes its enum under every schema.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class ChillerDevice : IfcEnergyConversionDevice
{
    /// <summary>
    /// Any schema other than IFC2X3 gets this class's own keyword; IFC2X3 falls back to the base
    /// keyword.
    /// </summary>
    public override string KeyWord {
        get {
            if (Model.Schema != Schema.IFC2X3) return ChillerDeviceKeyWord;
            return base.KeyWord;
        }
    }
    internal IfcChillerTypeEnum PredefinedTypeValue = IfcChillerTypeEnum.NOTDEFINED;
    internal ChillerDevice()
        : base() {
    }
    internal ChillerDevice(ChillerDevice a)
    : base(a) {
        PredefinedTypeValue = a.PredefinedTypeValue;
    }
    internal ChillerDevice(IfcProduct container, IfcBurnerType pType, IfcRepresentationItem rep, IfcDistributionSystem distributionSystem, List<int> genData)
        : base(container, pType, rep, distributionSystem, genData) {

    }

    internal static void ReadFields(ChillerDevice e, List<string> arrFields, ref int ipos) {
        IfcEnergyConversionDevice.parseFields(e, arrFields, ref ipos);
        // One field is always consumed, but only a field starting with '.' is parsed, by cutting
        // off its first and last characters, so ".NOTDEFINED." becomes NOTDEFINED; any other field
        // leaves the default. An empty field string makes the [0] index throw, and an unknown name
        // makes Enum.Parse throw.
        if (arrFields[ipos++][0] == '.')
            e.PredefinedTypeValue = (IfcChillerTypeEnum)Enum.Parse(typeof(IfcChillerTypeEnum), arrFields[ipos - 1].Substring(1, arrFields[ipos - 1].Length - 2));
    }//ReadFields

    internal static ChillerDevice Parse(string strDef) {
        ChillerDevice e = new ChillerDevice();
        int ipos = 0;
        ReadFields(e, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
        return e;
    }

    internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        // IFC2X3 adds nothing; NOTDEFINED writes a looked-up placeholder instead of the name; any
        // other value is written by name, wrapped between two looked-up strings.
        return base.STPData() + (Model.Schema == Schema.IFC2X3 ? "" : PredefinedTypeValue == IfcChillerTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080));
    }

    internal static string ChillerDeviceKeyWord = ResourceStrings.LookupString(385);
}//ChillerDevice
internal class ChillerType : EnergyConversionDeviceType
{
    public override string KeyWord { get { return ChillerTypeKeyWord; } }
    internal IfcChillerTypeEnum PredefinedType {
        get {
            return PredefinedTypeValue;
        }
        set {
            PredefinedTypeValue = value;
        }
    }
    internal IfcChillerTypeEnum PredefinedTypeValue = IfcChillerTypeEnum.NOTDEFINED;
    internal ChillerType()
    : base() {
    }
    internal ChillerType(ChillerType a)
    : base(a) {
        PredefinedTypeValue = a.PredefinedTypeValue;
    }
    internal ChillerType(STPModelData m, string name, IfcChillerTypeEnum type, List<int> genData)
        : base(m, name, genData) {
        PredefinedTypeValue = type;
    }

    internal static void ReadFields(ChillerType s, List<string> arrFields, ref int ipos) {
        EnergyConversionDeviceType.ReadEnergyTypeFields(s, arrFields, ref ipos);
        // Unlike the device, the field is always parsed: every occurrence of the looked-up string
        // is removed, and what remains must be an enum name or Enum.Parse throws.
        s.PredefinedTypeValue = (IfcChillerTypeEnum)Enum.Parse(typeof(IfcChillerTypeEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
    }//ReadFields

    internal static ChillerType Parse(string strDef) {
        ChillerType s = new ChillerType();
        int ipos = 0;
        ReadFields(s, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
        return s;
    }
    internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
    }

    internal static string ChillerTypeKeyWord = ResourceStrings.LookupString(12916);
}//ChillerType
