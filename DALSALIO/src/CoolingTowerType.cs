/*
 * Represents a cooling tower type that stores one predefined-type enumeration after the energy
 * conversion type fields. Parse splits the record and ParseCoolingTowerTypeFields reads the base
 * fields through the shared index, then exactly one enum token. STPData writes the base fields and
 * then the enum between dots. The default is written as .NOTDEFINED., never $.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class CoolingTowerType : EnergyConversionDeviceType
{
    // attributes
    internal IfcCoolingTowerTypeEnum PredefinedType
    {
        get { return predefinedType; }
        set { predefinedType = value; }
    }

    internal IfcCoolingTowerTypeEnum predefinedType = IfcCoolingTowerTypeEnum.NOTDEFINED;

    internal CoolingTowerType()
    {
    }

    internal CoolingTowerType(CoolingTowerType o) : base(o)
    {
        predefinedType = o.predefinedType;
    }

    internal CoolingTowerType(STPModelData f, string name, IfcCoolingTowerTypeEnum predefinedType, List<int> secondSetOfEntities) : base(f, name, secondSetOfEntities)
    {
        this.predefinedType = predefinedType;
    }

    public override string KeyWord
    {
        get { return CoolingTowerTypeKeyWord; }
    }

    // methods
    internal static void ParseCoolingTowerTypeFields(CoolingTowerType o, List<string> strList, ref int p)
    {
        ReadEnergyTypeFields(o, strList, ref p);
        // This token is read unconditionally, so a $ here makes Enum.Parse throw.
        o.predefinedType = (IfcCoolingTowerTypeEnum) Enum.Parse(typeof (IfcCoolingTowerTypeEnum), strList[p++].Replace(".", ""));
    }

    internal static CoolingTowerType Parse(string strDef)
    {
        CoolingTowerType o = new CoolingTowerType();
        int startIndex = 0;
        ParseCoolingTowerTypeFields(o, UtilityIFC.Options.Split(strDef), ref startIndex);
        return o;
    }

    internal override string STPData()
    {
        return base.STPData() + ",." + predefinedType + ".";
    }

    // data
    internal static string CoolingTowerTypeKeyWord = "IFCCOOLINGTOWERTYPE";
}
