namespace DALSALIO.IFC {
  public partial class STPModelData {
    // Other name of the schema, used by the Grasshopper plug-in.
    internal Schema MainSchema { get { return ExportFlag; } set { ExportFlag = value; } }
  }
}
