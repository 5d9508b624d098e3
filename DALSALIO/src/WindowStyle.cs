/*
 * Keeps a construction type, an operation type and two flags on top of IfcTypeProduct, and
 * converts them to and from STEP text. ReadFields reads the four values after the product fields
 * in the same order that STPData writes them.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
class WindowStyle : IfcTypeProduct
{
    internal IfcWindowStyleConstructionEnum ConstructionType;
    internal IfcWindowStyleOperationEnum OperationType;
    internal bool FirstFlag;
    internal bool SecondFlag;
    /// <summary>
    /// Keyword for adding to IFC STEP data.
    /// </summary>
    public override string KeyWord
    {
        get { return WindowStyleKeyWord; }
    }
    internal WindowStyle() : base() { }

    internal WindowStyle(WindowStyle a) : base(a)
    {
        this.ConstructionType = a.ConstructionType;
        this.OperationType = a.OperationType;
        this.FirstFlag = a.FirstFlag;
        this.SecondFlag = a.SecondFlag;
    }
    internal static WindowStyle Parse(string strDef)
    {
        int i;
        WindowStyle rv = new WindowStyle();

        for (i = 0; i < 1; i++)
            ReadFields(rv, UtilityIFC.Options.Split(strDef), ref i);

        return rv;
    }
    internal static void ReadFields(WindowStyle a, List<string> b, ref int c)
    {
        IfcTypeProduct.ParseProductFields(a, b, ref c);
        // A token equal to resource string 6139 leaves the enum at its default value 0. Any other
        // token has resource string 8080 removed and is parsed by name with Enum.Parse, so a name
        // not in the enum raises an exception to the caller.
        string d; if ((d = b[c++]) != ResourceStrings.LookupString(6139))
            a.ConstructionType = (IfcWindowStyleConstructionEnum)System.Enum.Parse(typeof(IfcWindowStyleConstructionEnum), (d.Replace(ResourceStrings.LookupString(8080), "")));
        if ((d = b[c++]) != ResourceStrings.LookupString(6139))
            a.OperationType = (IfcWindowStyleOperationEnum)System.Enum.Parse(typeof(IfcWindowStyleOperationEnum), (d.Replace(ResourceStrings.LookupString(8080), "")));
        a.FirstFlag = UtilityIFC.Options.ParseFlag(b[c++]);
        a.SecondFlag = UtilityIFC.Options.ParseFlag(b[c++]);
    }
    internal override string STPData()
    {
        // Both enums are always written by name, even when ReadFields left them at their default,
        // and are followed by the two flags formatted with FormatBool.
        return base.STPData() + ResourceStrings.LookupString(5656) + ConstructionType.ToString() +
            ResourceStrings.LookupString(10662) + OperationType.ToString() +
            ResourceStrings.LookupString(2932) + UtilityIFC.Options.FormatBool(FirstFlag) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatBool(SecondFlag);
    }
    internal static string WindowStyleKeyWord = ResourceStrings.LookupString(31451);
}
