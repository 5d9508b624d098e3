/*
 * Holds groups and their assignment relations, with links kept in both directions. A group made in
 * code creates an IfcRelAssignsToGroup, whose constructor adds it to the group's groupedBy list. A
 * parsed relation stores only the group's entity index. RegisterReferences then adds the relation
 * to that group's list. Destroying either side removes the relation from groupedBy, and the
 * group's Destruct destroys each of its relations.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcGroup: no attributes of its own. A group made in code gets its assignment
  /// relation at once (groupedBy, also named IsGroupedBy, and first in Assignments), to which members
  /// are added.
  /// </summary>
  public partial class IfcGroup : IfcObject {
    internal static string GroupKeyWord = "IFCGROUP";
    public override string KeyWord { get { return GroupKeyWord; } }

    internal List<IfcRelAssignsToGroup> groupedBy = new List<IfcRelAssignsToGroup>();
    public List<IfcRelAssignsToGroup> IsGroupedBy { get { return groupedBy; } }

    internal IfcGroup() : base() { }
    internal IfcGroup(IfcGroup g) : base(g) { }
    internal IfcGroup(STPModelData m, string name, List<int> genData) : base(m, genData) {
      Name = name;
      // Kept in Assignments too, where the load items look for it.
      Assignments.Add(new IfcRelAssignsToGroup(this, genData));
    }

    internal static IfcGroup Parse(string strDef) {
      IfcGroup g = new IfcGroup();
      int ipos = 0;
      parseFields(g, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return g;
    }
    protected static void parseFields(IfcGroup g, List<string> arrFields, ref int ipos) {
      IfcObject.parseFields(g, arrFields, ref ipos);
    }

    /// <summary>
    /// The group's assignment relations go with it; the members stay.
    /// </summary>
    public override bool Destruct(bool children) {
      // Runs backwards because each relation's Destruct removes itself from groupedBy, so a
      // forward loop would skip entries.
      for (int i = groupedBy.Count - 1; i >= 0; i--)
        groupedBy[i].Destruct(false);
      return base.Destruct(children);
    }
    public override void RequestRootNode(TreeNodeBase node, bool expand) {
      // The node can expand when the group has at least one assignment relation.
      base.RequestRootNode(node, expand || groupedBy.Count > 0);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
      base.RequestNodes(treeView, node);
      for (int i = 0; i < groupedBy.Count; i++)
        groupedBy[i].RequestRootNode(node, false);
    }
  }

  /// <summary>
  /// ENTITY IfcRelAssignsToGroup: RelatingGroup. Written only when it has members.
  /// </summary>
  public partial class IfcRelAssignsToGroup : IfcRelAssigns {
    internal static string GroupKeyWord = "IFCRELASSIGNSTOGROUP";
    public override string KeyWord { get { return GroupKeyWord; } }

    internal int RelatingGroupIndex;
    /// <summary>
    /// Looks up the stored index in the model's entities; the result is null when that entity is
    /// not a group.
    /// </summary>
    internal IfcGroup RelatingGroup { get { return mModel.Entities[RelatingGroupIndex] as IfcGroup; } }
    public override IfcDistributionSystem getDistributionSystem() { return RelatingGroup as IfcDistributionSystem; }

    internal IfcRelAssignsToGroup() : base() { }
    internal IfcRelAssignsToGroup(IfcRelAssignsToGroup r) : base(r) { RelatingGroupIndex = r.RelatingGroupIndex; }
    internal IfcRelAssignsToGroup(IfcGroup group, List<int> genData) : base(group.Model, genData) {
      // Keeps the group's index rather than the object, so RelatingGroup can resolve it the same
      // way for built and parsed relations.
      RelatingGroupIndex = group.Index;
      // Registers the back link at once, so IsGroupedBy lists this relation without waiting for
      // RegisterReferences.
      group.groupedBy.Add(this);
    }

    internal static IfcRelAssignsToGroup Parse(string strDef) {
      IfcRelAssignsToGroup r = new IfcRelAssignsToGroup();
      int ipos = 0;
      parseFields(r, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return r;
    }
    protected static void parseFields(IfcRelAssignsToGroup r, List<string> arrFields, ref int ipos) {
      IfcRelAssigns.parseFields(r, arrFields, ref ipos);
      // The group reference is read from the field right after the fields that the base parser
      // consumes.
      r.RelatingGroupIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
    }
    internal override string STPData() {
      if (RelatedObjectIds.Count == 0)
        return "";
      // The $ writes the attribute between the base fields and the group reference as unset.
      return base.STPData() + ",$," + UtilityIFC.Options.FormatId(RelatingGroupIndex);
    }
    internal override void RegisterReferences() {
      IfcGroup g = RelatingGroup;
      // The Contains check stops a double entry when the constructor has already added the
      // relation or this method runs again.
      if (g != null && !g.groupedBy.Contains(this))
        g.groupedBy.Add(this);
      base.RegisterReferences();
    }
    public override bool Destruct(bool children) {
      IfcGroup g = RelatingGroup;
      // Removes the back link so that the group no longer lists a destroyed relation.
      if (g != null)
        g.groupedBy.Remove(this);
      return base.Destruct(children);
    }
  }
}
