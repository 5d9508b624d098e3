using System;
using System.Collections.Generic;
using Rhino.DocObjects;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcRelationship: adds no attributes to IfcRoot.
  /// </summary>
  public abstract partial class IfcRelationship : IfcRoot {
    protected IfcRelationship() : base() { }
    protected IfcRelationship(IfcRelationship r) : base(r) { }
    protected IfcRelationship(STPModelData m, List<int> genData) : base(m, genData) { }

    protected static void parseFields(IfcRelationship r, List<string> arrFields, ref int ipos) {
      IfcRoot.parseFields(r, arrFields, ref ipos);
    }
    protected static void parseString(IfcRelationship r, string str, ref int pos) {
      IfcRoot.parseString(r, str, ref pos);
    }

    /// <summary>
    /// Once the table is read, the back links are set. The subtypes do it under several names;
    /// each is run here once.
    /// </summary>
    internal override void RegisterReferences() {
      LinkInverses();
      LinkRelations();
      LinkToPorts();
      LinkToPortAndElement();
      LinkToStructuralItem();
      PreSaveProcessing();
    }
    internal virtual void LinkInverses() { }
    internal virtual void LinkRelations() { }
    internal virtual void LinkToPorts() { }
    internal virtual void LinkToPortAndElement() { }
    internal virtual void LinkToStructuralItem() { }
    internal virtual void PreSaveProcessing() { }

    /// <summary>
    /// Copies what the relation says onto the attributes of a baked object; SetRhinoAttr is the
    /// part the subtypes fill in.
    /// </summary>
    internal void ApplyToAttributes(ObjectAttributes a) { SetRhinoAttr(a); }
    internal virtual void SetRhinoAttr(ObjectAttributes a) { }
  }
}
