/*
 * Reads and writes STEP records for distribution device occurrences and their type objects, each
 * class holding one PredefinedType enum that starts as NOTDEFINED. Reading goes through Parse,
 * which makes an empty instance, splits the record text with UtilityIFC.Options.SplitFields and
 * passes the list to a static reader. That reader lets a base reader consume the leading fields
 * through the shared ipos cursor, then takes the enum from the next field. Writing goes through
 * STPData, which appends the enum to the base text, so the enum is always the last attribute.
 * Occurrences drop the enum on read when the static UtilityIFC.ModelData is flagged IFC2x3, and on
 * write when their own mModel is; type objects always read and write it.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

// Distribution elements and their types that the reader names: each is its base with a
// predefined type. The occurrences are written as their base under IFC2x3, as Pump is.

internal partial class IfcActuator : IfcDistributionControlElement
{
    /// <summary>
    /// Keyword written for every schema except IFC2x3; under IFC2x3 KeyWord falls back to whatever
    /// the base class returns.
    /// </summary>
    internal static string ActuatorKeyWord = "IFCACTUATOR";
    /// <summary>
    /// The schema test uses this instance's mModel, not UtilityIFC.ModelData, so the keyword
    /// follows the model being written rather than the one that was read.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? ActuatorKeyWord : base.KeyWord; } }
    /// <summary>
    /// Stays NOTDEFINED unless a reader finds a dotted token or the copy constructor copies one;
    /// STPData writes NOTDEFINED as '$', not as a dotted name.
    /// </summary>
    internal IfcActuatorTypeEnum PredefinedType = IfcActuatorTypeEnum.NOTDEFINED;

    internal IfcActuator() { }
    /// <summary>
    /// The enum is copied here because it is declared in this class; the base copy handles the
    /// inherited part first.
    /// </summary>
    internal IfcActuator(IfcActuator e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// Builds a new occurrence entirely through the base constructor; PredefinedType keeps its
    /// NOTDEFINED default and is not taken from the type argument, so callers must set it
    /// afterwards if they need another value.
    /// </summary>
    internal IfcActuator(IfcProduct container, IfcTypeProduct type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    /// <summary>
    /// Takes the argument text of one record. ipos starts at 0 so the reader chain begins at the
    /// first field; exceptions from the reader, such as a short field list or an unknown enum name,
    /// reach the caller unchanged.
    /// </summary>
    internal static IfcActuator Parse(string strDef)
    {
        IfcActuator e = new IfcActuator();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    /// <summary>
    /// Fills e from arrFields starting at ipos and leaves ipos just past the last field used, so
    /// any reader that continues after it starts at the right place.
    /// </summary>
    internal static void ReadDeviceFields(IfcActuator e, List<string> arrFields, ref int ipos)
    {
        // Actuators use the control element reader, unlike the flow element reader used by the
        // other occurrences here. It must run first, because it moves ipos over the inherited
        // fields and the enum is the field after them.
        IfcDistributionControlElement.parseFields(e, arrFields, ref ipos);
        // When ModelData is flagged IFC2x3 the record carries no trailing enum, so reading stops
        // and PredefinedType stays NOTDEFINED. A null ModelData does not stop reading: the enum
        // field is then expected to be present.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        // The cursor moves past this field whether or not it holds an enum. The field must exist
        // and be non-empty, because its first character is inspected next.
        string s = arrFields[ipos++];
        // Only dotted tokens are parsed, so '$' leaves NOTDEFINED. Every '.' is removed before
        // Enum.Parse, which matches the name exactly and case-sensitively and throws
        // ArgumentException for an unknown one. Example: '.NOTDEFINED.' becomes 'NOTDEFINED',
        // which gives NOTDEFINED.
        if (s[0] == '.') e.PredefinedType = (IfcActuatorTypeEnum)Enum.Parse(typeof(IfcActuatorTypeEnum), s.Replace(".", ""));
    }
    /// <summary>
    /// The last attribute has three outcomes: nothing under IFC2x3, '$' for NOTDEFINED, or the
    /// member name between dots. Example: for base text B and a member named N, the result is
    /// 'B,.N.'; for NOTDEFINED it is 'B,$'. Either one read back through ReadDeviceFields restores
    /// the same value.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcActuatorTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class AudioVisualAppliance : IfcFlowTerminal
{
    /// <summary>
    /// Keyword for the non-IFC2x3 output; it is a static field of this class only, so the other
    /// classes' keyword fields are independent of it.
    /// </summary>
    internal static string ApplianceKeyWord = "IFCAUDIOVISUALAPPLIANCE";
    /// <summary>
    /// Under IFC2x3 the appliance is written with the keyword of its IfcFlowTerminal base, and
    /// STPData leaves the enum out to match.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? ApplianceKeyWord : base.KeyWord; } }
    internal IfcAudioVisualApplianceTypeEnum PredefinedType = IfcAudioVisualApplianceTypeEnum.NOTDEFINED;

    internal AudioVisualAppliance() { }
    /// <summary>
    /// Base copy first, then the enum declared here.
    /// </summary>
    internal AudioVisualAppliance(AudioVisualAppliance e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// The type argument is an IfcFlowTerminalType and goes only to the base constructor;
    /// PredefinedType stays NOTDEFINED whatever that type object holds.
    /// </summary>
    internal AudioVisualAppliance(IfcProduct container, IfcFlowTerminalType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static AudioVisualAppliance Parse(string strDef)
    {
        AudioVisualAppliance e = new AudioVisualAppliance();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    /// <summary>
    /// Same contract as the other device readers: fields are read from ipos on, and ipos ends one
    /// past the enum field, or past the inherited fields under IFC2x3.
    /// </summary>
    internal static void ReadDeviceFields(AudioVisualAppliance e, List<string> arrFields, ref int ipos)
    {
        // Inherited fields come from IfcDistributionFlowElement.ReadFields even though the class
        // derives from IfcFlowTerminal. The enum is read only after that call has advanced ipos.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // The IFC2x3 check reads the static UtilityIFC.ModelData, so the flag in force during
        // parsing decides whether a trailing field is consumed.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // '$' or any other non-dotted field keeps NOTDEFINED; '.X.' is reduced to X and must be an
        // exact member name of the appliance enum.
        if (s[0] == '.') e.PredefinedType = (IfcAudioVisualApplianceTypeEnum)Enum.Parse(typeof(IfcAudioVisualApplianceTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Mirrors the read rules: an IFC2x3 model gets no extra field, NOTDEFINED gets ',$', and
        // any other value gets ',.' + name + '.'.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcAudioVisualApplianceTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class CoilDevice : IfcEnergyConversionDevice
{
    internal static string CoilKeyWord = "IFCCOIL";
    /// <summary>
    /// Outside IFC2x3 the record is written as IFCCOIL; under IFC2x3 the keyword inherited from
    /// IfcEnergyConversionDevice is used, and STPData drops the enum to match.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? CoilKeyWord : base.KeyWord; } }
    internal IfcCoilTypeEnum PredefinedType = IfcCoilTypeEnum.NOTDEFINED;

    internal CoilDevice() { }
    /// <summary>
    /// Copies the coil enum after the base copy has run.
    /// </summary>
    internal CoilDevice(CoilDevice e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// The type argument is an EnergyConversionDeviceType and is passed straight to the base; the
    /// coil's own PredefinedType is left at NOTDEFINED.
    /// </summary>
    internal CoilDevice(IfcProduct container, EnergyConversionDeviceType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    /// <summary>
    /// Parses one coil record from its argument text, beginning at field 0.
    /// </summary>
    internal static CoilDevice Parse(string strDef)
    {
        CoilDevice e = new CoilDevice();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(CoilDevice e, List<string> arrFields, ref int ipos)
    {
        // The flow element reader runs first and moves ipos past the inherited attributes; the
        // coil enum is the field directly after them.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // Under an IFC2x3 ModelData the method returns before touching the next field, so ipos
        // stays at the end of the inherited attributes.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        // Consumes the next field and advances ipos even if the field turns out to be '$'.
        string s = arrFields[ipos++];
        // A '$' field leaves the default; a dotted token such as '.NOTDEFINED.' is stripped to
        // 'NOTDEFINED' and parsed, and an unknown name throws.
        if (s[0] == '.') e.PredefinedType = (IfcCoilTypeEnum)Enum.Parse(typeof(IfcCoilTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // The appended text is empty for IFC2x3, ',$' for NOTDEFINED, or the dotted member name
        // otherwise.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcCoilTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class CompressorDevice : FlowMovingElement
{
    internal static string CompressorKeyWord = "IFCCOMPRESSOR";
    /// <summary>
    /// Compressors switch between IFCCOMPRESSOR and the FlowMovingElement keyword according to
    /// their own model's export flag.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? CompressorKeyWord : base.KeyWord; } }
    internal IfcCompressorTypeEnum PredefinedType = IfcCompressorTypeEnum.NOTDEFINED;

    internal CompressorDevice() { }
    /// <summary>
    /// Base copy, then the compressor enum.
    /// </summary>
    internal CompressorDevice(CompressorDevice e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// Takes an IfcDistributionFlowElementType as its type argument; the enum is not derived from
    /// it and stays NOTDEFINED.
    /// </summary>
    internal CompressorDevice(IfcProduct container, IfcDistributionFlowElementType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static CompressorDevice Parse(string strDef)
    {
        CompressorDevice e = new CompressorDevice();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    /// <summary>
    /// Reads the compressor's fields in order: inherited fields first, then at most one enum field.
    /// </summary>
    internal static void ReadDeviceFields(CompressorDevice e, List<string> arrFields, ref int ipos)
    {
        // The enum position depends on how many fields this reader consumes, so it has to run
        // before the enum is read.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // No enum is read for IFC2x3, so PredefinedType keeps NOTDEFINED for records parsed under
        // that flag.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // Dots are removed from the whole token before lookup; a non-dotted field such as '$' is
        // skipped without change.
        if (s[0] == '.') e.PredefinedType = (IfcCompressorTypeEnum)Enum.Parse(typeof(IfcCompressorTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Output matches what ReadDeviceFields accepts: a value written here parses back to the
        // same member under the same flag.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcCompressorTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class CondenserDevice : IfcEnergyConversionDevice
{
    internal static string CondenserKeyWord = "IFCCONDENSER";
    /// <summary>
    /// Condensers use IFCCONDENSER except in IFC2x3 models, where the IfcEnergyConversionDevice
    /// keyword is returned.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? CondenserKeyWord : base.KeyWord; } }
    internal IfcCondenserTypeEnum PredefinedType = IfcCondenserTypeEnum.NOTDEFINED;

    internal CondenserDevice() { }
    /// <summary>
    /// Copies the condenser enum after the inherited state.
    /// </summary>
    internal CondenserDevice(CondenserDevice e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// The EnergyConversionDeviceType argument is handed to the base only; PredefinedType keeps
    /// NOTDEFINED.
    /// </summary>
    internal CondenserDevice(IfcProduct container, EnergyConversionDeviceType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static CondenserDevice Parse(string strDef)
    {
        CondenserDevice e = new CondenserDevice();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(CondenserDevice e, List<string> arrFields, ref int ipos)
    {
        // Moves ipos across the inherited attributes so the following read lands on the condenser
        // enum.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // Skipping here keeps IFC2x3 records from losing a field they do not have.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // Only a field beginning with '.' is parsed; the name after stripping must exist in the
        // condenser enum or Enum.Parse throws.
        if (s[0] == '.') e.PredefinedType = (IfcCondenserTypeEnum)Enum.Parse(typeof(IfcCondenserTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Adds nothing for IFC2x3, ',$' for NOTDEFINED, or ',.' + name + '.' for any other member.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcCondenserTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class DamperDevice : FlowElementSubType
{
    internal static string DamperKeyWord = "IFCDAMPER";
    /// <summary>
    /// Dampers are written as IFCDAMPER outside IFC2x3 and with the FlowElementSubType base keyword
    /// under it.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? DamperKeyWord : base.KeyWord; } }
    internal IfcDamperTypeEnum PredefinedType = IfcDamperTypeEnum.NOTDEFINED;

    internal DamperDevice() { }
    /// <summary>
    /// Base copy, then the damper enum.
    /// </summary>
    internal DamperDevice(DamperDevice e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// Its type argument is a DistributionFlowElementType, forwarded to the base; the damper enum
    /// is not set from it.
    /// </summary>
    internal DamperDevice(IfcProduct container, DistributionFlowElementType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static DamperDevice Parse(string strDef)
    {
        DamperDevice e = new DamperDevice();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(DamperDevice e, List<string> arrFields, ref int ipos)
    {
        // Inherited attributes are read by the flow element reader, which leaves ipos on the
        // damper enum field.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // With an IFC2x3 ModelData the enum field is not expected, and the method returns with
        // PredefinedType unchanged.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // '$' keeps NOTDEFINED; '.N.' sets member N, matched case-sensitively.
        if (s[0] == '.') e.PredefinedType = (IfcDamperTypeEnum)Enum.Parse(typeof(IfcDamperTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Ends the record with the damper enum unless the writing model is IFC2x3.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcDamperTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class ElectricDistributionBoard : FlowElementSubType
{
    internal static string DistributionBoardKeyWord = "IFCELECTRICDISTRIBUTIONBOARD";
    /// <summary>
    /// Distribution boards take IFCELECTRICDISTRIBUTIONBOARD outside IFC2x3, and the keyword from
    /// FlowElementSubType otherwise.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? DistributionBoardKeyWord : base.KeyWord; } }
    internal IfcElectricDistributionBoardTypeEnum PredefinedType = IfcElectricDistributionBoardTypeEnum.NOTDEFINED;

    internal ElectricDistributionBoard() { }
    /// <summary>
    /// The copy keeps the board's enum along with the inherited state.
    /// </summary>
    internal ElectricDistributionBoard(ElectricDistributionBoard e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// Built through the base with a DistributionFlowElementType; the board's enum stays NOTDEFINED
    /// until it is set.
    /// </summary>
    internal ElectricDistributionBoard(IfcProduct container, DistributionFlowElementType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static ElectricDistributionBoard Parse(string strDef)
    {
        ElectricDistributionBoard e = new ElectricDistributionBoard();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(ElectricDistributionBoard e, List<string> arrFields, ref int ipos)
    {
        // Reads the inherited attributes first so that ipos points at the board enum.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // Under IFC2x3 the board enum is absent from the record, so nothing more is read.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // The token loses all its dots before Enum.Parse; a field without a leading '.' leaves the
        // default.
        if (s[0] == '.') e.PredefinedType = (IfcElectricDistributionBoardTypeEnum)Enum.Parse(typeof(IfcElectricDistributionBoardTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Under IFC2x3 the record ends with the base attributes; otherwise it ends with '$' or the
        // dotted member name.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcElectricDistributionBoardTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class ElectricFlowStorageDevice : DistributionElement
{
    internal static string StorageDeviceKeyWord = "IFCELECTRICFLOWSTORAGEDEVICE";
    /// <summary>
    /// Storage devices use IFCELECTRICFLOWSTORAGEDEVICE except under IFC2x3, where the
    /// DistributionElement keyword is used.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? StorageDeviceKeyWord : base.KeyWord; } }
    internal IfcElectricFlowStorageDeviceTypeEnum PredefinedType = IfcElectricFlowStorageDeviceTypeEnum.NOTDEFINED;

    internal ElectricFlowStorageDevice() { }
    /// <summary>
    /// Copies the storage device enum after the base copy.
    /// </summary>
    internal ElectricFlowStorageDevice(ElectricFlowStorageDevice e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// The type argument is an IfcDistributionFlowElementType; only the base uses it.
    /// </summary>
    internal ElectricFlowStorageDevice(IfcProduct container, IfcDistributionFlowElementType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static ElectricFlowStorageDevice Parse(string strDef)
    {
        ElectricFlowStorageDevice e = new ElectricFlowStorageDevice();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(ElectricFlowStorageDevice e, List<string> arrFields, ref int ipos)
    {
        // The inherited fields are read with the flow element reader, called with this
        // DistributionElement subclass.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // Returns early for IFC2x3, which leaves ipos at the end of the inherited fields.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // Non-dotted fields such as '$' are consumed but ignored; dotted ones must name a storage
        // device enum member.
        if (s[0] == '.') e.PredefinedType = (IfcElectricFlowStorageDeviceTypeEnum)Enum.Parse(typeof(IfcElectricFlowStorageDeviceTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // The enum comes last, as '$' for NOTDEFINED or as a dotted name, and is left out entirely
        // for IFC2x3 models.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcElectricFlowStorageDeviceTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class ElectricGenerator : IfcEnergyConversionDevice
{
    internal static string GeneratorKeyWord = "IFCELECTRICGENERATOR";
    /// <summary>
    /// Generators report IFCELECTRICGENERATOR unless their model exports IFC2x3, when the
    /// IfcEnergyConversionDevice keyword is used.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? GeneratorKeyWord : base.KeyWord; } }
    internal IfcElectricGeneratorTypeEnum PredefinedType = IfcElectricGeneratorTypeEnum.NOTDEFINED;

    internal ElectricGenerator() { }
    /// <summary>
    /// Copies the generator enum after the base copy.
    /// </summary>
    internal ElectricGenerator(ElectricGenerator e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// The EnergyConversionDeviceType argument only reaches the base; the generator enum stays
    /// NOTDEFINED.
    /// </summary>
    internal ElectricGenerator(IfcProduct container, EnergyConversionDeviceType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static ElectricGenerator Parse(string strDef)
    {
        ElectricGenerator e = new ElectricGenerator();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(ElectricGenerator e, List<string> arrFields, ref int ipos)
    {
        // Reads the inherited attributes first; the generator enum is the next field.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // An IFC2x3 ModelData means the record ends at the inherited attributes.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // '$' keeps NOTDEFINED; '.N.' gives member N, and an unmatched N throws ArgumentException.
        if (s[0] == '.') e.PredefinedType = (IfcElectricGeneratorTypeEnum)Enum.Parse(typeof(IfcElectricGeneratorTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Empty for IFC2x3, ',$' for NOTDEFINED, ',.N.' for member N.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcElectricGeneratorTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class ElectricMotor : IfcEnergyConversionDevice
{
    internal static string MotorKeyWord = "IFCELECTRICMOTOR";
    /// <summary>
    /// Motors are written as IFCELECTRICMOTOR outside IFC2x3 and with the base keyword within it.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? MotorKeyWord : base.KeyWord; } }
    internal IfcElectricMotorTypeEnum PredefinedType = IfcElectricMotorTypeEnum.NOTDEFINED;

    internal ElectricMotor() { }
    /// <summary>
    /// Copies the motor enum once the base copy is done.
    /// </summary>
    internal ElectricMotor(ElectricMotor e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// Forwards the EnergyConversionDeviceType to the base and leaves the motor enum at NOTDEFINED.
    /// </summary>
    internal ElectricMotor(IfcProduct container, EnergyConversionDeviceType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static ElectricMotor Parse(string strDef)
    {
        ElectricMotor e = new ElectricMotor();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(ElectricMotor e, List<string> arrFields, ref int ipos)
    {
        // The flow element reader consumes the inherited fields and moves ipos to the motor enum.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // No enum is read while ModelData is flagged IFC2x3.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // Only dotted fields are parsed; after the dots are stripped the name must match a motor
        // enum member exactly.
        if (s[0] == '.') e.PredefinedType = (IfcElectricMotorTypeEnum)Enum.Parse(typeof(IfcElectricMotorTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Appends the motor enum as the final attribute, except for IFC2x3 models.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcElectricMotorTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class ElectricTimeControl : FlowElementSubType
{
    internal static string TimeControlKeyWord = "IFCELECTRICTIMECONTROL";
    /// <summary>
    /// Time controls use IFCELECTRICTIMECONTROL unless the model exports IFC2x3, where the
    /// FlowElementSubType keyword applies.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? TimeControlKeyWord : base.KeyWord; } }
    internal IfcElectricTimeControlTypeEnum PredefinedType = IfcElectricTimeControlTypeEnum.NOTDEFINED;

    internal ElectricTimeControl() { }
    /// <summary>
    /// Base copy, then the time control enum.
    /// </summary>
    internal ElectricTimeControl(ElectricTimeControl e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// Takes a DistributionFlowElementType for the base; the enum is not set from it.
    /// </summary>
    internal ElectricTimeControl(IfcProduct container, DistributionFlowElementType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static ElectricTimeControl Parse(string strDef)
    {
        ElectricTimeControl e = new ElectricTimeControl();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(ElectricTimeControl e, List<string> arrFields, ref int ipos)
    {
        // Inherited fields are read first so that ipos reaches the time control enum.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // Under IFC2x3 there is no enum field to consume.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // '$' leaves the default in place; '.N.' is stripped to N and parsed.
        if (s[0] == '.') e.PredefinedType = (IfcElectricTimeControlTypeEnum)Enum.Parse(typeof(IfcElectricTimeControlTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Writes nothing extra for IFC2x3, ',$' for NOTDEFINED, or the dotted member name.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcElectricTimeControlTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class EngineDevice : IfcEnergyConversionDevice
{
    internal static string EngineKeyWord = "IFCENGINE";
    /// <summary>
    /// Engines switch between IFCENGINE and the IfcEnergyConversionDevice keyword according to the
    /// export flag of their own model.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? EngineKeyWord : base.KeyWord; } }
    internal IfcEngineTypeEnum PredefinedType = IfcEngineTypeEnum.NOTDEFINED;

    internal EngineDevice() { }
    /// <summary>
    /// Copies the engine enum after the inherited state.
    /// </summary>
    internal EngineDevice(EngineDevice e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// The EnergyConversionDeviceType argument goes to the base only; the engine enum stays
    /// NOTDEFINED.
    /// </summary>
    internal EngineDevice(IfcProduct container, EnergyConversionDeviceType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static EngineDevice Parse(string strDef)
    {
        EngineDevice e = new EngineDevice();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(EngineDevice e, List<string> arrFields, ref int ipos)
    {
        // Reads the inherited attributes and leaves ipos on the engine enum field.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // The IFC2x3 check uses the static ModelData, not the new instance's model.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // A non-dotted field is consumed without effect; a dotted one must name an engine enum
        // member.
        if (s[0] == '.') e.PredefinedType = (IfcEngineTypeEnum)Enum.Parse(typeof(IfcEngineTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Ends the record with ',$', ',.N.', or nothing for IFC2x3.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcEngineTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class EvaporativeCooler : IfcEnergyConversionDevice
{
    internal static string CoolerKeyWord = "IFCEVAPORATIVECOOLER";
    /// <summary>
    /// Evaporative coolers use IFCEVAPORATIVECOOLER outside IFC2x3 and the base keyword within it.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? CoolerKeyWord : base.KeyWord; } }
    internal IfcEvaporativeCoolerTypeEnum PredefinedType = IfcEvaporativeCoolerTypeEnum.NOTDEFINED;

    internal EvaporativeCooler() { }
    /// <summary>
    /// Copies the cooler enum after the base copy.
    /// </summary>
    internal EvaporativeCooler(EvaporativeCooler e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// The type argument reaches the base alone; PredefinedType keeps its default.
    /// </summary>
    internal EvaporativeCooler(IfcProduct container, EnergyConversionDeviceType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static EvaporativeCooler Parse(string strDef)
    {
        EvaporativeCooler e = new EvaporativeCooler();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(EvaporativeCooler e, List<string> arrFields, ref int ipos)
    {
        // The flow element reader consumes the inherited fields first, so ipos reaches the cooler
        // enum.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // Stops before the enum for IFC2x3 records.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // Example: the field '.NOTDEFINED.' becomes 'NOTDEFINED' and gives NOTDEFINED, while '$'
        // also leaves NOTDEFINED but is never parsed.
        if (s[0] == '.') e.PredefinedType = (IfcEvaporativeCoolerTypeEnum)Enum.Parse(typeof(IfcEvaporativeCoolerTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // The cooler enum is the last attribute unless the model exports IFC2x3.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcEvaporativeCoolerTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class EvaporatorDevice : IfcEnergyConversionDevice
{
    internal static string EvaporatorDeviceKeyWord = "IFCEVAPORATOR";
    /// <summary>
    /// Evaporators use IFCEVAPORATOR except in IFC2x3 models, which receive the
    /// IfcEnergyConversionDevice keyword.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? EvaporatorDeviceKeyWord : base.KeyWord; } }
    internal IfcEvaporatorTypeEnum PredefinedType = IfcEvaporatorTypeEnum.NOTDEFINED;

    internal EvaporatorDevice() { }
    /// <summary>
    /// Base copy, then the evaporator enum.
    /// </summary>
    internal EvaporatorDevice(EvaporatorDevice e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// Passes the EnergyConversionDeviceType to the base; the evaporator enum is left at
    /// NOTDEFINED.
    /// </summary>
    internal EvaporatorDevice(IfcProduct container, EnergyConversionDeviceType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static EvaporatorDevice Parse(string strDef)
    {
        EvaporatorDevice e = new EvaporatorDevice();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(EvaporatorDevice e, List<string> arrFields, ref int ipos)
    {
        // The inherited attributes are read before the evaporator enum, which is the next field.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // Under IFC2x3 the evaporator enum is neither expected nor read.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // Parses only dotted fields; all dots are removed and the remainder must match a member
        // exactly.
        if (s[0] == '.') e.PredefinedType = (IfcEvaporatorTypeEnum)Enum.Parse(typeof(IfcEvaporatorTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Appends the evaporator enum unless the model exports IFC2x3.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcEvaporatorTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class JunctionBox : IfcDistributionFlowElement
{
    internal static string JunctionBoxKeyWord = "IFCJUNCTIONBOX";
    /// <summary>
    /// Junction boxes derive directly from IfcDistributionFlowElement, whose keyword is used under
    /// IFC2x3; IFCJUNCTIONBOX is used otherwise.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? JunctionBoxKeyWord : base.KeyWord; } }
    internal IfcJunctionBoxTypeEnum PredefinedType = IfcJunctionBoxTypeEnum.NOTDEFINED;

    internal JunctionBox() { }
    /// <summary>
    /// Copies the junction box enum after the base copy.
    /// </summary>
    internal JunctionBox(JunctionBox e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// The type argument is used only by the base; the junction box enum stays NOTDEFINED.
    /// </summary>
    internal JunctionBox(IfcProduct container, IfcDistributionFlowElementType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static JunctionBox Parse(string strDef)
    {
        JunctionBox e = new JunctionBox();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(JunctionBox e, List<string> arrFields, ref int ipos)
    {
        // Here the flow element reader belongs to the direct base class; it moves ipos past the
        // inherited fields.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // IFC2x3 records end before the junction box enum.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // '$' keeps NOTDEFINED; '.N.' sets member N, and an unknown N throws.
        if (s[0] == '.') e.PredefinedType = (IfcJunctionBoxTypeEnum)Enum.Parse(typeof(IfcJunctionBoxTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Writes ',$' for NOTDEFINED, ',.N.' otherwise, and nothing for IFC2x3.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcJunctionBoxTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class IfcLamp : IfcFlowTerminal
{
    internal static string LampKeyWord = "IFCLAMP";
    /// <summary>
    /// Lamps are written as IFCLAMP outside IFC2x3 and with the IfcFlowTerminal keyword under
    /// IFC2x3.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? LampKeyWord : base.KeyWord; } }
    internal IfcLampTypeEnum PredefinedType = IfcLampTypeEnum.NOTDEFINED;

    internal IfcLamp() { }
    /// <summary>
    /// Copies the lamp enum after the inherited state.
    /// </summary>
    internal IfcLamp(IfcLamp e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// Takes an IfcFlowTerminalType for the base; the lamp enum is not derived from it.
    /// </summary>
    internal IfcLamp(IfcProduct container, IfcFlowTerminalType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static IfcLamp Parse(string strDef)
    {
        IfcLamp e = new IfcLamp();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(IfcLamp e, List<string> arrFields, ref int ipos)
    {
        // Inherited attributes are read with the flow element reader before the lamp enum.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // Returns before the enum when ModelData is flagged IFC2x3.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // Only a field starting with '.' sets the lamp enum; the dots are stripped before the
        // lookup.
        if (s[0] == '.') e.PredefinedType = (IfcLampTypeEnum)Enum.Parse(typeof(IfcLampTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // The lamp enum closes the record except for IFC2x3 models.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcLampTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class IfcStackTerminal : IfcFlowTerminal
{
    internal static string StackTerminalKeyWord = "IFCSTACKTERMINAL";
    /// <summary>
    /// Stack terminals use IFCSTACKTERMINAL outside IFC2x3 and the IfcFlowTerminal keyword within
    /// it.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? StackTerminalKeyWord : base.KeyWord; } }
    internal IfcStackTerminalTypeEnum PredefinedType = IfcStackTerminalTypeEnum.NOTDEFINED;

    internal IfcStackTerminal() { }
    /// <summary>
    /// Base copy, then the stack terminal enum.
    /// </summary>
    internal IfcStackTerminal(IfcStackTerminal e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// The IfcFlowTerminalType goes to the base only; PredefinedType remains NOTDEFINED.
    /// </summary>
    internal IfcStackTerminal(IfcProduct container, IfcFlowTerminalType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static IfcStackTerminal Parse(string strDef)
    {
        IfcStackTerminal e = new IfcStackTerminal();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(IfcStackTerminal e, List<string> arrFields, ref int ipos)
    {
        // The flow element reader consumes the inherited fields and leaves ipos at the stack
        // terminal enum.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // No trailing enum is read for IFC2x3.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // '$' leaves the default; a dotted name must match a stack terminal enum member.
        if (s[0] == '.') e.PredefinedType = (IfcStackTerminalTypeEnum)Enum.Parse(typeof(IfcStackTerminalTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // Empty for IFC2x3, otherwise ',$' or ',.N.'.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcStackTerminalTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class SwitchingDevice : FlowElementSubType
{
    internal static string SwitchingDeviceKeyWord = "IFCSWITCHINGDEVICE";
    /// <summary>
    /// Switching devices use IFCSWITCHINGDEVICE except under IFC2x3, where the FlowElementSubType
    /// keyword is used.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? SwitchingDeviceKeyWord : base.KeyWord; } }
    internal IfcSwitchingDeviceTypeEnum PredefinedType = IfcSwitchingDeviceTypeEnum.NOTDEFINED;

    internal SwitchingDevice() { }
    /// <summary>
    /// Copies the switching device enum after the base copy.
    /// </summary>
    internal SwitchingDevice(SwitchingDevice e) : base(e) { PredefinedType = e.PredefinedType; }
    /// <summary>
    /// The DistributionFlowElementType argument is forwarded to the base; the enum stays
    /// NOTDEFINED.
    /// </summary>
    internal SwitchingDevice(IfcProduct container, DistributionFlowElementType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData) { }

    internal static SwitchingDevice Parse(string strDef)
    {
        SwitchingDevice e = new SwitchingDevice();
        int ipos = 0;
        ReadDeviceFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    internal static void ReadDeviceFields(SwitchingDevice e, List<string> arrFields, ref int ipos)
    {
        // The inherited fields are read first, so ipos lands on the switching device enum.
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // IFC2x3 records carry no switching device enum, so reading ends here.
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // Dotted tokens are stripped and parsed; '$' and other fields leave NOTDEFINED.
        if (s[0] == '.') e.PredefinedType = (IfcSwitchingDeviceTypeEnum)Enum.Parse(typeof(IfcSwitchingDeviceTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
        // The switching device enum is the last attribute unless the model exports IFC2x3.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcSwitchingDeviceTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
}

internal partial class AudioVisualApplianceType : IfcFlowTerminalType
{
    /// <summary>
    /// Type objects use this keyword under every schema; unlike the occurrences, KeyWord has no
    /// IFC2x3 branch.
    /// </summary>
    internal static string ApplianceTypeKeyWord = "IFCAUDIOVISUALAPPLIANCETYPE";
    public override string KeyWord { get { return ApplianceTypeKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED; STPData writes this default as '.NOTDEFINED.', not as '$'.
    /// </summary>
    internal IfcAudioVisualApplianceTypeEnum PredefinedType = IfcAudioVisualApplianceTypeEnum.NOTDEFINED;

    internal AudioVisualApplianceType() { }
    /// <summary>
    /// Copies the enum after the base has copied the inherited state.
    /// </summary>
    internal AudioVisualApplianceType(AudioVisualApplianceType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// Creates a named type in model m, passing name and genData to the base and then setting the
    /// enum from the argument.
    /// </summary>
    internal AudioVisualApplianceType(STPModelData m, string name, IfcAudioVisualApplianceTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    /// <summary>
    /// Parses one type record from its argument text, beginning at field 0.
    /// </summary>
    internal static AudioVisualApplianceType Parse(string strDef)
    {
        AudioVisualApplianceType t = new AudioVisualApplianceType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    /// <summary>
    /// There is no schema check and no '.' test, so the field after the inherited ones is always
    /// consumed and parsed.
    /// </summary>
    internal static void ReadTypeFields(AudioVisualApplianceType t, List<string> arrFields, ref int ipos)
    {
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // Dots are stripped and the rest must be an exact member name, so a '$' field becomes '$',
        // which Enum.Parse rejects with ArgumentException. Example: '.NOTDEFINED.' becomes
        // 'NOTDEFINED', which gives NOTDEFINED.
        t.PredefinedType = (IfcAudioVisualApplianceTypeEnum)Enum.Parse(typeof(IfcAudioVisualApplianceTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Always adds the enum as the final attribute. Example: base text B with NOTDEFINED gives
        // 'B,.NOTDEFINED.', which ReadTypeFields parses back to the same value.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class CoilType : EnergyConversionDeviceType
{
    internal static string CoilTypeKeyWord = "IFCCOILTYPE";
    /// <summary>
    /// Coil types keep IFCCOILTYPE whatever the export flag.
    /// </summary>
    public override string KeyWord { get { return CoilTypeKeyWord; } }
    internal IfcCoilTypeEnum PredefinedType = IfcCoilTypeEnum.NOTDEFINED;

    internal CoilType() { }
    /// <summary>
    /// Copies the coil type enum after the base copy.
    /// </summary>
    internal CoilType(CoilType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// Sets the coil enum from the argument after the base constructor has stored name and genData
    /// in m.
    /// </summary>
    internal CoilType(STPModelData m, string name, IfcCoilTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static CoilType Parse(string strDef)
    {
        CoilType t = new CoilType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(CoilType t, List<string> arrFields, ref int ipos)
    {
        // Inherited attributes are read through the flow element type reader, which moves ipos
        // onto the enum field.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // Always reads one more field; it must be a dotted coil member name, since '$' or an
        // unknown name throws.
        t.PredefinedType = (IfcCoilTypeEnum)Enum.Parse(typeof(IfcCoilTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Writes the enum in dotted form even for NOTDEFINED, which is what ReadTypeFields needs.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class CompressorType : DistributionElementType
{
    internal static string CompressorTypeKeyWord = "IFCCOMPRESSORTYPE";
    /// <summary>
    /// Compressor types use this keyword in every schema.
    /// </summary>
    public override string KeyWord { get { return CompressorTypeKeyWord; } }
    internal IfcCompressorTypeEnum PredefinedType = IfcCompressorTypeEnum.NOTDEFINED;

    internal CompressorType() { }
    /// <summary>
    /// Copies the compressor type enum after the inherited state.
    /// </summary>
    internal CompressorType(CompressorType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// Passes m, name and genData to the DistributionElementType base, then sets the enum.
    /// </summary>
    internal CompressorType(STPModelData m, string name, IfcCompressorTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static CompressorType Parse(string strDef)
    {
        CompressorType t = new CompressorType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(CompressorType t, List<string> arrFields, ref int ipos)
    {
        // Uses the flow element type reader for the inherited fields, although the class derives
        // from DistributionElementType.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // The field is parsed unconditionally; it must hold a compressor enum name, with or
        // without dots.
        t.PredefinedType = (IfcCompressorTypeEnum)Enum.Parse(typeof(IfcCompressorTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Appends the dotted enum name unconditionally.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class CondenserType : EnergyConversionDeviceType
{
    internal static string CondenserTypeKeyWord = "IFCCONDENSERTYPE";
    /// <summary>
    /// Condenser types write IFCCONDENSERTYPE regardless of schema.
    /// </summary>
    public override string KeyWord { get { return CondenserTypeKeyWord; } }
    internal IfcCondenserTypeEnum PredefinedType = IfcCondenserTypeEnum.NOTDEFINED;

    internal CondenserType() { }
    /// <summary>
    /// Copies the condenser type enum after the base copy.
    /// </summary>
    internal CondenserType(CondenserType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// The enum comes from the argument; the base receives m, name and genData.
    /// </summary>
    internal CondenserType(STPModelData m, string name, IfcCondenserTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static CondenserType Parse(string strDef)
    {
        CondenserType t = new CondenserType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(CondenserType t, List<string> arrFields, ref int ipos)
    {
        // Reads the inherited type fields first so that ipos lands on the enum.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // An exact, case-sensitive condenser member name is required once the dots are removed.
        t.PredefinedType = (IfcCondenserTypeEnum)Enum.Parse(typeof(IfcCondenserTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Always ends with ',.N.'.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class DamperType : DistributionFlowElementType
{
    internal static string DamperTypeKeyWord = "IFCDAMPERTYPE";
    /// <summary>
    /// Damper types use IFCDAMPERTYPE whatever the export flag.
    /// </summary>
    public override string KeyWord { get { return DamperTypeKeyWord; } }
    internal IfcDamperTypeEnum PredefinedType = IfcDamperTypeEnum.NOTDEFINED;

    internal DamperType() { }
    /// <summary>
    /// Copies the damper type enum after the base copy.
    /// </summary>
    internal DamperType(DamperType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// Sets the damper enum after the DistributionFlowElementType base constructor runs.
    /// </summary>
    internal DamperType(STPModelData m, string name, IfcDamperTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static DamperType Parse(string strDef)
    {
        DamperType t = new DamperType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(DamperType t, List<string> arrFields, ref int ipos)
    {
        // Consumes the inherited type fields and advances ipos to the damper enum.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // Always parses the next field; '$' cannot appear here without an exception.
        t.PredefinedType = (IfcDamperTypeEnum)Enum.Parse(typeof(IfcDamperTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // The damper enum is written in dotted form, NOTDEFINED included.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class IfcElectricApplianceType : IfcFlowTerminalType
{
    /// <summary>
    /// A static field of this class alone, so the field of the same name in
    /// AudioVisualApplianceType holds its own value.
    /// </summary>
    internal static string ApplianceTypeKeyWord = "IFCELECTRICAPPLIANCETYPE";
    public override string KeyWord { get { return ApplianceTypeKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED and is written in dotted form like every type enum here.
    /// </summary>
    internal IfcElectricApplianceTypeEnum PredefinedType = IfcElectricApplianceTypeEnum.NOTDEFINED;

    internal IfcElectricApplianceType() { }
    /// <summary>
    /// Copies the appliance type enum after the inherited state.
    /// </summary>
    internal IfcElectricApplianceType(IfcElectricApplianceType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// Sets the appliance enum from the argument after the IfcFlowTerminalType base constructor.
    /// </summary>
    internal IfcElectricApplianceType(STPModelData m, string name, IfcElectricApplianceTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static IfcElectricApplianceType Parse(string strDef)
    {
        IfcElectricApplianceType t = new IfcElectricApplianceType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(IfcElectricApplianceType t, List<string> arrFields, ref int ipos)
    {
        // The inherited fields come first through the flow element type reader.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // Strips all dots and parses the rest as an electric appliance member; an unknown name
        // throws ArgumentException.
        t.PredefinedType = (IfcElectricApplianceTypeEnum)Enum.Parse(typeof(IfcElectricApplianceTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Ends with ',.N.' for every value.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class ElectricDistributionBoardType : DistributionFlowElementType
{
    internal static string DistributionBoardTypeKeyWord = "IFCELECTRICDISTRIBUTIONBOARDTYPE";
    /// <summary>
    /// Distribution board types use this keyword under every schema.
    /// </summary>
    public override string KeyWord { get { return DistributionBoardTypeKeyWord; } }
    internal IfcElectricDistributionBoardTypeEnum PredefinedType = IfcElectricDistributionBoardTypeEnum.NOTDEFINED;

    internal ElectricDistributionBoardType() { }
    /// <summary>
    /// Copies the board type enum after the base copy.
    /// </summary>
    internal ElectricDistributionBoardType(ElectricDistributionBoardType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// The board enum is taken from the argument once the base has stored m, name and genData.
    /// </summary>
    internal ElectricDistributionBoardType(STPModelData m, string name, IfcElectricDistributionBoardTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static ElectricDistributionBoardType Parse(string strDef)
    {
        ElectricDistributionBoardType t = new ElectricDistributionBoardType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(ElectricDistributionBoardType t, List<string> arrFields, ref int ipos)
    {
        // Advances ipos over the inherited type attributes before the enum is read.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // The next field must be a board enum name; dots are removed before the lookup.
        t.PredefinedType = (IfcElectricDistributionBoardTypeEnum)Enum.Parse(typeof(IfcElectricDistributionBoardTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // The dotted enum name closes the record.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class ElectricFlowStorageDeviceType : DistributionSegment
{
    internal static string StorageDeviceTypeKeyWord = "IFCELECTRICFLOWSTORAGEDEVICETYPE";
    /// <summary>
    /// Storage device types write this keyword regardless of schema.
    /// </summary>
    public override string KeyWord { get { return StorageDeviceTypeKeyWord; } }
    internal IfcElectricFlowStorageDeviceTypeEnum PredefinedType = IfcElectricFlowStorageDeviceTypeEnum.NOTDEFINED;

    internal ElectricFlowStorageDeviceType() { }
    /// <summary>
    /// Copies the storage device type enum after the inherited state.
    /// </summary>
    internal ElectricFlowStorageDeviceType(ElectricFlowStorageDeviceType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// The DistributionSegment base receives m, name and genData; the enum is set afterwards.
    /// </summary>
    internal ElectricFlowStorageDeviceType(STPModelData m, string name, IfcElectricFlowStorageDeviceTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static ElectricFlowStorageDeviceType Parse(string strDef)
    {
        ElectricFlowStorageDeviceType t = new ElectricFlowStorageDeviceType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(ElectricFlowStorageDeviceType t, List<string> arrFields, ref int ipos)
    {
        // Inherited fields are read with the flow element type reader, even though the base here
        // is DistributionSegment.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // Always consumes and parses one enum field, so '$' makes Enum.Parse throw.
        t.PredefinedType = (IfcElectricFlowStorageDeviceTypeEnum)Enum.Parse(typeof(IfcElectricFlowStorageDeviceTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Writes the storage device enum in dotted form unconditionally.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class ElectricGeneratorType : EnergyConversionDeviceType
{
    internal static string GeneratorTypeKeyWord = "IFCELECTRICGENERATORTYPE";
    /// <summary>
    /// Generator types use IFCELECTRICGENERATORTYPE in every schema.
    /// </summary>
    public override string KeyWord { get { return GeneratorTypeKeyWord; } }
    internal IfcElectricGeneratorTypeEnum PredefinedType = IfcElectricGeneratorTypeEnum.NOTDEFINED;

    internal ElectricGeneratorType() { }
    /// <summary>
    /// Copies the generator type enum after the base copy.
    /// </summary>
    internal ElectricGeneratorType(ElectricGeneratorType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// The generator enum is set from the argument after the base constructor runs.
    /// </summary>
    internal ElectricGeneratorType(STPModelData m, string name, IfcElectricGeneratorTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static ElectricGeneratorType Parse(string strDef)
    {
        ElectricGeneratorType t = new ElectricGeneratorType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(ElectricGeneratorType t, List<string> arrFields, ref int ipos)
    {
        // The inherited type fields are read first, so ipos reaches the generator enum.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // Requires a generator member name after the dots are stripped.
        t.PredefinedType = (IfcElectricGeneratorTypeEnum)Enum.Parse(typeof(IfcElectricGeneratorTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Appends ',.N.' for any value, NOTDEFINED included.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class ElectricMotorType : EnergyConversionDeviceType
{
    internal static string MotorTypeKeyWord = "IFCELECTRICMOTORTYPE";
    /// <summary>
    /// Motor types use this keyword whatever the export flag.
    /// </summary>
    public override string KeyWord { get { return MotorTypeKeyWord; } }
    internal IfcElectricMotorTypeEnum PredefinedType = IfcElectricMotorTypeEnum.NOTDEFINED;

    internal ElectricMotorType() { }
    /// <summary>
    /// Copies the motor type enum after the inherited state.
    /// </summary>
    internal ElectricMotorType(ElectricMotorType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// The motor enum comes from the argument; m, name and genData go to the base.
    /// </summary>
    internal ElectricMotorType(STPModelData m, string name, IfcElectricMotorTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static ElectricMotorType Parse(string strDef)
    {
        ElectricMotorType t = new ElectricMotorType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(ElectricMotorType t, List<string> arrFields, ref int ipos)
    {
        // Moves ipos past the inherited type fields.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // Parses the motor enum unconditionally; an unknown name throws ArgumentException.
        t.PredefinedType = (IfcElectricMotorTypeEnum)Enum.Parse(typeof(IfcElectricMotorTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // The motor enum is always written in dotted form.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class ElectricTimeControlType : DistributionFlowElementType
{
    internal static string TimeControlTypeKeyWord = "IFCELECTRICTIMECONTROLTYPE";
    /// <summary>
    /// Time control types keep this keyword under every schema.
    /// </summary>
    public override string KeyWord { get { return TimeControlTypeKeyWord; } }
    internal IfcElectricTimeControlTypeEnum PredefinedType = IfcElectricTimeControlTypeEnum.NOTDEFINED;

    internal ElectricTimeControlType() { }
    /// <summary>
    /// Copies the time control type enum after the base copy.
    /// </summary>
    internal ElectricTimeControlType(ElectricTimeControlType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// Sets the enum from the argument after the DistributionFlowElementType base constructor.
    /// </summary>
    internal ElectricTimeControlType(STPModelData m, string name, IfcElectricTimeControlTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static ElectricTimeControlType Parse(string strDef)
    {
        ElectricTimeControlType t = new ElectricTimeControlType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(ElectricTimeControlType t, List<string> arrFields, ref int ipos)
    {
        // Inherited fields first, leaving ipos at the time control enum.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // The field must name a time control member once its dots are removed.
        t.PredefinedType = (IfcElectricTimeControlTypeEnum)Enum.Parse(typeof(IfcElectricTimeControlTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Ends with the dotted enum name.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class EngineType : EnergyConversionDeviceType
{
    internal static string EngineTypeKeyWord = "IFCENGINETYPE";
    /// <summary>
    /// Engine types use IFCENGINETYPE in every schema.
    /// </summary>
    public override string KeyWord { get { return EngineTypeKeyWord; } }
    internal IfcEngineTypeEnum PredefinedType = IfcEngineTypeEnum.NOTDEFINED;

    internal EngineType() { }
    /// <summary>
    /// Copies the engine type enum after the inherited state.
    /// </summary>
    internal EngineType(EngineType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// The engine enum is taken from the argument once the base has stored m, name and genData.
    /// </summary>
    internal EngineType(STPModelData m, string name, IfcEngineTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static EngineType Parse(string strDef)
    {
        EngineType t = new EngineType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(EngineType t, List<string> arrFields, ref int ipos)
    {
        // Reads the inherited type fields before the engine enum.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // Always parses the engine enum; '.N.' becomes N for the lookup.
        t.PredefinedType = (IfcEngineTypeEnum)Enum.Parse(typeof(IfcEngineTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Writes ',.N.' whatever the value.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class EvaporativeCoolerType : EnergyConversionDeviceType
{
    internal static string CoolerTypeKeyWord = "IFCEVAPORATIVECOOLERTYPE";
    /// <summary>
    /// Evaporative cooler types use this keyword regardless of schema.
    /// </summary>
    public override string KeyWord { get { return CoolerTypeKeyWord; } }
    internal IfcEvaporativeCoolerTypeEnum PredefinedType = IfcEvaporativeCoolerTypeEnum.NOTDEFINED;

    internal EvaporativeCoolerType() { }
    /// <summary>
    /// Copies the cooler type enum after the base copy.
    /// </summary>
    internal EvaporativeCoolerType(EvaporativeCoolerType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// Sets the cooler enum from the argument after the base constructor.
    /// </summary>
    internal EvaporativeCoolerType(STPModelData m, string name, IfcEvaporativeCoolerTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static EvaporativeCoolerType Parse(string strDef)
    {
        EvaporativeCoolerType t = new EvaporativeCoolerType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(EvaporativeCoolerType t, List<string> arrFields, ref int ipos)
    {
        // The flow element type reader consumes the inherited fields first.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // The next field is always parsed as a cooler member and throws if no member matches.
        t.PredefinedType = (IfcEvaporativeCoolerTypeEnum)Enum.Parse(typeof(IfcEvaporativeCoolerTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // The cooler enum closes the record in dotted form.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class JunctionBoxType : DistributionFlowElementType
{
    internal static string JunctionBoxTypeKeyWord = "IFCJUNCTIONBOXTYPE";
    /// <summary>
    /// Junction box types write IFCJUNCTIONBOXTYPE under every schema.
    /// </summary>
    public override string KeyWord { get { return JunctionBoxTypeKeyWord; } }
    internal IfcJunctionBoxTypeEnum PredefinedType = IfcJunctionBoxTypeEnum.NOTDEFINED;

    internal JunctionBoxType() { }
    /// <summary>
    /// Copies the junction box type enum after the inherited state.
    /// </summary>
    internal JunctionBoxType(JunctionBoxType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// The enum comes from the argument; the base receives m, name and genData.
    /// </summary>
    internal JunctionBoxType(STPModelData m, string name, IfcJunctionBoxTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static JunctionBoxType Parse(string strDef)
    {
        JunctionBoxType t = new JunctionBoxType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(JunctionBoxType t, List<string> arrFields, ref int ipos)
    {
        // Advances ipos across the inherited type fields.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // Parses the junction box enum unconditionally after stripping dots.
        t.PredefinedType = (IfcJunctionBoxTypeEnum)Enum.Parse(typeof(IfcJunctionBoxTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Always appends the dotted enum name.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class LampType : IfcFlowTerminalType
{
    internal static string LampTypeKeyWord = "IFCLAMPTYPE";
    /// <summary>
    /// Lamp types use IFCLAMPTYPE whatever the export flag.
    /// </summary>
    public override string KeyWord { get { return LampTypeKeyWord; } }
    internal IfcLampTypeEnum PredefinedType = IfcLampTypeEnum.NOTDEFINED;

    internal LampType() { }
    /// <summary>
    /// Copies the lamp type enum after the base copy.
    /// </summary>
    internal LampType(LampType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// Sets the lamp enum after the IfcFlowTerminalType base constructor runs.
    /// </summary>
    internal LampType(STPModelData m, string name, IfcLampTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static LampType Parse(string strDef)
    {
        LampType t = new LampType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(LampType t, List<string> arrFields, ref int ipos)
    {
        // The inherited type fields are read first, so ipos lands on the lamp enum.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // The field must name a lamp member once the dots are gone; '$' throws.
        t.PredefinedType = (IfcLampTypeEnum)Enum.Parse(typeof(IfcLampTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Writes ',.N.' for every lamp value.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class StackTerminalType : IfcFlowTerminalType
{
    internal static string StackTerminalTypeKeyWord = "IFCSTACKTERMINALTYPE";
    /// <summary>
    /// Stack terminal types keep this keyword in every schema.
    /// </summary>
    public override string KeyWord { get { return StackTerminalTypeKeyWord; } }
    internal IfcStackTerminalTypeEnum PredefinedType = IfcStackTerminalTypeEnum.NOTDEFINED;

    internal StackTerminalType() { }
    /// <summary>
    /// Copies the stack terminal type enum after the inherited state.
    /// </summary>
    internal StackTerminalType(StackTerminalType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// The enum is set from the argument once the base has stored m, name and genData.
    /// </summary>
    internal StackTerminalType(STPModelData m, string name, IfcStackTerminalTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static StackTerminalType Parse(string strDef)
    {
        StackTerminalType t = new StackTerminalType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(StackTerminalType t, List<string> arrFields, ref int ipos)
    {
        // Reads the inherited fields with the flow element type reader.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // Always parses the stack terminal enum; an unmatched name throws ArgumentException.
        t.PredefinedType = (IfcStackTerminalTypeEnum)Enum.Parse(typeof(IfcStackTerminalTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // The enum is written last in dotted form.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}

internal partial class SwitchingDeviceType : DistributionFlowElementType
{
    internal static string SwitchingDeviceTypeKeyWord = "IFCSWITCHINGDEVICETYPE";
    /// <summary>
    /// Switching device types use IFCSWITCHINGDEVICETYPE regardless of schema.
    /// </summary>
    public override string KeyWord { get { return SwitchingDeviceTypeKeyWord; } }
    internal IfcSwitchingDeviceTypeEnum PredefinedType = IfcSwitchingDeviceTypeEnum.NOTDEFINED;

    internal SwitchingDeviceType() { }
    /// <summary>
    /// Copies the switching device type enum after the base copy.
    /// </summary>
    internal SwitchingDeviceType(SwitchingDeviceType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// Sets the switching device enum from the argument after the base constructor.
    /// </summary>
    internal SwitchingDeviceType(STPModelData m, string name, IfcSwitchingDeviceTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static SwitchingDeviceType Parse(string strDef)
    {
        SwitchingDeviceType t = new SwitchingDeviceType();
        int ipos = 0;
        ReadTypeFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return t;
    }
    internal static void ReadTypeFields(SwitchingDeviceType t, List<string> arrFields, ref int ipos)
    {
        // The inherited type fields are consumed first, which moves ipos to the enum.
        IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        // The enum field is always read; after the dots are stripped it must match a switching
        // device member exactly.
        t.PredefinedType = (IfcSwitchingDeviceTypeEnum)Enum.Parse(typeof(IfcSwitchingDeviceTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
        // Ends every record with the dotted enum name, which ReadTypeFields reads back to the same
        // member.
        return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
}
