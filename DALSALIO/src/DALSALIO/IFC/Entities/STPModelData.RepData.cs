namespace DALSALIO.IFC {
  // How mesh geometry is written by the Revit-target components.
  internal enum RepDataType { Default, BrepFaceted }
  public partial class STPModelData {
    internal RepDataType RepData = RepDataType.Default;
  }
}
