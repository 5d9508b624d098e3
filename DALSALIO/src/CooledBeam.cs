/*
 * Represents a cooled beam occurrence whose extra field is an optional predefined-type
 * enumeration, stored after the energy conversion device fields. The model's export flag drives
 * both the keyword and the trailing field. Under RhinoAssembly the base keyword is used and no
 * enum is written. Otherwise the record ends with $ for NOTDEFINED or with the dotted enum name.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class CooledBeam : IfcEnergyConversionDevice
{
    internal IfcCooledBeamTypeEnum predefinedType = IfcCooledBeamTypeEnum.NOTDEFINED;

    internal CooledBeam()
    {
    }

    internal CooledBeam(CooledBeam o) : base(o)
    {
        predefinedType = o.predefinedType;
    }

    internal CooledBeam(IfcProduct f, CooledBeamType ifcCooledBeamType, IfcRepresentationItem representation, IfcDistributionSystem distributionSystem,
        List<int> secondSetOfEntities) : base(f, ifcCooledBeamType, representation, distributionSystem, secondSetOfEntities)
    {
    }

    public override string KeyWord
    {
        get
        {
            if (mModel.ExportFlag != STPWriteOptions.RhinoAssembly)
                return CooledBeamKeyWord;
            return base.KeyWord;
        }
    }

    // methods
    internal static void ParseCooledBeamFields(CooledBeam q, List<string> strList, ref int p)
    {
        ReadEnergyDeviceFields(q, strList, ref p);
        string str = strList[p++];
        // Only a dot-prefixed token is parsed; a $ token leaves the default NOTDEFINED. The index
        // has already moved past the token either way.
        if (str[0] == '.')
            q.predefinedType = (IfcCooledBeamTypeEnum) Enum.Parse(typeof (IfcCooledBeamTypeEnum), str.Replace(".", ""));
    }

    internal static CooledBeam Parse(string strDef)
    {
        CooledBeam cooledBeam = new CooledBeam();
        int startIndex = 0;
        ParseCooledBeamFields(cooledBeam, UtilityIFC.Options.Split(strDef), ref startIndex);
        return cooledBeam;
    }

    internal override string STPData()
    {
        // NOTDEFINED is written as ,$ rather than ,.NOTDEFINED., and the dot check in
        // ParseCooledBeamFields turns that $ back into the default.
        return base.STPData() + (mModel.ExportFlag == STPWriteOptions.RhinoAssembly ? "" : (predefinedType == IfcCooledBeamTypeEnum.NOTDEFINED ? ",$" : ",." + predefinedType + "."));
    }

    // data
    internal static string CooledBeamKeyWord = "IFCCOOLEDBEAM";
}
