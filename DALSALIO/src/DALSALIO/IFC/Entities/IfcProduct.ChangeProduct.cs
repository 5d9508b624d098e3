namespace DALSALIO.IFC {
  public abstract partial class IfcProduct {
    /// <summary>
    /// Takes over the placement and shape of the given product.
    /// </summary>
    internal void ChangeProduct(IfcProduct p) { Placement = p.Placement; Representation = p.Representation; }
  }
}
