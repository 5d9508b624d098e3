namespace DALSALIO.IFC {
  public partial class IfcDistributionElement {
    // A copy of any element as a distribution element.
    internal IfcDistributionElement(IfcElement e) : base(e) { }
  }
}
