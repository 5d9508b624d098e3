using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcMaterialDefinition: no attributes; holds the material associations (mAssociatedTo,
  /// the first also named Associates).
  /// </summary>
  public abstract partial class IfcMaterialDefinition : STPEntity, IfcMaterialSelect, IfcResourceObjectSelect, IfcInterface {
    internal List<IfcRelAssociatesMaterial> associations = new List<IfcRelAssociatesMaterial>();
    // A resource object, as IFC4's select has it: it takes external references and constraints.
    public List<IfcExternalReferenceRelationship> HasExternalReferences { get; } = new List<IfcExternalReferenceRelationship>();
    public List<IfcResourceConstraintRelationship> HasConstraintRelationships { get; } = new List<IfcResourceConstraintRelationship>();
    internal List<IfcRelAssociatesMaterial> mAssociatedTo {
      get {
        // As for the material usages, the association is made on first use, under either name.
        if (associations.Count == 0)
          new IfcRelAssociatesMaterial(this, new List<int>());
        return associations;
      }
    }
    public IfcRelAssociatesMaterial Associates {
      get { return mAssociatedTo[0]; }
      set {
        if (associations.Count == 0) associations.Add(value);
        else associations[0] = value;
      }
    }
    public virtual IfcMaterial Material { get { return null; } }

    protected IfcMaterialDefinition() : base() { }
    protected IfcMaterialDefinition(IfcMaterialDefinition m) : base(m) { }
    protected IfcMaterialDefinition(STPModelData m, List<int> genData) : base(m, genData) { }

    protected static void parseFields(IfcMaterialDefinition m, List<string> arrFields, ref int ipos) { }

    /// <summary>
    /// The associations are destroyed with the material; the related objects stay.
    /// </summary>
    public override bool Destruct(bool children) {
      for (int i = 0; i < associations.Count; i++) {
        if (associations[i] != null)
          associations[i].Destruct(false);
      }
      return base.Destruct(children);
    }
    public override void RequestRootNode(TreeNodeBase node, bool expand) {
      base.RequestRootNode(node, expand || associations.Count > 0);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
      base.RequestNodes(treeView, node);
      foreach (IfcRelAssociatesMaterial a in associations)
        a.RequestRootNode(node, false);
    }
  }
}
