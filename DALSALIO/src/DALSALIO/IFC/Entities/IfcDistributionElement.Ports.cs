using System.Linq;

namespace DALSALIO.IFC {
  public partial class IfcDistributionElement {
    // A copy of any element as a distribution element.
    internal IfcDistributionElement(IfcElement e) : base(e) { }

    // The element's first source (outlet) and sink (inlet) port, nested or linked, or null.
    internal IfcDistributionPort PortSrc { get { return FindPort(IfcFlowDirectionEnum.SOURCE); } }
    internal IfcDistributionPort PortDst { get { return FindPort(IfcFlowDirectionEnum.SINK); } }
    IfcDistributionPort FindPort(IfcFlowDirectionEnum d)
    {
      return Nests.SelectMany(n => n.NestedObjects).Concat(Model.Instances.OfType<PortLinkRecord>().Where(r => r.ElementIndex == Id).Select(r => (IfcObjectDefinition)r.Port))
        .OfType<IfcDistributionPort>().FirstOrDefault(p => p.FlowDirection == d);
    }
  }
}
