/*
 * Holds a window panel's operation, position, two sizes and a style id as a property definition.
 * Parse splits a STEP definition and hands the list to ReadFields, which lets the property set
 * base consume its fields and then reads the five values in order through a shared index. STPData
 * writes the base data followed by the same five values, with the enums wrapped in lookup strings.
 * Both paths must stay in step, or written output will not read back.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
namespace DALSALIO.IFC
{
/// <summary>
/// The field order is: operation, position, two sizes, style id. STPData writes in this same order.
/// </summary>
class IfcWindowPanelProperties : PropertyDefinitionBase
{
    internal IfcWindowPanelOperationEnum OperationType;
    internal IfcWindowPanelPositionEnum PositionType;
    internal double FirstSize;
    internal double SecondSize;
    /// <summary>
    /// Id 0 is kept unless a parse assigns a different one; the constructor from values never sets
    /// it.
    /// </summary>
    private int ShapeAspectStyleId = 0;

    public override string KeyWord
    {
        get { return WindowPanelKeyWord; }
    }
    internal IfcWindowPanelProperties() : base() { }

    internal IfcWindowPanelProperties(IfcWindowPanelProperties a) : base(a)
    {
        this.OperationType = a.OperationType;
        this.PositionType = a.PositionType;
        this.FirstSize = a.FirstSize;
        this.SecondSize = a.SecondSize;
        this.ShapeAspectStyleId = a.ShapeAspectStyleId;
    }
    internal IfcWindowPanelProperties(STPModelData a, string b, IfcWindowPanelOperationEnum c, IfcWindowPanelPositionEnum d,
        double e, double f, List<int> g) : base(a, b, g)
    {
        this.OperationType = c;
        this.PositionType = d;
        this.FirstSize = e;
        this.SecondSize = f;
    }
    internal static IfcWindowPanelProperties Parse(string strDef)
    {
        int i;
        IfcWindowPanelProperties rv = new IfcWindowPanelProperties();

        // Runs once, since ReadFields advances i past the fields it read.
        for (i = 0; i < 1; i++)
            ReadFields(rv, UtilityIFC.Options.Split(strDef), ref i);

        return rv;
    }
    /// <summary>
    /// Both enums are required. An unset or unknown token throws from Enum.Parse, unlike the
    /// window's tolerant reading.
    /// </summary>
    internal static void ReadFields(IfcWindowPanelProperties a, List<string> b, ref int c)
    {
        // Base fields come first, leaving c at the operation field. Each later read increments c,
        // so a list that is too short throws from the indexer instead of reading a wrong field.
        IfcPropertySetDefinition.ReadFields(a, b, ref c);
        a.OperationType = (IfcWindowPanelOperationEnum)System.Enum.Parse(typeof(IfcWindowPanelOperationEnum),
            (b[c++].Replace(ResourceStrings.LookupString(8080), "")));
        a.PositionType = (IfcWindowPanelPositionEnum)System.Enum.Parse(typeof(IfcWindowPanelPositionEnum),
            (b[c++].Replace(ResourceStrings.LookupString(8080), "")));
        a.FirstSize = UtilityIFC.Options.ParseReal(b[c++]);
        a.SecondSize = UtilityIFC.Options.ParseReal(b[c++]);
        a.ShapeAspectStyleId = UtilityIFC.Options.ParseRefValue(b[c++]);
    }
    internal override string STPData()
    {
        // The enum names come from ToString, so they are the same names Enum.Parse accepts when
        // the data is read back.
        return base.STPData() + ResourceStrings.LookupString(5656) + OperationType.ToString() +
            ResourceStrings.LookupString(10662) + PositionType.ToString() +
            ResourceStrings.LookupString(2932) + UtilityIFC.Options.FormatDouble(FirstSize) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(SecondSize) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(ShapeAspectStyleId);
    }
    internal static string WindowPanelKeyWord = ResourceStrings.LookupString(31242);
}
}
