/*
 * Defines two concrete flow elements and two abstract flow element type bases, none of which adds
 * fields of its own. Each concrete class pairs an entity keyword with a static Parse. Parse builds
 * an empty instance, splits the definition string into fields and reads them from index zero with
 * the inherited element reader, so its result depends entirely on the base class field layout. The
 * type bases pass their constructor arguments straight through, and one of them also forwards
 * field reading to the inherited type reader.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// IfcFlowMovingDevice: a flow element that adds no fields.
/// </summary>
internal partial class FlowMovingElement : IfcDistributionFlowElement
{
    /// <summary>
    /// A static field rather than a constant, so reassigning it changes the keyword that KeyWord
    /// reports for every instance.
    /// </summary>
    internal static string FlowMovingKeyWord = "IFCFLOWMOVINGDEVICE";
    public override string KeyWord { get { return FlowMovingKeyWord; } }

    internal FlowMovingElement() { }
    internal FlowMovingElement(FlowMovingElement a) : base(a) { }
    internal FlowMovingElement(IfcProduct a, IfcDistributionFlowElementType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }

    internal static FlowMovingElement Parse(string strDef)
    {
        FlowMovingElement e = new FlowMovingElement();
        // The field index starts at zero, so the first split field is read as the element's first
        // attribute; the final index is not checked afterwards.
        int ipos = 0;
        ReadFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
}

/// <summary>
/// IfcFlowStorageDevice: a flow element that adds no fields.
/// </summary>
internal partial class DistributionElement : IfcDistributionFlowElement
{
    /// <summary>
    /// Instances of DistributionElement report IFCFLOWSTORAGEDEVICE as their keyword, so this class
    /// is the one that carries that entity name.
    /// </summary>
    internal static string ElementKeyWord = "IFCFLOWSTORAGEDEVICE";
    public override string KeyWord { get { return ElementKeyWord; } }

    internal DistributionElement() { }
    internal DistributionElement(DistributionElement a) : base(a) { }
    internal DistributionElement(IfcProduct a, IfcDistributionFlowElementType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }

    internal static DistributionElement Parse(string strDef)
    {
        DistributionElement e = new DistributionElement();
        int ipos = 0;
        ReadFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
}

/// <summary>
/// IfcFlowMovingDeviceType: adds no fields to the flow element type.
/// </summary>
internal abstract partial class DistributionElementType : DistributionFlowElementType
{
    protected DistributionElementType() { }
    protected DistributionElementType(DistributionElementType a) : base(a) { }
    protected DistributionElementType(STPModelData a, string b, List<int> c) : base(a, b, c) { }

    /// <summary>
    /// Reads nothing of its own. The index c is passed by reference, so the caller sees the
    /// position after the flow element type fields.
    /// </summary>
    protected static void parseFields(DistributionElementType a, List<string> b, ref int c)
    {
        ReadTypeFields(a, b, ref c);
    }
    /// <summary>
    /// Another name for parseFields, with the same arguments and effect.
    /// </summary>
    protected static void ParseElementTypeFields(DistributionElementType a, List<string> b, ref int c) { parseFields(a, b, ref c); }
}

/// <summary>
/// IfcFlowStorageDeviceType: adds no fields to the flow element type.
/// </summary>
internal abstract partial class DistributionSegment : DistributionFlowElementType
{
    /// <summary>
    /// Abstract, with no fields or readers of its own; each constructor passes its arguments
    /// unchanged to the flow element type.
    /// </summary>
    protected DistributionSegment() { }
    protected DistributionSegment(DistributionSegment a) : base(a) { }
    protected DistributionSegment(STPModelData a, string b, List<int> c) : base(a, b, c) { }
}
