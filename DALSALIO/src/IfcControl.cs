/*
 * IfcControl adds a tag string to IfcObject, kept with the same resource-6139 not-set sentinel
 * used for the object type. It also adds a list of RelAssignsToActor relations, which
 * AddDeclaration fills. Whether the tag is parsed and written here depends on the schema: outside
 * IFC4 it follows the inherited fields directly, while under IFC4 it is left to subclasses.
 * Tree-view nodes for the owned relations follow the inherited ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.Forms;
using DALSALIO.IFC;
using Rhino;
using Rhino.DocObjects;

// ABSTRACT SUPER CLASS
internal abstract partial class IfcControl : IfcObject {
  public string Tag {
    get { return tagValue == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.DecodeString(tagValue); }
    // Every occurrence of the resource-6137 text is removed from the value before encoding; an
    // empty or null value stores the sentinel.
    set { tagValue = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.EncodeString(value.Replace(ResourceStrings.LookupString(6137), "")); }
  }
  internal string tagValue = ResourceStrings.LookupString(6139);
  internal List<RelAssignsToActor> OwnedRelations = new List<RelAssignsToActor>();
  protected IfcControl() : base() { }
  protected IfcControl(IfcControl a) : base(a) {
    tagValue = a.tagValue;
  }
  /// <summary>
  /// Throws unless the model's view definition is one of the two not-assigned values.
  /// </summary>
  protected IfcControl(STPModelData a, List<int> b): base(a, b) {
    if (modelData.ModelViewDefinition != ModelView.Ifc4NotAssigned) {
      if (modelData.ModelViewDefinition != ModelView.If2x3NotAssigned)
        throw new Exception(ResourceStrings.LookupString(6052) + a.IFCModelView.ToString());
    }
  }
  protected static void ParseTagFields(IfcControl a, List<string> b, ref int c) {
    IfcControl f = a;
    List<string> g = b;
    IfcObject.parseFields(f, g, ref c);
    // The tag is read only for non-IFC4 schemas, and the decision uses the shared
    // UtilityIFC.ModelData, not this object's own model; under IFC4, c is left just past the
    // inherited fields.
    if (UtilityIFC.ModelData.SchemaVersion != Schema.if4) {
      IfcControl i = a;
      List<string> j = b;
      int d;
      c = (d = c) + 1;
      string h = j[d].Replace(ResourceStrings.LookupString(6137), "");
      i.tagValue = h;
    }
  }
  internal override string STPData() {
    // Under IFC4 nothing is added here. Otherwise the sentinel writes the resource-6051 text, and
    // a real tag is wrapped in the resource-6027 and resource-6137 texts.
    return base.STPData() + (modelData.SchemaVersion == Schema.if4 ? "" : tagValue == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(6027) + tagValue + ResourceStrings.LookupString(6137));
  }

  /// <summary>
  /// The first call creates the relation linking this control to a; later calls add to
  /// OwnedRelations[0].
  /// </summary>
  internal void AddDeclaration(IfcObjectDefinition a) {
    if (OwnedRelations.Count == 0) {
      OwnedRelations.Add(new RelAssignsToActor(this, a, new List<int>()));
      return;
    }
    OwnedRelations[0].AddRelatedObject(a);
  }
  public override void RequestRootNode(TreeNodeBase node, bool expand) {
    base.RequestRootNode(node, expand || OwnedRelations.Count > 0);
  }
  public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
    base.RequestNodes(treeView, node);
    // The dummy node is dropped after the inherited children are added and before the owned
    // relations are added.
    node.RemoveDummyNode();
    for (int e = 0; e < OwnedRelations.Count; e++)
      OwnedRelations[e].RequestRootNode(node, false);
  }
}
