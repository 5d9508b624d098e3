/*
 * Reads and writes a unitary equipment type whose kind starts at NOTDEFINED. The kind is read from
 * the field after the energy conversion type fields, and STPData always writes it back after the
 * base output between the two delimiter strings.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcUnitaryEquipmentType : EnergyConversionDeviceType
{
    internal static string UnitaryEquipmentTypeKeyword = ResourceStrings.LookupString(30778);


    internal IfcUnitaryEquipmentTypeEnum EquipmentTypeKind = IfcUnitaryEquipmentTypeEnum.NOTDEFINED;


    public override string KeyWord
    {
        get
        {
            return UnitaryEquipmentTypeKeyword;
        }
    }


    internal IfcUnitaryEquipmentType()
    {
    }


    internal IfcUnitaryEquipmentType(IfcUnitaryEquipmentType source)
        : base(source)
    {
        EquipmentTypeKind = source.EquipmentTypeKind;
    }


    internal static void ParseFieldsInto(IfcUnitaryEquipmentType entity, List<string> fields, ref int index)
    {
        EnergyConversionDeviceType.ReadEnergyTypeFields(entity, fields, ref index);
        // Every occurrence of the delimiter string is removed before Enum.Parse, which throws on
        // text that is not a member name or a number.
        entity.EquipmentTypeKind = (IfcUnitaryEquipmentTypeEnum)Enum.Parse(typeof(IfcUnitaryEquipmentTypeEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal static IfcUnitaryEquipmentType Parse(string strDef)
    {
        IfcUnitaryEquipmentType entity = new IfcUnitaryEquipmentType();
        int index = 0;
        ParseFieldsInto(entity, UtilityIFC.Options.Split(strDef), ref index);
        return entity;
    }

    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5656) + EquipmentTypeKind.ToString() + ResourceStrings.LookupString(8080);
    }
}
