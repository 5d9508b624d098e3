/*
 * Concrete flow element with its own keyword, used as the base of AirTerminalBox. Its constructor
 * takes a DistributionFlowElementType, and reading simply delegates to the flow element reader, so
 * it adds no fields.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class FlowElementSubType : IfcDistributionFlowElement
{
    public override string KeyWord
    {
        get { return FlowElementSubTypeKeyWord; }
    }

    internal FlowElementSubType() { }
    internal FlowElementSubType(FlowElementSubType a) : base(a) { }

    internal FlowElementSubType(IfcProduct a, DistributionFlowElementType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }

    internal static void ReadFlowElementFields(FlowElementSubType a, List<string> b, ref int c)
    {
        IfcDistributionFlowElement.ReadFields(a, b, ref c);
    }

    internal static FlowElementSubType Parse(string strDef)
    {
        FlowElementSubType flowElement = new FlowElementSubType();
        int ipos = 0;
        // The index starts at zero, so the first token of the split definition is read as the
        // first element field.
        ReadFlowElementFields(flowElement, UtilityIFC.Helper.Split(strDef), ref ipos);
        return flowElement;
    }

    internal static string FlowElementSubTypeKeyWord = ResourceStrings.LookupString(2868);
    internal enum FlowSubTypes { SubType0, SubType1, SubType2, SubType3, SubType4, SubType5, SubType6, SubType7 }
}
