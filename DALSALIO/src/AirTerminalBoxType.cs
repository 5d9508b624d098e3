/*
 * Type object for air terminal boxes that carries a predefined type and writes it after the
 * inherited type fields. Parse splits a definition and runs ReadAirTerminalBoxTypeFields. That
 * method first lets the base readers advance the shared index, then reads exactly one token for
 * the enum. STPData writes the same field in the same position and does not check ExportFlag.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

internal class AirTerminalBoxType : DistributionFlowElementType
{
    public override string KeyWord
    {
        get { return AirTerminalBoxTypeKeyWord; }
    }

    internal IfcAirTerminalBoxTypeEnum PredefinedType
    {
        get { return PredefinedTypeValue; }
        set { PredefinedTypeValue = value; }
    }

    internal IfcAirTerminalBoxTypeEnum PredefinedTypeValue = IfcAirTerminalBoxTypeEnum.NOTDEFINED;

    internal AirTerminalBoxType(AirTerminalBoxType a) : base(a) { PredefinedTypeValue = a.PredefinedTypeValue; }
    internal AirTerminalBoxType() { }
    /// <summary>
    /// Unlike the element classes, this constructor stores the given predefined type directly.
    /// </summary>
    internal AirTerminalBoxType(STPModelData a, string b, IfcAirTerminalBoxTypeEnum c, List<int> d) : base(a, b, d) { PredefinedTypeValue = c; }

    internal static void ReadAirTerminalBoxTypeFields(AirTerminalBoxType a, List<string> b, ref int c)
    {
        do
            DistributionFlowElementType.ReadTypeFields(a, b, ref c);
        while (false);
        // Every occurrence of the LookupString(8080) text is removed from the token before
        // Enum.Parse. A token that names no enum member makes Enum.Parse throw.
        a.PredefinedTypeValue = (IfcAirTerminalBoxTypeEnum)System.Enum.Parse(typeof(IfcAirTerminalBoxTypeEnum), b[c++].Replace(ResourceStrings.LookupString(8080), ""));
    }
    internal static AirTerminalBoxType Parse(string strDef)
    {
        AirTerminalBoxType airTerminalBoxType = new AirTerminalBoxType();
        int ipos = 0;
        do
        {
            ReadAirTerminalBoxTypeFields(airTerminalBoxType, UtilityIFC.Helper.Split(strDef), ref ipos);
        }
        while (false);
        return airTerminalBoxType;
    }
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue + ResourceStrings.LookupString(8080);
    }

    internal static string AirTerminalBoxTypeKeyWord = ResourceStrings.LookupString(3032);
}
