/*
 * Holds a material's name, description and category in their encoded STEP form, with "$" marking
 * an unset description or category. Parse reads the name and then up to two more fields. STPData
 * writes the name alone under IFC2x3 and all three fields otherwise. createOrFindMaterial finds or
 * adds a Rhino document material with the decoded name and caches its index. Tree nodes expand
 * when a representation or property entities are attached.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcMaterial: Name, Description, Category (the last two not under IFC2x3).
  /// mRhinoMaterial is the document material made for it, -1 while none.
  /// </summary>
  public partial class IfcMaterial : IfcMaterialDefinition {
    internal static string mKW = "IFCMATERIAL";
    public override string KeyWord { get { return mKW; } }

    /// <summary>
    /// The name uses "" rather than "$" because STPData always writes it quoted.
    /// </summary>
    internal string mName = "";
    internal string mDescription = "$";
    internal string mCategory = "$";
    internal int mRhinoMaterial = -1;
    internal IfcMaterialDefinitionRepresentation mHasRepresentation;
    internal List<STPEntity> mHasPropertiesSS = new List<STPEntity>();

    public override IfcMaterial Material { get { return this; } }
    public override string Name {
      get { return UtilityIFC.Options.DecodeString(mName); }
      set { mName = string.IsNullOrEmpty(value) ? "" : UtilityIFC.Options.EncodeString(value); }
    }
    public string Description {
      get { return mDescription == "$" ? "" : UtilityIFC.Options.DecodeString(mDescription); }
      set { mDescription = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }
    public string Category {
      get { return mCategory == "$" ? "" : UtilityIFC.Options.DecodeString(mCategory); }
      set { mCategory = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }

    internal IfcMaterial() : base() { }
    /// <summary>
    /// Only the three encoded strings are copied, so the copy's mRhinoMaterial keeps its initial
    /// -1.
    /// </summary>
    internal IfcMaterial(IfcMaterial m) : base(m) {
      mName = m.mName;
      mDescription = m.mDescription;
      mCategory = m.mCategory;
    }
    public IfcMaterial(STPModelData m, string name, string description, string category) : this(m, name, description, category, new List<int>()) { }
    internal IfcMaterial(STPModelData m, string name, string description, string category, List<int> genData) : base(m, genData) {
      Name = name;
      Description = description;
      Category = category;
    }

    internal static IfcMaterial Parse(string strDef) {
      IfcMaterial m = new IfcMaterial();
      int ipos = 0;
      parseFields(m, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return m;
    }
    protected static void parseFields(IfcMaterial m, List<string> arrFields, ref int ipos) {
      IfcMaterialDefinition.parseFields(m, arrFields, ref ipos);
      // Quotes are stripped, so an unset description or category keeps "$" and the getters return
      // "".
      m.mName = arrFields[ipos++].Replace("'", "");
      // An IFC2x3 file ends after the name, so both bounds checks fail and the two fields stay
      // "$".
      if (ipos < arrFields.Count)
        m.mDescription = arrFields[ipos++].Replace("'", "");
      if (ipos < arrFields.Count)
        m.mCategory = arrFields[ipos++].Replace("'", "");
    }
    internal override string STPData() {
      string s = "'" + mName + "'";
      // IFC2x3 gets only the quoted name, for example 'Steel'.
      if (mModel.ExportFlag == Schema.IFC2x3)
        return s;
      // For example, with an unset description and the category "Beam", this writes
      // 'Steel',$,'Beam'.
      return s + (mDescription == "$" ? ",$" : ",'" + mDescription + "'") + (mCategory == "$" ? ",$" : ",'" + mCategory + "'");
    }

    /// <summary>
    /// Finds the document material of this name, or adds one; its index is kept in mRhinoMaterial.
    /// </summary>
    internal int createOrFindMaterial() {
      Rhino.RhinoDoc doc = Rhino.RhinoDoc.ActiveDoc;
      // With no active document the cached index, possibly -1, is returned unchanged.
      if (doc == null)
        return mRhinoMaterial;
      // The cache is reset so the search reflects the current document; the loop condition stops
      // at the first name match.
      mRhinoMaterial = -1;
      for (int i = 0; i < doc.Materials.Count && mRhinoMaterial < 0; i++) {
        // The comparison uses the decoded Name and skips null table entries.
        if (doc.Materials[i] != null && doc.Materials[i].Name == Name)
          mRhinoMaterial = i;
      }
      if (mRhinoMaterial < 0) {
        Rhino.DocObjects.Material mat = new Rhino.DocObjects.Material();
        mat.Name = Name;
        // The index that Add returns is cached, so later lookups find this material by name.
        mRhinoMaterial = doc.Materials.Add(mat);
      }
      return mRhinoMaterial;
    }

    /// <summary>
    /// Mechanical properties of this material (IfcMechanicalMaterialProperties; the mass
    /// density is not an attribute of that entity and is left out).
    /// </summary>
    internal IfcMechanicalMaterialProperties SetMechanical(double dynamicViscosity, double youngModulus, double shearModulus, double poissonRatio, double thermalExpansion, double massDensity, List<int> genData) {
      return new IfcMechanicalMaterialProperties(this, dynamicViscosity, youngModulus, shearModulus, poissonRatio, thermalExpansion, genData);
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand) {
      // The node can expand when a representation or any property entity is attached.
      base.RequestRootNode(node, expand || mHasRepresentation != null || mHasPropertiesSS.Count > 0);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
      base.RequestNodes(treeView, node);
      if (mHasRepresentation != null)
        mHasRepresentation.RequestRootNode(node, false);
      for (int i = 0; i < mHasPropertiesSS.Count; i++)
        mHasPropertiesSS[i].RequestRootNode(node, false);
    }
  }
}
