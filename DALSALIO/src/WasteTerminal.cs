using System;
using System.Collections.Generic;
using DALSALIO.IFC;
/// <summary>
/// Implementation of IfcWasteTerminal entity.
/// <para>The IfcWasteTerminal defines an endpoint of a waste (sullage and foul) flow system (sanitation system).</para>
/// </summary>
class IfcWasteTerminal : IfcFlowTerminal
{
    /// <summary>
    /// NOTDEFINED is written as a separate token, not as the enum name.
    /// </summary>
    internal IfcWasteTerminalTypeEnum PredefinedTypeValue = IfcWasteTerminalTypeEnum.NOTDEFINED;
    /// <summary>
    /// Keyword for adding to IFC STEP data.
    /// </summary>
    public override string KeyWord
    {
        // With the IFC2x3 schema the inherited flow terminal keyword is used, and the predefined
        // type is left out of the output.
        get
        {
            if (ModelContext.ExportFlag != Schema.IFC2x3)
                return WasteTerminalKeyWord;
            return base.KeyWord;
        }
    }
    /// <summary>
    /// IfcWasteTerminalTypeEnum Identifies the pre defined types of a waste terminal element from which the type required may be set.
    /// </summary>
    public IfcWasteTerminalTypeEnum PredefinedType
    {
        get { return PredefinedTypeValue; }
        set { PredefinedTypeValue = value; }
    }
    internal IfcWasteTerminal() : base() { }

    internal IfcWasteTerminal(IfcWasteTerminal a)
        : base(a)
    {
        this.PredefinedTypeValue = a.PredefinedTypeValue;
    }
    internal IfcWasteTerminal(IfcProduct a, WasteTerminalType b, IfcRepresentationItem c,
        List<int> d)
        : base(a, (IfcFlowTerminalType)b, null, c, d) { }
    /// <summary>
    /// Only a field starting with '.' is taken as an enum. Any other value, such as an unset
    /// marker, returns and keeps NOTDEFINED. The first and last characters are stripped, so ".X."
    /// becomes "X". An unknown name throws.
    /// </summary>
    internal static void ReadFields(IfcWasteTerminal a, List<string> b, ref int c)
    {
        IfcFlowTerminal.ReadTerminalFields(a, b, ref c);
        string d; if ((d = b[c++])[0] != '.') return;
        a.PredefinedTypeValue = (IfcWasteTerminalTypeEnum)System.Enum.Parse(typeof(IfcWasteTerminalTypeEnum), d.Substring(1, d.Length - 2));
    }
    internal static IfcWasteTerminal Parse(string strDef)
    {
        int i;
        IfcWasteTerminal rv = new IfcWasteTerminal();

        for (i = 0; i < 1; i++)
            ReadFields(rv, UtilityIFC.Options.Split(strDef), ref i);

        return rv;
    }

    /// <summary>
    /// Must mirror KeyWord. IFC2x3 output adds no field, and later schemas always add one.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + (ModelContext.ExportFlag == Schema.IFC2x3 ? "" : ( PredefinedTypeValue == IfcWasteTerminalTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051): 
            ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080)));
    }
    internal static string WasteTerminalKeyWord = ResourceStrings.LookupString(31663);
}
