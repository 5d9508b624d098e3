/*
 * Holds a type object: its applicable occurrence text and the step ids of its property sets,
 * parsed and written after the object definition's fields in the same order. Property sets are
 * kept as ids and resolved against the model on each read, and the type relation is made on first
 * use through ObjectTypeOf. The material helpers search the type's material selection for a layer
 * set or a profile, and Destruct, isDuplicate and the tree view methods walk the stored ids.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcTypeObject: ApplicableOccurrence, HasPropertySets (step ids of property set
  /// definitions).
  /// </summary>
  public partial class IfcTypeObject : IfcObjectDefinition {
    internal static string TypeObjectKeyWord = "IFCTYPEOBJECT";
    public override string KeyWord { get { return TypeObjectKeyWord; } }

    internal string ApplicableOccurrenceValue = "$";
    /// <summary>
    /// Unset is stored as "$" and read as ""; setting strips single quotes but, unlike Name, does
    /// not encode.
    /// </summary>
    internal string ApplicableOccurrence { get { return ApplicableOccurrenceValue == "$" ? "" : ApplicableOccurrenceValue; } set { ApplicableOccurrenceValue = string.IsNullOrEmpty(value) ? "$" : value.Replace("'", ""); } }
    internal List<int> hasPropertySets = new List<int>();
    // Setting the sets links each one to this type, as AddTypeObject does.
    internal List<IfcPropertySetDefinition> HasPropertySets
    {
      // Each read builds a new list, so adding to it does not change the stored ids; an id whose
      // entity is not a property set definition gives null.
      get { return hasPropertySets.ConvertAll(i => mModel.Entities[i] as IfcPropertySetDefinition); }
      // The stored ids are cleared first; a null list or null sets add nothing back.
      set { hasPropertySets.Clear(); if (value != null) foreach (IfcPropertySetDefinition p in value) if (p != null) p.AddTypeObject(this); }
    }
    /// <summary>
    /// The one type relation of this type; Types is its other name.
    /// </summary>
    internal IfcRelDefinesByType ObjectTypeRelation;
    internal IfcRelDefinesByType Types { get { return ObjectTypeRelation; } set { ObjectTypeRelation = value; } }
    // Made on first use, as IfcObject.SetTypeObject does.
    internal IfcRelDefinesByType ObjectTypeOf { get { if (ObjectTypeRelation == null) ObjectTypeRelation = new IfcRelDefinesByType(this, new List<int>()); return ObjectTypeRelation; } }

    internal IfcTypeObject() : base() { }
    protected IfcTypeObject(IfcTypeObject t) : base(t) {
      ApplicableOccurrenceValue = t.ApplicableOccurrenceValue;
      // A fresh list, so the copy's ids can change without touching the original's.
      hasPropertySets = new List<int>(t.hasPropertySets);
    }
    internal IfcTypeObject(STPModelData m, string name, List<int> genData) : base(m, genData) {
      Name = name;
    }

    internal static IfcTypeObject Parse(string strDef) {
      IfcTypeObject t = new IfcTypeObject();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcTypeObject t, List<string> arrFields, ref int ipos) {
      IfcObjectDefinition.parseFields(t, arrFields, ref ipos);
      t.ApplicableOccurrenceValue = arrFields[ipos++].Replace("'", "");
      string s = arrFields[ipos++];
      // "$" means no property sets and gives an empty list.
      t.hasPropertySets = s == "$" ? new List<int>() : UtilityIFC.Options.ParseIdList(s);
    }
    /// <summary>
    /// Example: ids 12 and 15 give ,( then FormatId(12) and FormatId(15) joined by a comma, then );
    /// no ids gives ,$.
    /// </summary>
    internal override string STPData() {
      string s = "";
      for (int i = 0; i < hasPropertySets.Count; i++)
        s += (i == 0 ? "" : ",") + UtilityIFC.Options.FormatId(hasPropertySets[i]);
      return base.STPData() + (ApplicableOccurrenceValue == "$" ? ",$" : ",'" + ApplicableOccurrenceValue + "'")
        + (hasPropertySets.Count == 0 ? ",$" : ",(" + s + ")");
    }

    internal override List<IfcPropertySetDefinition> GetPropertySets() {
      return hasPropertySets.ConvertAll<IfcPropertySetDefinition>(i => Model.Instances[i] as IfcPropertySetDefinition);
    }
    internal IfcMaterialLayerSet GetMaterialLayerSet() {
      // A layer set chosen directly is returned; one chosen through a layer set usage is taken
      // from its LayerSet; anything else gives null.
      IfcMaterialSelect m = MaterialSelect2;
      IfcMaterialLayerSet s = m as IfcMaterialLayerSet;
      if (s != null)
        return s;
      MaterialLayerSetUsage u = m as MaterialLayerSetUsage;
      return u == null ? null : u.LayerSet;
    }
    internal IfcMaterialProfile GetMaterialProfile() {
      IfcMaterialSelect m = MaterialSelect2;
      // Checked in order: a single profile, then a profile set, then a profile set usage's
      // ForProfileSet; a set found either way answers through its own GetMaterialProfile.
      IfcMaterialProfile p = m as IfcMaterialProfile;
      if (p != null)
        return p;
      IfcMaterialProfileSet s = m as IfcMaterialProfileSet;
      if (s == null) {
        IfcMaterialProfileSetUsage u = m as IfcMaterialProfileSetUsage;
        if (u != null)
          s = u.ForProfileSet;
      }
      return s == null ? null : s.GetMaterialProfile();
    }

    /// <summary>
    /// The first profile properties of the type's material profile, or null.
    /// </summary>
    internal IfcProfileProperties GetProfileProperties() {
      IfcMaterialProfile mp = GetMaterialProfile();
      IfcProfileDef p = mp == null ? null : mp.Profile;
      return p == null || p.profileProperties.Count == 0 ? null : p.profileProperties[0];
    }

    /// <summary>
    /// The type relation goes with the type; the property sets only lose the link to it.
    /// </summary>
    public override bool Destruct(bool children) {
      // The relation is destructed with false for children, then each property set drops this type
      // from ObjectTypes; null entries are skipped.
      if (ObjectTypeRelation != null)
        ObjectTypeRelation.Destruct(false);
      foreach (IfcPropertySetDefinition p in GetPropertySets()) {
        if (p != null)
          p.ObjectTypes.Remove(this);
      }
      return base.Destruct(children);
    }
    internal override bool isDuplicate(STPEntity e) {
      IfcTypeObject t = e as IfcTypeObject;
      // Property sets are compared by position, so the same sets in another order do not match.
      if (t == null || t.ApplicableOccurrenceValue != ApplicableOccurrenceValue || t.hasPropertySets.Count != hasPropertySets.Count)
        return false;
      for (int i = 0; i < hasPropertySets.Count; i++) {
        if (!Model.Instances[hasPropertySets[i]].isDuplicate(t.Model.Instances[t.hasPropertySets[i]]))
          return false;
      }
      return base.isDuplicate(e);
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand) {
      base.RequestRootNode(node, expand || hasPropertySets.Count > 0);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
      base.RequestNodes(treeView, node);
      for (int i = 0; i < hasPropertySets.Count; i++)
        Model.Instances[hasPropertySets[i]].RequestRootNode(node, false);
    }
  }
}
