/*
 * Cable fitting type and cable fitting entities. Each reads its base fields through a base class
 * and then one predefined-type enum field, and writes the enum after the base output. The type
 * always reads and writes the enum. The fitting reads it only when the field starts with '.', and
 * writes it only for schemas other than IFC2X3, using a looked-up placeholder for NOTDEFINED.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class CableFittingType : CableCarrierFittingTypeBase
{
    public override string KeyWord { get { return CableFittingTypeKeyWord; } }
    internal IfcCableFittingTypeEnum PredefinedTypeValue = IfcCableFittingTypeEnum.NOTDEFINED;
    internal CableFittingType()
    : base() {
    }
    internal CableFittingType(CableFittingType p)
    : base(p) {
        PredefinedTypeValue = p.PredefinedTypeValue;
    }

    internal static void ReadFields(CableFittingType ee, List<string> arrFields, ref int ipos) {
        CableCarrierFittingTypeBase.ParseTypeBaseFields(ee, arrFields, ref ipos);
        // Removes every occurrence of the looked-up string and parses the rest as an enum name; a
        // field that is not a name makes Enum.Parse throw.
        ee.PredefinedTypeValue = (IfcCableFittingTypeEnum)Enum.Parse(typeof(IfcCableFittingTypeEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal static CableFittingType Parse(string strDef) {
        CableFittingType ee = new CableFittingType();
        int ipos = 0;
        ReadFields(ee, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
        return ee;
    }

    internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        // Writes the name under every schema, wrapped between two looked-up strings.
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
    }

    internal static string CableFittingTypeKeyWord = ResourceStrings.LookupString(13269);
}//CableFittingType

internal class CableFitting : PortedFlowElement
{
    public IfcCableFittingTypeEnum PredefinedType {
        get {
            return PredefinedTypeValue;
        }
        set {
            PredefinedTypeValue = value;
        }
    }
    internal IfcCableFittingTypeEnum PredefinedTypeValue = IfcCableFittingTypeEnum.NOTDEFINED;
    public override string KeyWord {
        get {
            // Any schema other than IFC2X3 gets the fitting keyword; IFC2X3 uses the base keyword.
            if (Model.Schema != Schema.IFC2X3) return CableFittingKeyWord;
            return base.KeyWord;
        }
    }
    internal CableFitting()
    : base() { }
    internal CableFitting(CableFitting e) : base(e) {
        PredefinedTypeValue = e.PredefinedTypeValue;
    }
    internal CableFitting(IfcProduct container , CableFittingType cft , IfcRepresentationItem rItem , IfcDistributionSystem distributionSystem , List<int> genData)
        : base (container , cft , rItem , distributionSystem , genData) {
    }

    internal static void ReadFields(CableFitting e, List<string> arrFields, ref int ipos) {
        IfcDistributionFlowElement.ReadFields(e, arrFields, ref ipos);
        // The field is consumed either way. ".NOTDEFINED." loses its first and last characters to
        // give NOTDEFINED, while any other value keeps the default. An empty field string throws
        // at [0].
        if (arrFields[ipos++][0] == '.')
            e.PredefinedTypeValue = (IfcCableFittingTypeEnum)Enum.Parse(typeof(IfcCableFittingTypeEnum), arrFields[ipos - 1].Substring(1, arrFields[ipos - 1].Length - 2));
    }

    internal static CableFitting Parse(string strDef) {
        CableFitting e = new CableFitting();
        int ipos = 0;
        ReadFields(e, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
        return e;
    }

    internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        return base.STPData() + ((Model.Schema == Schema.IFC2X3 ? "" : PredefinedTypeValue == IfcCableFittingTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080)));
    }

    internal static string CableFittingKeyWord = ResourceStrings.LookupString(13093);
}//CableFitting
