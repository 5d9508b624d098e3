/*
 * Represents an air terminal box element that is read from a split record and written back as
 * record text. Parse splits the definition, then ReadAirTerminalBoxFields lets the inherited
 * reader consume the leading tokens through the shared index and takes one more token for the
 * predefined type. STPData appends that type after the base output. KeyWord and STPData both check
 * mModel.ExportFlag, so the element's name and its field count change together.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

using Rhino.Geometry;

/// <summary>
/// Air terminal box; its keyword and its extra type field both depend on mModel.ExportFlag.
/// </summary>
internal class AirTerminalBox : FlowElementSubType
{
    public override string KeyWord
    {
        get
        {
            if ((int)mModel.ExportFlag != 0)
                return AirTerminalBoxKeyWord;
            return base.KeyWord;
        }
    }
    /// <summary>
    /// Stays NOTDEFINED unless a parsed token or the copy constructor sets it, because the element
    /// constructor does not set it.
    /// </summary>
    internal IfcAirTerminalBoxTypeEnum PredefinedTypeValue = IfcAirTerminalBoxTypeEnum.NOTDEFINED;

    internal AirTerminalBox(AirTerminalBox a) : base(a)
    {
        PredefinedTypeValue = a.PredefinedTypeValue;
    }
    internal AirTerminalBox() { }

    internal AirTerminalBox(IfcProduct a, AirTerminalBoxType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }

    internal static void ReadAirTerminalBoxFields(AirTerminalBox a, List<string> b, ref int c)
    {
        do { IfcDistributionFlowElement.ReadFields(a, b, ref c); } while (false);
        string d = b[c++];
        // Only a token that starts with '.' is parsed as an enum value, and Substring drops its
        // first and last characters, so '.ABC.' is parsed as 'ABC'. Any other token is still
        // consumed by c++ but leaves the default.
        if (d[0] == '.')
        {
            do
                a.PredefinedTypeValue = (IfcAirTerminalBoxTypeEnum)System.Enum.Parse(typeof(IfcAirTerminalBoxTypeEnum), d.Substring(1, d.Length - 2));
            while (false);
        }
    }

    internal static AirTerminalBox Parse(string strDef)
    {
        AirTerminalBox airTerminalBox = new AirTerminalBox();
        int ipos = 0;
        do
        {
            ReadAirTerminalBoxFields(airTerminalBox, UtilityIFC.Helper.Split(strDef), ref ipos);
        }
        while (false);
        return airTerminalBox;
    }
    /// <summary>
    /// Must mirror the reader: the type field is written only when mModel.ExportFlag is nonzero, and
    /// NOTDEFINED has its own text.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ((int)mModel.ExportFlag == 0 ? "" : PredefinedTypeValue == IfcAirTerminalBoxTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + PredefinedTypeValue + ResourceStrings.LookupString(8080));
    }

    internal static string AirTerminalBoxKeyWord = ResourceStrings.LookupString(2854);
}
