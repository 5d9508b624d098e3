/*
 * Type object for air-to-air heat recovery that adds a predefined type to the energy conversion
 * device type fields. Reading goes from Parse to ReadRecoveryTypeFields, then
 * ReadEnergyTypeFields, then the shared flow element type reader, all advancing one index into the
 * split token list. After that, one token is parsed as the enum. On every call STPData appends
 * that enum between the LookupString(5656) and LookupString(8080) texts.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class AirToAirHeatRecoveryType : EnergyConversionDeviceType
{
    public override string KeyWord
    {
        get { return AirToAirRecoveryTypeKeyWord; }
    }
    internal IfcAirToAirHeatRecoveryTypeEnum PredefinedTypeValue = IfcAirToAirHeatRecoveryTypeEnum.NOTDEFINED;

    internal IfcAirToAirHeatRecoveryTypeEnum PredefinedType
    {
        get { return PredefinedTypeValue; }
        set { PredefinedTypeValue = value; }
    }
    internal AirToAirHeatRecoveryType(AirToAirHeatRecoveryType a) : base(a)
    {
        PredefinedTypeValue = a.PredefinedTypeValue;
    }
    internal AirToAirHeatRecoveryType() { }
    internal AirToAirHeatRecoveryType(STPModelData a, string b, IfcAirToAirHeatRecoveryTypeEnum c, List<int> d) : base(a, b, d)
    {
        PredefinedTypeValue = c;
    }

    internal static void ReadRecoveryTypeFields(AirToAirHeatRecoveryType a, List<string> b, ref int c)
    {
        do { EnergyConversionDeviceType.ReadEnergyTypeFields(a, b, ref c); } while (false);
        // The next token must name an enum member once the LookupString(8080) text is removed.
        // Otherwise Enum.Parse throws and Parse fails.
        a.PredefinedTypeValue = (IfcAirToAirHeatRecoveryTypeEnum)System.Enum.Parse(typeof(IfcAirToAirHeatRecoveryTypeEnum), b[c++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal static AirToAirHeatRecoveryType Parse(string strDef)
    {
        AirToAirHeatRecoveryType recoveryType = new AirToAirHeatRecoveryType();
        int ipos = 0;
        do
        {
            ReadRecoveryTypeFields(recoveryType, UtilityIFC.Helper.Split(strDef), ref ipos);
        }
        while (false);
        return recoveryType;
    }

    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue + ResourceStrings.LookupString(8080);
    }

    internal static string AirToAirRecoveryTypeKeyWord = ResourceStrings.LookupString(2997);
}
