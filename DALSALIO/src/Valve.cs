using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.Collections;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.UI;
using DALSALIO.IFC;

/// <summary>
/// IfcValve is an occurrence of an IfcDistributionFlowElement designed to regulate the flow of liquids or gases by restricting a flow path through mechanical means. An individual valve may have one or multiple ports.Valves can generally be opened and closed to regulate the flow.Valves can act to either permit or restrict flow in a specific direction. Any further refinement of valve types can be provided by means of property sets.Interpretation of flow direction controlling valves are defined by IfcFlowDirectionEnum.Flow may also be reversed by swapping incoming and outgoing connections.
/// HISTORY: Initial definition in IFC Release 1.0.
/// IFC2x Edition 3 CHANGE  The IfcValveType has a PredefinedType attribute added.
/// IFC4 CHANGE The IfcValve has been changed to inherit from IfcDistributionFlowElement instead of IfcFlowController.
/// IFC4 CHANGE Addition of the optional NOTDEFINED value.
/// </summary>
internal class Valve : FlowElementSubType
{
    /// <summary>
    /// In the 2x3 schema the base class keyword is written; any other schema writes IFCVALVE.
    /// </summary>
    public override string KeyWord => mModel.ExportFlag != Schema.ifc2x3 ? KeyWordText : base.KeyWord;

    /// <summary>
    /// The enumeration type of the valve assembly defined as PSET_Common within an IfcSpecifiedPropertySet as applicable for the type of valve defined.
    /// </summary>
    public IfcValveTypeEnum PredefinedType
    {
        get { return predefinedTypeValue; }
        set { predefinedTypeValue = value; }
    }
    internal IfcValveTypeEnum predefinedTypeValue = IfcValveTypeEnum.NOTDEFINED;
    internal static readonly string KeyWordText = "IFCVALVE";

    internal Valve() { }
    internal Valve(Valve i) : base(i) { this.predefinedTypeValue = i.predefinedTypeValue; }
    internal Valve(IfcProduct container, ValveType type, IfcRepresentationItem optRep, IfcDistributionSystem dsOpt, List<int> genData) : base(container, type, optRep, dsOpt, genData)
    {
    }

    /// <summary>
    /// Reads the inherited flow element fields first, then the predefined type. A field not
    /// starting with '.' (for example "$") leaves NOTDEFINED in place. An unknown name makes
    /// Enum.Parse throw.
    /// </summary>
    internal static void ReadAttributes(Valve ms, List<string> arrFields, ref int ipos)
    {
        IfcDistributionFlowElement.ReadFields(ms, arrFields, ref ipos);
        string s = arrFields[ipos++];
        // Trimming '.' takes ".GLOBE." to "GLOBE"; a value still wrapped in quotes after trimming
        // would not parse.
        if (s[0] == '.') ms.predefinedTypeValue = (IfcValveTypeEnum)Enum.Parse(typeof(IfcValveTypeEnum), s.Trim('.'));
    }

    internal static Valve Parse(string strDef)
    {
        Valve ms = new Valve();
        int ipos = 0;
        ReadAttributes(ms, UtilityIFC.Options.Split(strDef), ref ipos);
        return ms;
    }

    /// <summary>
    /// The 2x3 schema has no predefined type attribute, so nothing is appended. Otherwise
    /// NOTDEFINED is written as "$" and any other value as ".NAME.", after a comma.
    /// </summary>
    internal override string STPData()
    {
        string vat = (Schema.ifc2x3 == mModel.ExportFlag ? "" :
            predefinedTypeValue == IfcValveTypeEnum.NOTDEFINED ? ",$" : ",." + predefinedTypeValue.ToString() + ".");
        return base.STPData() + vat;
    }

};


/// <summary>
/// IfcValveType defines commonly shared information for occurrences of valves.
/// </summary>
internal class ValveType : DistributionFlowElementType
{
    public override string KeyWord => KeyWordText8;

    /// <summary>
    /// The enumeration type of the valve assembly defined as PSET_Common within an IfcSpecifiedPropertySet as applicable for the type of valve defined.
    /// </summary>
    internal IfcValveTypeEnum PredefinedType
    {
        get { return predefinedTypeValue; }
        set { predefinedTypeValue = value; }

    }
    internal IfcValveTypeEnum predefinedTypeValue = IfcValveTypeEnum.NOTDEFINED;
    internal static readonly string KeyWordText8 = "IFCVALVETYPE";

    internal ValveType() { }
    internal ValveType(ValveType a) : base(a) { predefinedTypeValue = a.predefinedTypeValue; }
    internal ValveType(STPModelData m, string name, IfcValveTypeEnum t, List<int> genData) : base(m, name, genData) { predefinedTypeValue = t; }

    /// <summary>
    /// Unlike Valve, the type's predefined field is always read and parsed, so an unset "$" field
    /// makes Enum.Parse throw.
    /// </summary>
    internal static void ReadAttributes(ValveType ms, List<string> arrFields, ref int ipos)
    {
        DistributionFlowElementType.ReadTypeFields(ms, arrFields, ref ipos);
        // The surrounding dots are removed before Enum.Parse.
        ms.predefinedTypeValue = (IfcValveTypeEnum)Enum.Parse(typeof(IfcValveTypeEnum), arrFields[ipos++].Replace(".", ""));
    }

    internal static ValveType Parse(string strDef)
    {
        ValveType ms = new ValveType();
        int ipos = 0;
        ReadAttributes(ms, UtilityIFC.Options.Split(strDef), ref ipos);
        return ms;
    }

    /// <summary>
    /// The type always writes its predefined value, NOTDEFINED included, whatever the schema.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ",." + predefinedTypeValue.ToString() + ".";
    }

};

/// <summary>
/// Links two groups of port ids; both lists are written out in order, first group then second.
/// </summary>
internal class PortConnection : STPEntity
{
    public override string KeyWord => KeyWordText;

    internal List<int> FirstPortIds = new List<int>();
    internal List<int> SecondPortIds = new List<int>();
    internal static readonly string KeyWordText = ResourceStrings.LookupString(30867);

    internal PortConnection() { }
    /// <summary>
    /// Copies the id lists so the new connection and the source never share a list.
    /// </summary>
    internal PortConnection(PortConnection a)
    {
        FirstPortIds = new List<int>(a.FirstPortIds.ToArray());
        SecondPortIds = new List<int>(a.SecondPortIds.ToArray());
    }

    internal static PortConnection Parse(string strDef)
    {
        PortConnection ms = new PortConnection();
        int ipos = 0;
        ReadAttributes(ms, UtilityIFC.Options.Split(strDef), ref ipos);
        return ms;
    }

    /// <summary>
    /// Fields are read by position: the first is the first port group, the second is the second
    /// group.
    /// </summary>
    internal static void ReadAttributes(PortConnection ms, List<string> arrFields, ref int ipos)
    {
        ms.FirstPortIds = UtilityIFC.Options.ParseRefs(arrFields[ipos++]);
        ms.SecondPortIds = UtilityIFC.Options.ParseRefs(arrFields[ipos++]);
    }

    /// <summary>
    /// Each group must hold at least one id, because element [0] is written before the loop; an
    /// empty list throws. Ids after the first are joined by the same separator string.
    /// </summary>
    internal override string STPData()
    {
        string str = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatRefValue(FirstPortIds[0]);
        for (int i = 1; i < FirstPortIds.Count; i++)
            str = str + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(FirstPortIds[i]);
        str = str + ResourceStrings.LookupString(1290) + UtilityIFC.Options.FormatRefValue(SecondPortIds[0]);
        for (int i = 1; i < SecondPortIds.Count; i++)
            str = str + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(SecondPortIds[i]);
        return str;
    }
};

internal class VibrationIsolator : IfcElementComponent
{
    public override string KeyWord => KeyWordText;

    /// <summary>
    /// An enumerated type identifying the predefined type given to the vibration isolator. if CUSTOMIZED is specified, then the ObjectType attribute needs to be provided.
    /// </summary>
    public IfcVibrationIsolatorTypeEnum PredefinedType
    {
        get { return predefinedTypeValue; }
        set { predefinedTypeValue = value; }
    }
    internal IfcVibrationIsolatorTypeEnum predefinedTypeValue = IfcVibrationIsolatorTypeEnum.NOTDEFINED;
    internal static readonly string KeyWordText = "IFCVIBRATIONISOLATOR";

    internal VibrationIsolator() { }
    internal VibrationIsolator(VibrationIsolator i) : base(i) { predefinedTypeValue = i.predefinedTypeValue; }
    internal VibrationIsolator(IfcProduct container, VibrationIsolatorType type, IfcRepresentationItem optRep, List<int> genData) : base(container, type, optRep, genData)
    {
    }

    /// <summary>
    /// Builds a DiscreteAccessory from the text using only the shared component fields, so no
    /// predefined type is read here.
    /// </summary>
    internal static DiscreteAccessory Parse(string strDef)
    {
        int ipos = 0;
        DiscreteAccessory ms = new DiscreteAccessory();
        IfcElementComponent.parseFields(ms, UtilityIFC.Options.Split(strDef), ref ipos);
        return ms;
    }

    /// <summary>
    /// The predefined type field exists only outside the 2x3 schema; the schema is taken from the
    /// global model data, not from this entity.
    /// </summary>
    internal static void ReadAttributes(VibrationIsolator ms, List<string> arrFields, ref int ipos)
    {
        IfcElementComponent.parseFields(ms, arrFields, ref ipos);
        if (Schema.ifc2x3 != UtilityIFC.ModelData.ExportFlag)
        {
            string s = arrFields[ipos++];
            // Only a value starting with a dot is parsed; "$" leaves NOTDEFINED.
            if (s.StartsWith(".") == true) ms.predefinedTypeValue = (IfcVibrationIsolatorTypeEnum)Enum.Parse(typeof(IfcVibrationIsolatorTypeEnum), s.Replace(".", ""));
        }

    }

    /// <summary>
    /// Nothing is appended for 2x3, "$" for NOTDEFINED, otherwise the name wrapped in dots.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() +
            (Schema.ifc2x3 == mModel.ExportFlag ? "" :
            predefinedTypeValue == IfcVibrationIsolatorTypeEnum.NOTDEFINED ? ",$"
            : ",." + predefinedTypeValue + ".");
    }
};

/// <summary>
/// IfcVibrationIsolatorType defines a component element type that is necessary to assemble a product type in a certain configuration with components for the purpose dispersion of vibration.
/// HISTORY: IFC version 2x
/// </summary>
internal class VibrationIsolatorType : IfcElementComponentType
{
    public override string KeyWord => KeyWordText;

    /// <summary>
    /// An enumerated type identifying the predefined type given to the vibration isolator type. if CUSTOMIZED is specified, then the ObjectType attribute of IfcTypeObject needs to be provided.
    /// IFC4 ADD2 TC1 requires that this always has a value explicitly given.
    /// </summary>
    public IfcVibrationIsolatorTypeEnum PredefinedType
    {
        get { return predefinedTypeValue; }
        set { predefinedTypeValue = value; }
    }
    internal IfcVibrationIsolatorTypeEnum predefinedTypeValue = IfcVibrationIsolatorTypeEnum.NOTDEFINED;
    internal static readonly string KeyWordText = "IFCVIBRATIONISOLATORTYPE";

    internal VibrationIsolatorType() { }
    internal VibrationIsolatorType(VibrationIsolatorType i) : base(i) { predefinedTypeValue = i.predefinedTypeValue; }

    /// <summary>
    /// Always reads the predefined type after the shared type fields; a "$" field makes Enum.Parse
    /// throw.
    /// </summary>
    internal static void ReadAttributes(VibrationIsolatorType ms, List<string> arrFields, ref int ipos)
    {
        IfcElementComponentType.parseFields(ms, arrFields, ref ipos);
        ms.predefinedTypeValue = (IfcVibrationIsolatorTypeEnum)Enum.Parse(typeof(IfcVibrationIsolatorTypeEnum), arrFields[ipos++].Replace(".", ""));
    }

    internal static VibrationIsolatorType Parse(string strDef)
    {
        VibrationIsolatorType ms = new VibrationIsolatorType();
        int ipos = 0;
        ReadAttributes(ms, UtilityIFC.Options.Split(strDef), ref ipos);
        return ms;
    }

    internal override string STPData()
    {
        return base.STPData() + ",." + predefinedTypeValue + ".";
    }
};

/// <summary>
/// Written and read under the IFCVIRTUALELEMENT keyword; it adds no attributes of its own to
/// IfcElement.
/// </summary>
internal class GenericElement2 : IfcElement
{
    public override string KeyWord => KeyWordText;

    internal GenericElement2() { }
    internal GenericElement2(GenericElement2 i) : base(i) { }

    internal static IfcProduct Parse(string strDef)
    {
        GenericElement2 ms = new GenericElement2();
        int ipos = 0;
        ReadAttributes(ms, UtilityIFC.Options.Split(strDef), ref ipos);
        return ms;
    }

    internal static void ReadAttributes(GenericElement2 ms, List<string> arrFields, ref int ipos)
    {
        IfcElement.parseFields(ms, arrFields, ref ipos);
    }

    internal static readonly string KeyWordText = "IFCVIRTUALELEMENT";
};


internal class IfcVoidingFeature : IfcFeatureElementSubtraction
{
    public override string KeyWord => KeyWordText;

    /// <summary>
    /// This holds the Predefined Type of the element
    /// </summary>
    internal IfcVoidingFeatureTypeEnum voidingFeatureTypeValue = IfcVoidingFeatureTypeEnum.NOTDEFINED;
    internal static readonly string KeyWordText = "IFCVOIDINGFEATURE";
    internal IfcVoidingFeature() { }
    internal IfcVoidingFeature(IfcVoidingFeature i) : base(i) { voidingFeatureTypeValue = i.voidingFeatureTypeValue; }
    internal IfcVoidingFeature(IfcRepresentationItem rep, IfcVoidingFeatureTypeEnum t, List<int> genData) : base(rep, genData)
    {
        voidingFeatureTypeValue = t;
    }
    internal IfcVoidingFeature(IfcProduct container, IfcRepresentationItem optRep, IfcVoidingFeatureTypeEnum t, List<int> genData) : base(container, optRep, genData)
    {
        voidingFeatureTypeValue = t;
    }

    internal static IfcVoidingFeature Parse(string strDef)
    {
        IfcVoidingFeature ms = new IfcVoidingFeature();
        int ipos = 0;
        ReadAttributes(ms, UtilityIFC.Options.Split(strDef), ref ipos);
        return ms;
    }
    /// <summary>
    /// The voiding feature type field exists only outside 2x3 and, when present, must hold a valid
    /// enum name.
    /// </summary>
    internal static void ReadAttributes(IfcVoidingFeature ms, List<string> arrFields, ref int ipos)
    {
        IfcFeatureElementSubtraction.parseFields(ms, arrFields, ref ipos);
        if (Schema.ifc2x3 != UtilityIFC.ModelData.ExportFlag) ms.voidingFeatureTypeValue = (IfcVoidingFeatureTypeEnum)Enum.Parse(typeof(IfcVoidingFeatureTypeEnum), arrFields[ipos++].Replace(".", ""));
    }
    /// <summary>
    /// Writes the type even when it is NOTDEFINED, never as "$".
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + (Schema.ifc2x3 == mModel.ExportFlag ? "" : ",." + voidingFeatureTypeValue + ".");
    }
    /// <summary>
    /// Voiding features add no objects to the document; an empty list is returned.
    /// </summary>
    internal override List<Guid> BakeIntoDocument(double scale, Layer parentLayer, bool colorByLayer, ref int nProgress)
    {
        return new List<Guid>();
    }
};
