/*
 * A discrete accessory element whose only own attribute is a predefined type, present in schemas
 * other than IFC2x3. Parsing and output both skip that attribute for IFC2x3, so a record read or
 * written under that schema has one field fewer.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class DiscreteAccessory : IfcElementComponent
{
    public override string KeyWord
    {
        get
        {
            return DiscreteAccessoryKeyWord;
        }
    }

    /// <summary>
    /// The getter and setter both use the backing field PredefinedTypeValue.
    /// </summary>
    public IfcDiscreteAccessoryTypeEnum PredefinedType
    {
        get
        {
            return PredefinedTypeValue;
        }
        set
        {
            PredefinedTypeValue = value;
        }
    }

    internal IfcDiscreteAccessoryTypeEnum PredefinedTypeValue = IfcDiscreteAccessoryTypeEnum.NOTDEFINED;

    // ---------------------------------------------------------------------------------------------------

    internal DiscreteAccessory()
    {
    }

    internal DiscreteAccessory(DiscreteAccessory p) : base(p)
    {
        this.PredefinedTypeValue = p.PredefinedTypeValue;
    }

    /// <summary>
    /// Elements built this way keep the NOTDEFINED type until PredefinedType is set.
    /// </summary>
    internal DiscreteAccessory(IfcProduct container, IfcDiscreteAccessoryType type, IfcRepresentationItem rep, List<int> genData) : base(container, type, rep, genData)
    {
    }

    // ---------------------------------------------------------------------------------------------------
    // ---------------------------------------------------------------------------------------------------

    internal static DiscreteAccessory Parse(string strDef)
    {
        int ipos = 0;
        DiscreteAccessory ent = new DiscreteAccessory();
        ParseAttributes(ent, UtilityIFC.Options.STPFieldSplitter(strDef), ref ipos);
        return ent;
    }

    internal static void ParseAttributes(DiscreteAccessory p, List<string> arrFields, ref int ipos)
    {
        IfcElementComponent.parseFields(p, arrFields, ref ipos);
        // The schema check reads UtilityIFC.ModelData rather than the entity's own Model. For
        // IFC2x3 no field is consumed, and ipos stays where the base parser left it.
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        if (s.StartsWith("."))
            p.PredefinedTypeValue = (IfcDiscreteAccessoryTypeEnum)Enum.Parse(typeof(IfcDiscreteAccessoryTypeEnum), s.Replace(".", ""));
    }

    internal override string STPData()
    {
        // NOTDEFINED is written as ",$" and any other value as ",.NAME.", while IFC2x3 output adds
        // nothing.
        return base.STPData() +
            (Model.ExportFlag == Schema.IFC2x3 ? "" : (PredefinedTypeValue == IfcDiscreteAccessoryTypeEnum.NOTDEFINED ? ",$" : (",." + PredefinedTypeValue.ToString() + ".")));
    }

    internal static string DiscreteAccessoryKeyWord = ResourceStrings.LookupString(10509);
}
