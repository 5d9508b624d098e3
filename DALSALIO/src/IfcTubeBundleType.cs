/*
 * Reads and writes a tube bundle type whose predefined kind starts at NOTDEFINED and is exposed
 * through a plain property over PredefinedTypeValue. The kind is read as the field right after the
 * energy conversion type fields. STPData always writes it after the base output, wrapped in the
 * two delimiter strings, whatever mModel.ExportFlag is.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcTubeBundleType : EnergyConversionDeviceType
{
    internal static string IfcTubeBundleTypeKeyword = ResourceStrings.LookupString(31138);


    internal IfcTubeBundleTypeEnum PredefinedTypeValue = IfcTubeBundleTypeEnum.NOTDEFINED;


    public override string KeyWord
    {
        get
        {
            return IfcTubeBundleTypeKeyword;
        }
    }


    internal IfcTubeBundleTypeEnum PredefinedType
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

    internal IfcTubeBundleType()
    {
    }


    internal IfcTubeBundleType(IfcTubeBundleType source)
        : base(source)
    {
        PredefinedTypeValue = source.PredefinedTypeValue;
    }


    /// <summary>
    /// Leaves the kind at NOTDEFINED; set PredefinedType afterwards to change it.
    /// </summary>
    internal IfcTubeBundleType(STPModelData model, string name, List<int> references)
        : base(model, name, references)
    {
    }


    internal static void ParseFieldsInto(IfcTubeBundleType entity, List<string> fields, ref int index)
    {
        EnergyConversionDeviceType.ReadEnergyTypeFields(entity, fields, ref index);
        // Replace removes every occurrence of the delimiter string before Enum.Parse. Text that is
        // neither a member name nor a number throws.
        entity.PredefinedTypeValue = (IfcTubeBundleTypeEnum)Enum.Parse(typeof(IfcTubeBundleTypeEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal static IfcTubeBundleType Parse(string strDef)
    {
        IfcTubeBundleType entity = new IfcTubeBundleType();
        int index = 0;
        ParseFieldsInto(entity, UtilityIFC.Options.Split(strDef), ref index);
        return entity;
    }

    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
    }
}
