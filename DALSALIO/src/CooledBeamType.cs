/*
 * Represents a cooled beam type whose predefined-type enumeration follows the energy conversion
 * type fields in its STEP record. Parse splits the record and hands the tokens and a running index
 * to ParseCooledBeamTypeFields, which reads the base fields and then one enum token. STPData
 * writes the same fields in the same order and always uses the dotted form, including .NOTDEFINED.
 * for the default.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class CooledBeamType : EnergyConversionDeviceType
{
    // attributes
    internal IfcCooledBeamTypeEnum PredefinedType
    {
        get { return predefinedType; }
        set { predefinedType = value; }
    }

    internal IfcCooledBeamTypeEnum predefinedType = IfcCooledBeamTypeEnum.NOTDEFINED;

    internal CooledBeamType()
    {
    }

    internal CooledBeamType(CooledBeamType o) : base(o)
    {
        predefinedType = o.predefinedType;
    }

    internal CooledBeamType(STPModelData f, string name, IfcCooledBeamTypeEnum predefinedType, List<int> secondSetOfEntities) : base(f, name, secondSetOfEntities)
    {
        this.predefinedType = predefinedType;
    }

    public override string KeyWord
    {
        get { return CooledBeamTypeKeyWord; }
    }

    // methods
    internal static void ParseCooledBeamTypeFields(CooledBeamType o, List<string> strList, ref int p)
    {
        ReadEnergyTypeFields(o, strList, ref p);
        // Unlike the cooled beam occurrence parser, there is no $ check: the token must be a
        // dotted enum name or Enum.Parse throws.
        o.predefinedType = (IfcCooledBeamTypeEnum) Enum.Parse(typeof (IfcCooledBeamTypeEnum), strList[p++].Replace(".", ""));
    }

    internal static CooledBeamType Parse(string strDef)
    {
        CooledBeamType o = new CooledBeamType();
        int startIndex = 0;
        ParseCooledBeamTypeFields(o, UtilityIFC.Options.Split(strDef), ref startIndex);
        return o;
    }

    internal override string STPData()
    {
        return base.STPData() + ",." + predefinedType + ".";
    }

    // data
    internal static string CooledBeamTypeKeyWord = "IFCCOOLEDBEAMTYPE";
}
