namespace DALSALIO.IFC {
  public partial class STPModelData {
    // When set, components that rebuild an input element hide the element they were given.
    internal bool OverWriteInputElements;
  }
}
