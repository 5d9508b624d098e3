/*
 * Adds a predefined waste terminal kind to the flow terminal type fields. Parse splits a
 * definition and calls ReadFields, which lets the base class consume its fields before reading the
 * enum from the next one. STPData writes the base data first and appends the enum, so both paths
 * keep the same field order.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
/// <summary>
/// http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcsharedbldgserviceselements/lexical/ifcwasteterminaltype.htm
/// </summary>
class WasteTerminalType : IfcFlowTerminalType
{
    internal IfcWasteTerminalTypeEnum PredefinedTypeValue = IfcWasteTerminalTypeEnum.NOTDEFINED;
    /// <summary>
    /// Keyword for adding to IFC STEP data.
    /// </summary>
    public override string KeyWord
    {
        // Unlike the occurrence class, the keyword does not change with the export schema.
        get { return WasteTerminalTypeKeyWord; }
    }
    internal IfcWasteTerminalTypeEnum PredefinedType
    {
        get { return PredefinedTypeValue; }
        set { PredefinedTypeValue = value; }
    }
    internal WasteTerminalType() : base() { }

    internal WasteTerminalType(WasteTerminalType a) : base(a) { PredefinedTypeValue = a.PredefinedTypeValue; }
    internal WasteTerminalType(STPModelData a, string b, IfcWasteTerminalTypeEnum c,
        List<int> d)
        : base(a, b, d)
    {
        PredefinedTypeValue = c;
    }
    /// <summary>
    /// Unlike the occurrence, an unset or unknown field is not tolerated here; Enum.Parse throws.
    /// </summary>
    internal static void ReadFields(WasteTerminalType a, List<string> b, ref int c)
    {
        // The base fields must be read first so that c points at the predefined type field
        // afterwards.
        IfcFlowTerminalType.parseFields(a, b, ref c);
        a.PredefinedTypeValue = (IfcWasteTerminalTypeEnum)System.Enum.Parse(typeof(IfcWasteTerminalTypeEnum),
            b[c++].Replace(ResourceStrings.LookupString(8080), ""));
    }
    internal static WasteTerminalType Parse(string strDef)
    {
        int i;
        WasteTerminalType rv = new WasteTerminalType();

        // The body runs once: ReadFields moves i past every field it read, so the test fails after
        // the first pass.
        for (i = 0; i < 1; i++)
            ReadFields(rv, UtilityIFC.Options.Split(strDef), ref i);

        return rv;
    }

    /// <summary>
    /// The predefined type is always emitted, NOTDEFINED included.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
    }
    internal static string WasteTerminalTypeKeyWord = ResourceStrings.LookupString(31326);
}
