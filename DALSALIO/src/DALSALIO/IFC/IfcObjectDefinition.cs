/*
 * IfcObjectDefinition keeps the inverse relations of a defined object: the aggregations and
 * nestings in which it is the whole, the single aggregation or nesting it is part of, its
 * assignments, associations and declaring context. Building operations reuse the first existing
 * aggregation or nesting relation. Destruct unlinks the object from every one of these, optionally
 * destroying relations that are left empty. Property lookups go through the abstract
 * GetPropertySets, which subclasses supply. Materials are found through the first material
 * association, or through assignedMaterial once AssignMaterial has handled an IFC4 profile. The
 * object also pushes its data into Rhino object attributes, selects its Rhino object, and builds
 * tree-view nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rhino;
using Rhino.DocObjects;
using Rhino.FileIO;
using DALSALIO.Forms;

namespace DALSALIO.IFC {
  // ABSTRACT SUPER CLASS
  public abstract partial class IfcObjectDefinition : IfcRoot, IfcDefinitionSelect, IfcInterface {
    //ENTITY
    //INVERSE
    internal List<IfcRelAssigns> Assignments = new List<IfcRelAssigns>();
    /// <summary>
    /// NestingRelation is the nest this object sits inside; Nests holds relations where this object
    /// is the parent, which NestObject extends.
    /// </summary>
    internal IfcRelNests NestingRelation;
    internal List<IfcRelNests> Nests = new List<IfcRelNests>();
    internal IfcRelDeclares DeclaredContext;
    internal List<IfcRelAggregates> Aggregates = new List<IfcRelAggregates>();
    /// <summary>
    /// The aggregation this object is a part of; Aggregates holds those in which it is the whole.
    /// </summary>
    internal IfcRelAggregates AggregateRelation;
    internal List<IfcRelAssociates> AssociationList = new List<IfcRelAssociates>();
    public IfcRelDeclares HasContext {
      get { return DeclaredContext; }
      set { DeclaredContext = value; }
    }
    public List<IfcRelAggregates> IsDecomposedBy {
      get { return Aggregates; }
    }
    // The aggregation or nesting this object is a part of, and the context declaring it.
    internal IfcRelDecomposes Decomposes { get { return AggregateRelation ?? (IfcRelDecomposes)NestingRelation; } }
    /// <summary>
    /// HasDefinitions and HasContext both expose DeclaredContext.
    /// </summary>
    internal IfcRelDeclares HasDefinitions { get { return DeclaredContext; } }
    internal List<IfcRelAssigns> AssignedRelations { get { return Assignments; } }
    internal List<IfcRelNests> NestedRelations { get { return Nests; } }
    public List<IfcRelAssociates> HasAssociations {
      get { return AssociationList; }
    }
    STPModelData IfcDefinitionSelect.Model {
      get { return modelData; }
    }
    /// <summary>
    /// Returns the first material association in list order, or null.
    /// </summary>
    internal IfcRelAssociatesMaterial MaterialAssociation {
      get {
        for (int i = 0; i < AssociationList.Count; i++) {
          IfcRelAssociatesMaterial r = AssociationList[i] as IfcRelAssociatesMaterial;
          if (r != null)
            return r;
        }
        return null;
      }
    }
    internal IfcMaterialSelect MaterialSelect2 {
      // A material remembered by AssignMaterial takes priority; otherwise it is looked up through
      // the associations.
      get { return assignedMaterial == null ? GetMaterialSelect() : assignedMaterial; }
    }
    internal abstract List<IfcPropertySetDefinition> GetPropertySets();
    //INVERSE
    //ENTITY
    //METHODS
    protected IfcObjectDefinition() : base() {
    }
    protected IfcObjectDefinition(IfcObjectDefinition od) : base (od) {
    }
    protected IfcObjectDefinition(STPModelData m, List<int> genData): base(m, genData) {
    }
    /// <summary>
    /// Adds no fields of its own, so ipos advances only by what IfcRoot reads.
    /// </summary>
    protected static void parseFields(IfcObjectDefinition objDef, List<string> arrFields, ref int ipos) {
      IfcRoot.parseFields(objDef, arrFields, ref ipos);
    }

    internal virtual bool RemoveAggregate(IfcRelAggregates a) {
      return Aggregates.Remove(a);
    }
    internal virtual void AddNest(IfcRelNests a) {
      Nests.Add(a);
    }
    internal virtual bool RemoveNest(IfcRelNests a) {
      return Nests.Remove(a);
    }

    /// <summary>
    /// Order of unlinking: each aggregation this object heads is destroyed (children passed on);
    /// then the object leaves its parent aggregation and nesting, and either is destroyed if left
    /// empty and children is true; its own nests are destroyed without children; its record index
    /// is removed from assignments and associations; and it leaves its declaring context before the
    /// root is destructed.
    /// </summary>
    public override bool Destruct(bool children) {
      for (int i = 0; i < Aggregates.Count; i++) {
        bool j = Aggregates[i].Destruct(children);
      }
      if (AggregateRelation != null) {
        AggregateRelation.RemoveRelatedObject(this);
        if (children) { 
          if (AggregateRelation != null && AggregateRelation.RelatedObjectIds.Count == 0)
            AggregateRelation.Destruct(true);
        }
      }
      for (int i = 0; i < Nests.Count; i++) {
        Nests[i].Destruct(false);
      }
      if (NestingRelation != null) {
        NestingRelation.NestedIndices.Remove(recordIndex);
        if (children)
          { if (NestingRelation.NestedIndices.Count == 0)
            NestingRelation.Destruct(true);
          }
      }
      for (int i = 0; i < Assignments.Count; i++) {
        Assignments[i].RelatedObjectIds.Remove(recordIndex);
      }
      for(int i = 0; i < AssociationList.Count; i++) {
        bool h = AssociationList[i].RelatedObjectIndices.Remove(recordIndex);
      }
      if (DeclaredContext != null)
        DeclaredContext.RemoveDefinition(this);
      return base.Destruct(children);
    }
    /// <summary>
    /// Later nested objects all go into Nests[0]; only when no nest exists yet is a new IfcRelNests
    /// built with this object as parent and a as the first nested object.
    /// </summary>
    internal void NestObject(IfcObjectDefinition a) {
      if (Nests.Count == 0) {
        IfcRelNests b = new IfcRelNests(this, a, new List<int>());
      }
      else
        Nests[0].AddNested(a);
    }
    /// <summary>
    /// All parts share one aggregation relation, the first in Aggregates.
    /// </summary>
    internal void AggregateObject(IfcObjectDefinition a) {
      if (Aggregates.Count == 0) {
        // The relation's constructor adds it to Aggregates.
        IfcRelAggregates b = new IfcRelAggregates(this, a, new List<int>());
      }
      else {
        bool c = Aggregates[0].AddRelatedObject(a);
      }
    }
    /// <summary>
    /// Filling a HashSet makes keys that repeat across several aggregations appear only once.
    /// </summary>
    internal virtual void CollectGlobalIds(HashSet<string> a) {
      IfcRelAggregates b;
      foreach (IfcRelAggregates c in Aggregates) {
        b = c;
        b.CollectProductKeys(a);
      }
    }
    internal virtual void CollectProducts(Dictionary<string, IfcProduct> a) {
      IfcRelAggregates b;
      foreach (IfcRelAggregates c in Aggregates) {
        b = c;
        b.IndexProducts(a);
      }
    }
    /// <summary>
    /// Returns a count: 1 or 0 from selecting this object's own Rhino object, whose id is decoded
    /// from GlobalId, plus CountNestedItems for each aggregation, plus the base count. Example:
    /// found and selected, with one aggregation reporting 3, and base 0, gives 4.
    /// </summary>
    internal override int SelectObjects() {
      //look for representation of this object in active doc
      Guid gid = GuidEncoder.Decode(GlobalId);
      int i = 0;
      System.Guid objectID = gid;
      // Uses RhinoDoc.ActiveDoc, so the result depends on whichever document is active.
      RhinoObject rhObj = RhinoDoc.ActiveDoc.Objects.Find(objectID);
      if (rhObj != null)
        i += rhObj.Select(true);
      foreach (IfcRelAggregates ifcRelAggregates in Aggregates)
        i += ifcRelAggregates.CountNestedItems();
      return i + base.SelectObjects();
    }
    /// <summary>
    /// Returns the first set whose name matches, ignoring case and skipping null entries; for
    /// example "pset_wallcommon" matches "Pset_WallCommon"; otherwise null.
    /// </summary>
    internal IfcPropertySetDefinition FindPropertySet(string a) {
      List<IfcPropertySetDefinition> b;
      b = GetPropertySets();
      foreach (IfcPropertySetDefinition j in b) {
        if (j != null && String.Compare(j.Name, a,true) == 0)
          return j;
      }
      return null;
    }

    /// <summary>
    /// Searches only entries that are IfcPropertySet, in order, and skips other kinds of property
    /// set definition; the first set holding the name wins.
    /// </summary>
    internal virtual IfcProperty LookupProperty(string a) {
      List<IfcPropertySetDefinition> b;
      IfcPropertySet e;
      b = GetPropertySets();
      foreach (IfcPropertySetDefinition c in b) {
        e = c as IfcPropertySet;
        if (e != null) {
          IfcProperty d = e.FindProperty(a);
          if (d != null)
            return d;
        }
      }
      return null;
    }
    /// <summary>
    /// Collects building elements only through the aggregations this object heads, concatenated in
    /// their order.
    /// </summary>
    public virtual List<IfcBuildingElement> GetBuildingElements() {
      List<IfcBuildingElement> relObjs;
      relObjs = new List<IfcBuildingElement>();
      for (int i = 0; i < Aggregates.Count; i++) {
        relObjs.AddRange(Aggregates[i].CollectBuildingElements());
      }
      return relObjs;
    }
    /// <summary>
    /// Stops at the first material association even when its SelectedMaterial is null.
    /// </summary>
    protected virtual IfcMaterialSelect GetMaterialSelect() {
      List<IfcRelAssociates> associations = HasAssociations;
      IfcRelAssociatesMaterial irm;
      foreach (IfcRelAssociates ira in associations) {
        irm = ira as IfcRelAssociatesMaterial;
        if (irm != null) {
          return irm.SelectedMaterial;
        }
      }
      return null;
    }
    /// <summary>
    /// Set only by AssignMaterial, and only for IFC4 material profiles or profile sets.
    /// </summary>
    private IfcMaterialSelect assignedMaterial;
    /// <summary>
    /// Under IFC4, a profile or profile set (a usage is reduced to its set) is stored in
    /// assignedMaterial. Its underlying Material is what gets associated, and each profile's first
    /// IfcProfileProperties is linked to this object. Every existing material association is then
    /// asked to associate this object as well, and the chosen material's Associates gets it last.
    /// </summary>
    internal void AssignMaterial(IfcMaterialSelect a) {
      IfcMaterialSelect b = a;
      if (modelData.SchemaVersion == Schema.if4) {
        IfcMaterialProfile d = a as IfcMaterialProfile;
        if (d != null) {
          b = d.Material;
          assignedMaterial = d;
          IfcProfileDef e = d.Profile;
          if (e != null) {
            // The new object is not kept; the next line indexes profileProperties[0], so the
            // constructor must register itself in that list.
            if (e.profileProperties.Count == 0)
              new IfcProfileProperties(e.Name, null, e, new List<int>());
            e.profileProperties[0].mAssociates.AddRelated(this);
          }
        }
        else {
          IfcMaterialProfileSet f = a as IfcMaterialProfileSet;
          if (f == null) {
            IfcMaterialProfileSetUsage g = a as IfcMaterialProfileSetUsage;
            if (g != null) {
              f = g.ForProfileSet;
            }
          }
          if (f != null) {
            b = f.Material;
            assignedMaterial = f;
            foreach (IfcMaterialProfile h in f.MaterialProfiles) {
              IfcProfileDef i = h.Profile;
              if (i != null) {
                if (i.profileProperties.Count == 0)
                  new IfcProfileProperties(i.Name, null, i, new List<int>());
                i.profileProperties[0].mAssociates.AddRelated(this);
              }
            }
          }
        }
      }
      for (int j = 0; j < AssociationList.Count; j++) {
        IfcRelAssociatesMaterial k = AssociationList[j] as IfcRelAssociatesMaterial;
        if (k != null)
          k.AssociateObject(this);
      }

      // b is null when a profile or profile set carries no Material, in which case only the steps
      // above apply.
      if (b != null) {
        b.Associates.AddRelated(this);
      }
    }

    //METHODS

public virtual IfcStructuralAnalysisModel FindStructAnalysisModel(bool strict) {
      // With strict set, no search is made and null is returned; otherwise only the parent
      // aggregation is asked.
      if (strict) {
        return null;
      }
      if (AggregateRelation != null) {
        return AggregateRelation.FindStructuralModel();
      }
      return null;
    }

    /// <summary>
    /// Returns null when the object is not part of an aggregation; otherwise the parent aggregation
    /// finds or creates the model.
    /// </summary>
    public virtual IfcStructuralAnalysisModel CreateOrFindStructAnalysisModel() {
      if (AggregateRelation != null) {
        return AggregateRelation.EnsureStructuralModel();
      }
      return null;
    }

    //returns single distribution system
    public IfcDistributionSystem getDistributionSystem() {
      IfcDistributionSystem sys = null;
      // Takes the first non-null system in assignment order; the loop condition stops the search
      // once one is found.
      for (int i = 0; i < Assignments.Count && sys == null; i++) {
        IfcDistributionSystem newSys = Assignments[i].getDistributionSystem();
        sys = newSys;
      }
      return sys;
    }

    /// <summary>
    /// Associations write first, then Name and ObjectId, the latter decoded from GlobalId. When the
    /// userTextPset option is set, each property of each IfcPropertySet writes itself through
    /// setAtts.
    /// </summary>
    internal virtual void ApplyAttributes(ObjectAttributes a) {
      for (int h = 0; h < AssociationList.Count; h++) {
        IfcRelAssociates f = AssociationList[h];
        ObjectAttributes e = a;
        f.ApplyToAttributes(e);
      }
      a.Name = Name;
      a.ObjectId = GuidEncoder.Decode(GlobalId);
      if (VersionInfo.Options.userTextPset) {
        List<IfcPropertySetDefinition> c = GetPropertySets();
        if (c != null) {
          for (int i = 0; i < c.Count; i++) {
            IfcPropertySet f = c[i] as IfcPropertySet;
            if (f != null) {
              List<IfcProperty> g = f.HasProperties;
              for (int h = 0; h < g.Count; h++) {
                g[h].setAtts(a);
              }
            }
          }
        }
      }
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand) {
      // Expandable when the caller asks or when any aggregation, nest or association exists.
      base.RequestRootNode(node, expand || Aggregates.Count > 0 || Nests.Count > 0 || AssociationList.Count > 0);
    }

    /// <summary>
    /// Child order: aggregations, assignments, nests, associations, then the base class nodes. A
    /// material association shows its material's node in place of the relation, and shows nothing
    /// if it has no material.
    /// </summary>
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
      for (int i = 0; i < Aggregates.Count; i++) {
        IfcRelAggregates e = Aggregates[i];
        TreeNodeBase f = node;
        bool g = false;
        e.RequestRootNode(f, g);
      }
      if (Assignments.Count > 0) {
        for (int h = 0; h < Assignments.Count; h++) {
          Assignments[h].RequestRootNode(node, false);
        }
      }
      if (Nests.Count > 0) {
        for (int j = 0; j < Nests.Count; j++) {
          Nests[j].RequestRootNode(node, false);
        }
      }
      if (AssociationList.Count > 0) {
        for (int k = 0; k < AssociationList.Count; k++) {
          IfcRelAssociatesMaterial l = AssociationList[k] as IfcRelAssociatesMaterial;
          if (l != null) {
            IfcMaterialSelect m = l.SelectedMaterial;
            if (m != null)
              m.RequestRootNode(node, false);
          }
          else
            AssociationList[k].RequestRootNode(node, false);
        }
      }
      base.RequestNodes(treeView, node);
    }
  }
}
