using System.Collections.Generic;

namespace DALSALIO.IFC
{
  public partial class IfcStructuralLoadCase
  {
    /// <summary>
    /// As the plain constructor; an owner history id given as a number is referred to, the owner
    /// history Guid is not kept.
    /// </summary>
    internal IfcStructuralLoadCase(STPModelData m, string name, IfcActionTypeEnum action, IfcActionSourceTypeEnum source, double coefficient, string ownerHistoryId, string ownerHistoryGuid, List<int> genData)
      : this(m, name, action, source, coefficient, genData)
    {
      int id;
      if (int.TryParse(ownerHistoryId, out id))
        OwnerHistoryIndex = id;
    }
  }
}
