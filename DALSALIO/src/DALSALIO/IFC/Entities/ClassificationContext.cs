using System.Collections.Generic;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
/// <summary>
/// What the fastener components put a new type in: a classification, whose associations classify
/// it.
/// </summary>
internal interface IfcProjectContext
{
  List<IfcRelAssociatesClassification> cp { get; }
}

internal partial class IfcClassification : IfcProjectContext
{
  internal List<IfcRelAssociatesClassification> Associations = new List<IfcRelAssociatesClassification>();

  /// <summary>
  /// The associations, under the name the components use; the first is made when there is none.
  /// </summary>
  public List<IfcRelAssociatesClassification> cp
  {
    get
    {
      if (Associations.Count == 0)
        new IfcRelAssociatesClassification(this, new List<int>());
      return Associations;
    }
  }
}

/// <summary>
/// ENTITY IfcRelAssociatesClassification: RelatingClassification. The classification lists it in
/// Associations.
/// </summary>
internal class IfcRelAssociatesClassification : IfcRelAssociates
{
  internal static string ClassificationKeyWord = "IFCRELASSOCIATESCLASSIFICATION";
  public override string KeyWord { get { return ClassificationKeyWord; } }

  internal int RelatingClassificationIndex;

  internal IfcRelAssociatesClassification() { }
  internal IfcRelAssociatesClassification(IfcRelAssociatesClassification r) : base(r) { RelatingClassificationIndex = r.RelatingClassificationIndex; }
  internal IfcRelAssociatesClassification(IfcClassification classification, List<int> genData) : base(classification.mModel, genData)
  {
    RelatingClassificationIndex = classification.Index;
    classification.Associations.Add(this);
  }

  /// <summary>
  /// Classifies a fastener type.
  /// </summary>
  internal void AddMechanicalFastenerType(IfcMechanicalFastenerType type)
  {
    AddRelated(type);
  }

  internal override string STPData()
  {
    string s = base.STPData();
    return s == "" ? "" : s + "," + UtilityIFC.Options.FormatId(RelatingClassificationIndex);
  }
}
}
