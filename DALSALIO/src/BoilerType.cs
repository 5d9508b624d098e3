/*
 * Represents a boiler type: the inherited energy conversion device type fields plus one predefined
 * type enumeration, which defaults to NOTDEFINED. Parse splits a definition string and hands the
 * fields to ParseFields. STPData writes them back in the same order, wrapping the enumeration in
 * Constants.ENUMERATION_START on both sides, the marker that ParseFields strips.
 */
using DALSALIO.IFC;
using System;
using System.Collections.Generic;

internal class BoilerType : EnergyConversionDeviceType
{
    public override string KeyWord
    {
        get { return boilerTypeKeyWord; }
    }

    internal IfcBoilerTypeEnum PredefinedType
    {
        get { return predefinedTypeValue; }
        set { predefinedTypeValue = value; }
    }

    internal IfcBoilerTypeEnum predefinedTypeValue = IfcBoilerTypeEnum.NOTDEFINED;

    internal BoilerType()
        : base()
    {
    }

    internal BoilerType(BoilerType s)
        : base(s)
    {
        predefinedTypeValue = s.predefinedTypeValue;
    }

    internal BoilerType(STPModelData m, String nm, IfcBoilerTypeEnum en, List<int> genData)
        : base(m, nm, genData)
    {
        predefinedTypeValue = en;
    }

    internal static void ParseFields(BoilerType s, List<String> arrFields, ref int ipos)
    {
        EnergyConversionDeviceType.ReadEnergyTypeFields(s, arrFields, ref ipos);

        // The base fields must be consumed first so that ipos lands on the enumeration; Enum.Parse
        // throws if the stripped text is not a member name.
        s.predefinedTypeValue = (IfcBoilerTypeEnum)Enum.Parse(typeof(IfcBoilerTypeEnum), arrFields[ipos++].Replace(Constants.ENUMERATION_START, ""));
    }

    internal static BoilerType Parse(String strDef)
    {
        BoilerType st = new BoilerType();

        int ipos = 0;

        ParseFields(st, UtilityIFC.Options.GetParams(strDef), ref ipos);

        return st;
    }

    internal override String STPData()
    {
        return base.STPData() + "," + Constants.ENUMERATION_START + predefinedTypeValue.ToString() + Constants.ENUMERATION_START;
    }

    internal static string boilerTypeKeyWord = "IFCBOILERTYPE";
}
