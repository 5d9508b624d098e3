using System.Collections.Generic;
using DALSALIO.IFC;

using Rhino.Geometry;

namespace DALSALIO.IFC
{
/// <summary>
/// Air terminal with a predefined type; when mModel.ExportFlag is zero it is written and named as a plain
/// flow terminal.
/// </summary>
internal class IfcAirTerminal : IfcFlowTerminal
{
    public override string KeyWord
    {
        get
        {
            if ((int)mModel.ExportFlag != 0)
                return AirTerminalKeyWord;
            return base.KeyWord;
        }
    }

    public IfcAirTerminalTypeEnum PredefinedType
    {
        get { return PredefinedTypeValue; }
        set { PredefinedTypeValue = value; }
    }
    internal IfcAirTerminalTypeEnum PredefinedTypeValue = IfcAirTerminalTypeEnum.NOTDEFINED;

    internal IfcAirTerminal(IfcAirTerminal a) : base(a) { PredefinedTypeValue = a.PredefinedTypeValue; }
    internal IfcAirTerminal() { }

    internal IfcAirTerminal(IfcProduct a, IfcAirTerminalType b,
        IfcRepresentationItem d, List<int> e) : base(a, b, null, d, e) { }

    /// <summary>
    /// The inherited fields come first, then one field for the predefined type. Only a value
    /// starting with '.' is parsed, with the first and last characters dropped; any other value
    /// leaves NOTDEFINED. The field is always consumed, so the cursor moves on either way.
    /// </summary>
    internal static void ReadAirTerminalFields(IfcAirTerminal a, List<string> b, ref int c)
    {
        do { IfcFlowTerminal.ReadTerminalFields(a, b, ref c); } while (false);
        string e = b[c++];
        if (e[0] == '.')
            a.PredefinedTypeValue = (IfcAirTerminalTypeEnum)System.Enum.Parse(typeof(IfcAirTerminalTypeEnum), e.Substring(1, e.Length - 2));
    }

    internal static IfcAirTerminal Parse(string strDef)
    {
        IfcAirTerminal airTerminal = new IfcAirTerminal();
        int ipos = 0;
        do
        {
            ReadAirTerminalFields(airTerminal, UtilityIFC.Helper.Split(strDef), ref ipos);
        }
        while (false);
        return airTerminal;
    }

    /// <summary>
    /// Appends the predefined type only when mModel.ExportFlag is nonzero; NOTDEFINED writes its own fixed
    /// text rather than the enum name.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ((int)mModel.ExportFlag == 0 ? "" : PredefinedType == IfcAirTerminalTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + PredefinedType + ResourceStrings.LookupString(8080));
    }

    internal static string AirTerminalKeyWord = ResourceStrings.LookupString(2823);
}
}
