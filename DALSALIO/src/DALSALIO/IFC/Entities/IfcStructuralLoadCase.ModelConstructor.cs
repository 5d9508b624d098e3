using System.Collections.Generic;

namespace DALSALIO.IFC
{
  public partial class IfcStructuralLoadCase
  {
    /// <summary>
    /// A load case of the analysis model; an owner history id given as a number is referred to,
    /// the owner history Guid is not kept.
    /// </summary>
    internal IfcStructuralLoadCase(IfcStructuralAnalysisModel sm, string name, IfcActionTypeEnum action, IfcActionSourceTypeEnum source, double coefficient, string ownerHistoryId, string ownerHistoryGuid, List<int> genData)
      : this(sm.Model, name, action, source, coefficient, genData)
    {
      sm.AddLoadGroup(this);
      int id;
      if (int.TryParse(ownerHistoryId, out id))
        OwnerHistoryIndex = id;
    }
  }
}
