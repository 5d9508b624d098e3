using System.Collections.Generic;

namespace DALSALIO.IFC {
  public partial class IfcStructuralAnalysisModel {
    // Other names used by the Grasshopper plug-in.
    internal IfcAnalysisModelTypeEnum sType { get { return AnalysisModelType; } set { AnalysisModelType = value; } }
    internal List<IfcStructuralItem> getModelEntities() { return GetStructuralItems(); }
  }
}
