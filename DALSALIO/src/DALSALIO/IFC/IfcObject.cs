/*
 * IfcObject adds three things to IfcObjectDefinition: an object-type string, an optional type
 * relation, and a list of property-set relations. The object type is kept either as encoded text
 * or as a not-set sentinel from resource 6139, and parsing, STPData and the ObjectType property
 * all translate between that sentinel, "$" and an empty string. When the object's own associations
 * have nothing to offer, the type relation is the fallback for material layer sets, material
 * profiles and property lookups. Destruct unlinks the object from its type and its property
 * relations before the base class unlinks the rest. The tree-view overrides add a node for the
 * type and one for each property set.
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
  public abstract class IfcObject : IfcObjectDefinition, IfcObjectDefinitionSelect, IfcInterface {
    //ENTITY
    //INVERSE
    internal IfcRelDefinesByObject DefinedByObject;
    /// <summary>
    /// Holds either encoded text or the sentinel; every read and write compares against the same
    /// resource-6139 string.
    /// </summary>
    internal string ObjectTypeValue = ResourceStrings.LookupString(6139);
    internal List<IfcRelDefinesByObject> DefinedByObjects = new List<IfcRelDefinesByObject>();
    private IfcRelDefinesByType typeRelation;
    internal List<IfcRelDefinesByProperties> PropertyDefinitions = new List<IfcRelDefinesByProperties>();
    public string ObjectType {
      get {
        // An unset value reads as "", so setting "" or null and reading back gives "" again, never
        // the sentinel itself.
        return ObjectTypeValue == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.DecodeString(ObjectTypeValue);
      }
      set {
        ObjectTypeValue = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.EncodeString(value);
      }
    }
    internal IfcRelDefinesByType TypeRelation {
      get { return typeRelation; }
      set { typeRelation = value; }
    }
    /// <summary>
    /// True once a type relation has been attached; SetTypeObject alone does not set typeRelation
    /// here.
    /// </summary>
    internal bool IsTyped { get { return typeRelation != null; } }
    // A user defined predefined type is written as the object type.
    internal string UserDefinedPredefinedType { get { return ObjectType; } set { ObjectType = value; } }
    public List<IfcRelDefinesByProperties> IsDefinedBy {
      get { return PropertyDefinitions; }
    }
    //INVERSE
    //ENTITY
    //METHODS
    protected IfcObject() : base() {
    }
    protected IfcObject(IfcObject obj): base (obj) {
      ObjectTypeValue = obj.ObjectTypeValue;
    }
    internal IfcObject(STPModelData a, List<int> b) : base(a, b) {
    }
    internal IfcObject(STPModelData a, IfcTypeObject b, List<int> c) : base(a, c) {
      SetTypeObject(b);
    }
    /// <summary>
    /// The IfcObjectDefinition fields are consumed first, then exactly one more field, so ipos ends
    /// just past the object type.
    /// </summary>
    protected static void parseFields(IfcObject obj, List<string> arrFields, ref int ipos) {
      IfcObjectDefinition.parseFields(obj, arrFields, ref ipos);
      IfcObject ifcObject = obj;
      List<string> list = arrFields;
      int num;
      ipos = (num = ipos) + 1;
      // Reads one field and advances the position by one; "$" gives the not-set sentinel.
      string str = list[num];
      // Decoding then re-encoding normalises the text read from the file into the form that
      // ObjectType and STPData expect.
      ifcObject.ObjectTypeValue = str == "$" ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.EncodeString(UtilityIFC.Options.DecodeString(str));
    }
    internal override string STPData() {
      // The not-set sentinel writes $; otherwise the value is written as a quoted string.
      return base.STPData() + "," + (ObjectTypeValue == ResourceStrings.LookupString(6139) ? "$" : "'" + ObjectTypeValue + "'");
    }

    /// <summary>
    /// Removes this object's record index from its type relation, then detaches it from each
    /// property relation, walking from the end of the list; when children is true, a property
    /// relation left with no related objects is destroyed too.
    /// </summary>
    public override bool Destruct(bool children) {
      if (typeRelation != null) {
        bool removed = typeRelation.objectIndices.Remove(recordIndex);
      }
      for (int i = PropertyDefinitions.Count - 1; i >= 0; i--) {
        IfcRelDefinesByProperties p = PropertyDefinitions[i];
        p.RemoveRelatedObject(this);
        if (children)
          { if (p.RelatedObjects.Count == 0)
              p.Destruct(true);
          }
      }
      return base.Destruct(children);
    }
    /// <summary>
    /// One entry per property relation, in list order, each being that relation's
    /// RelatingPropertyDefinition.
    /// </summary>
    internal override List<IfcPropertySetDefinition> GetPropertySets() {
      return PropertyDefinitions.ConvertAll<IfcPropertySetDefinition>(
          delegate (IfcRelDefinesByProperties bp) {
            return bp.RelatingPropertyDefinition;
          });
    }
    internal void AddPropertyDefinition(IfcRelDefinesByProperties a) {
      PropertyDefinitions.Add(a);
    }

    internal IfcTypeObject TypeObject {
      get { return typeRelation == null ? null : typeRelation.RelatingType; }
    }
    /// <summary>
    /// The IfcRelDefinesByType is created on the type object the first time it is needed and then
    /// reused, so every object assigned to one type joins the same relation; a null t does nothing.
    /// </summary>
    protected void SetTypeObject(IfcTypeObject t) {
      if (t != null) {
        if (t.ObjectTypeRelation == null)
          t.ObjectTypeRelation = new IfcRelDefinesByType(t, new List<int>());
        t.ObjectTypeRelation.AssignObject(this);
      }
    }

    /// <summary>
    /// Checks the object's own material first, which is either a layer set returned as is or a
    /// usage whose LayerSet is returned; for any other outcome it asks the type object, and returns
    /// null if there is none.
    /// </summary>
    internal IfcMaterialLayerSet GetMaterialLayerSet() {
      IfcMaterialSelect a = GetMaterialSelect();
      IfcMaterialSelect b = a;
      if (b != null) {
        IfcMaterialLayerSet c = b as IfcMaterialLayerSet;
        if (c != null)
          return c;
        MaterialLayerSetUsage d = b as MaterialLayerSetUsage;
        if (d != null) {
          return d.LayerSet;
        }
      }
      if (typeRelation != null) {
        IfcTypeObject t = typeRelation.RelatingType;
        if (t != null)
          return t.GetMaterialLayerSet();
      }
      return null;
    }
    /// <summary>
    /// Returns null at once when there is no own material. A profile is returned directly; a usage
    /// yields its profile set's result. The type object is asked only when the own material is
    /// neither of these, or the usage has no profile set.
    /// </summary>
    internal IfcMaterialProfile GetMaterialProfile() {
      IfcMaterialSelect a = GetMaterialSelect();
      IfcMaterialSelect c = a;
      if (c == null)
        return null;
      IfcMaterialProfile b = c as IfcMaterialProfile;
      if (b != null)
        return b;
      IfcMaterialProfileSetUsage d = c as IfcMaterialProfileSetUsage;
      if (d != null) {
        IfcMaterialProfileSet e = d.ForProfileSet;
        if (e != null) {
          return e.GetMaterialProfile();
        }
      }
      if (typeRelation != null) {
        IfcTypeObject t = typeRelation.RelatingType;
        if (t != null)
          return t.GetMaterialProfile();
      }
      return null;
    }

    /// <summary>
    /// Searches the object's own property sets before the type's, so a property set directly on the
    /// object hides a property of the same name on the type.
    /// </summary>
    internal override IfcProperty LookupProperty(string a) {
      IfcProperty b = base.LookupProperty(a);
      if (b != null)
        return b;
      return typeRelation == null ? null : typeRelation.RelatingType.LookupProperty(a);
    }
    internal override void repair() {
      ObjectTypeValue = UtilityIFC.Options.EncodeString(UtilityIFC.Options.DecodeString(ObjectTypeValue));
      base.repair();
    }
    /// <summary>
    /// The property relations write to the attributes first; base.ApplyAttributes then sets Name
    /// and ObjectId, which overrides any name a property relation may have set.
    /// </summary>
    internal override void ApplyAttributes(ObjectAttributes a) {
      for (int i = 0; i < PropertyDefinitions.Count; i++) {
        IfcRelDefinesByProperties bp = PropertyDefinitions[i];
        bp.ApplyToAttributes(a);
      }
      base.ApplyAttributes(a);
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand) {
      // The node is shown as expandable when it has a type or any property set, even if the caller
      // passed false.
      base.RequestRootNode(node, expand || typeRelation != null || PropertyDefinitions.Count > 0);
    }

    /// <summary>
    /// Child order is: the base class nodes, then the type node, then one node per property
    /// definition.
    /// </summary>
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
      base.RequestNodes(treeView, node);
      if (typeRelation != null) {
        IfcTypeObject type = typeRelation.RelatingType;
        if (type != null)
          type.RequestRootNode(node, false);
      }
      if (PropertyDefinitions.Count <= 0) {
        return;
      }
      for (int i = 0; i < PropertyDefinitions.Count; i++)
        PropertyDefinitions[i].RelatingPropertyDefinition.RequestRootNode(node, false);
    }
  }
}
