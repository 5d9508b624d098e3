/*
 * Reads and writes unitary equipment occurrences, whose kind is an optional last field after the
 * energy conversion device fields. ParseFieldsInto sets EquipmentKind only when that field starts
 * with a dot; otherwise it keeps NOTDEFINED. STPData has three cases: when mModel.ExportFlag is
 * zero it adds nothing, for NOTDEFINED it adds a fixed string, and otherwise it adds the delimited
 * name. So a record written with ExportFlag zero carries no kind, and reading it yields
 * NOTDEFINED.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Occurrence of unitary equipment; the predefined-type field is written only when mModel.ExportFlag is
/// nonzero.
/// </summary>
internal class IfcUnitaryEquipment : IfcEnergyConversionDevice
{
    internal static string UnitaryEquipmentKeyword = ResourceStrings.LookupString(30726);


    internal IfcUnitaryEquipmentTypeEnum EquipmentKind = IfcUnitaryEquipmentTypeEnum.NOTDEFINED;


    public override string KeyWord
    {
        get
        {
            // Keyword and trailing field are switched together by mModel.ExportFlag so the record stays
            // consistent in both modes.
            if (mModel.ExportFlag != 0)
            {
                return UnitaryEquipmentKeyword;
            }
            return base.KeyWord;
        }
    }


    internal IfcUnitaryEquipment()
    {
    }


    internal IfcUnitaryEquipment(IfcUnitaryEquipment source)
        : base(source)
    {
        EquipmentKind = source.EquipmentKind;
    }


    internal IfcUnitaryEquipment(IfcProduct product, IfcUnitaryEquipmentType type, IfcRepresentationItem representation, IfcDistributionSystem distributionSystem, List<int> references)
        : base(product, type, representation, distributionSystem, references)
    {
    }


    internal static void ParseFieldsInto(IfcUnitaryEquipment entity, List<string> fields, ref int index)
    {
        IfcEnergyConversionDevice.ReadEnergyDeviceFields(entity, fields, ref index);
        string text = fields[index++];
        // Only a field starting with '.' is taken as an enum literal. Trim removes the dots at
        // both ends before parsing.
        if (text[0] == '.')
        {
            entity.EquipmentKind = (IfcUnitaryEquipmentTypeEnum)Enum.Parse(typeof(IfcUnitaryEquipmentTypeEnum), text.Trim('.'));
        }
    }

    internal static IfcUnitaryEquipment Parse(string strDef)
    {
        IfcUnitaryEquipment entity = new IfcUnitaryEquipment();
        int index = 0;
        ParseFieldsInto(entity, UtilityIFC.Options.Split(strDef), ref index);
        return entity;
    }

    internal override string STPData()
    {
        // For example, with ExportFlag 1 and kind NOTDEFINED the fixed string is appended; with
        // ExportFlag 0 the output equals base.STPData().
        return base.STPData() + ((mModel.ExportFlag == 0) ? "" : ((!(EquipmentKind == IfcUnitaryEquipmentTypeEnum.NOTDEFINED)) ? (ResourceStrings.LookupString(5656) + EquipmentKind.ToString() + ResourceStrings.LookupString(8080)) : ResourceStrings.LookupString(6051)));
    }
}
