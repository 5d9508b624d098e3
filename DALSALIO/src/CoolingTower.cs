/*
 * Represents a cooling tower occurrence that adds an optional predefined-type enumeration after
 * the energy conversion device fields. Parse splits the record and ParseCoolingTowerFields reads
 * the base fields, then one more token. The keyword and the trailing field both depend on the
 * model's export flag: RhinoAssembly output uses the base keyword and omits the enum. Other output
 * writes $ for NOTDEFINED or the dotted name.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class CoolingTower : IfcEnergyConversionDevice
{
    internal IfcCoolingTowerTypeEnum predefinedType = IfcCoolingTowerTypeEnum.NOTDEFINED;

    internal CoolingTower()
    {
    }

    internal CoolingTower(CoolingTower o) : base(o)
    {
        predefinedType = o.predefinedType;
    }

    internal CoolingTower(IfcProduct f, CoolingTowerType ifcCoolingTowerType, IfcRepresentationItem representation, IfcDistributionSystem distributionSystem,
        List<int> secondSetOfEntities) : base(f, ifcCoolingTowerType, representation, distributionSystem, secondSetOfEntities)
    {
    }

    public override string KeyWord
    {
        get
        {
            if (mModel.ExportFlag != STPWriteOptions.RhinoAssembly)
                return CoolingTowerKeyWord;
            return base.KeyWord;
        }
    }

    // methods
    internal static void ParseCoolingTowerFields(CoolingTower q, List<string> strList, ref int p)
    {
        ReadEnergyDeviceFields(q, strList, ref p);
        string str = strList[p++];
        // A $ token fails this dot test and keeps NOTDEFINED, which matches how STPData writes the
        // default.
        if (str[0] == '.')
            q.predefinedType = (IfcCoolingTowerTypeEnum) Enum.Parse(typeof (IfcCoolingTowerTypeEnum), str.Replace(".", ""));
    }

    internal static CoolingTower Parse(string strDef)
    {
        CoolingTower coolingTower = new CoolingTower();
        int startIndex = 0;
        ParseCoolingTowerFields(coolingTower, UtilityIFC.Options.Split(strDef), ref startIndex);
        return coolingTower;
    }

    internal override string STPData()
    {
        // With RhinoAssembly nothing is appended, so the record has one field fewer than the
        // IFCCOOLINGTOWER form.
        return base.STPData() + (mModel.ExportFlag == STPWriteOptions.RhinoAssembly ? "" : (predefinedType == IfcCoolingTowerTypeEnum.NOTDEFINED ? ",$" : ",." + predefinedType + "."));
    }

    // data
    internal static string CoolingTowerKeyWord = "IFCCOOLINGTOWER";
}
