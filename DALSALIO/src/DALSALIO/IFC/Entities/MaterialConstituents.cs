/*
 * Holds material constituents and the sets that group them. A constituent names one material by
 * index, with a fraction written as "$" when it is 0 and read back as 0 from "$"; a set stores its
 * constituents' indices and takes its Material from the first. Both parse their fields by fixed
 * position with no base fields read first, and STPData writes them back in the same order.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
  /// <summary>
  /// ENTITY IfcMaterialConstituent: Name, Description, Material, Fraction (0 written as $),
  /// Category.
  /// </summary>
  public partial class IfcMaterialConstituent : IfcMaterialDefinition
  {
    internal static string ConstituentKeyWord = "IFCMATERIALCONSTITUENT";
    public override string KeyWord { get { return ConstituentKeyWord; } }

    /// <summary>
    /// "$" marks an unset text value; only the name is encoded, while description and category are
    /// kept with single quotes removed.
    /// </summary>
    internal string NameValue = "$", DescriptionValue = "$", Category = "$";
    internal int MaterialIndex;
    internal double Fraction;
    /// <summary>
    /// Resolved on each read; gives null when the indexed entity is not an IfcMaterial.
    /// </summary>
    public override IfcMaterial Material { get { return mModel.Entities[MaterialIndex] as IfcMaterial; } }
    public override string Name
    {
      get { return NameValue == "$" ? "" : UtilityIFC.Options.DecodeString(NameValue); }
      set { NameValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }

    internal IfcMaterialConstituent() { }
    internal IfcMaterialConstituent(IfcMaterialConstituent c) : base(c)
    {
      NameValue = c.NameValue; DescriptionValue = c.DescriptionValue; Category = c.Category;
      MaterialIndex = c.MaterialIndex; Fraction = c.Fraction;
    }
    internal IfcMaterialConstituent(string name, string description, IfcMaterial material, double fraction, string category)
      : this(name, description, material, fraction, category, new List<int>()) { }
    /// <summary>
    /// The model is taken from the material, so material must not be null.
    /// </summary>
    internal IfcMaterialConstituent(string name, string description, IfcMaterial material, double fraction, string category, List<int> genData)
      : base(material.Model, genData)
    {
      Name = name;
      if (!string.IsNullOrEmpty(description)) DescriptionValue = description.Replace("'", "");
      MaterialIndex = material.Index;
      Fraction = fraction;
      if (!string.IsNullOrEmpty(category)) Category = category.Replace("'", "");
    }

    internal static IfcMaterialConstituent Parse(string strDef)
    {
      IfcMaterialConstituent c = new IfcMaterialConstituent();
      // Fields are read at positions 0 to 4, so the definition must carry all five.
      List<string> f = UtilityIFC.Options.SplitFields(strDef);
      c.NameValue = f[0].Replace("'", "");
      c.DescriptionValue = f[1].Replace("'", "");
      c.MaterialIndex = UtilityIFC.Options.ParseId(f[2]);
      // "$" reads as 0, matching STPData, so a fraction of 0 and an unset one cannot be told
      // apart.
      c.Fraction = f[3] == "$" ? 0 : UtilityIFC.Options.ParseDouble(f[3]);
      c.Category = f[4].Replace("'", "");
      return c;
    }
    internal override string STPData()
    {
      // Example: fraction 0.25 is written after the material id through FormatDouble; fraction 0
      // is written as $.
      return (NameValue == "$" ? "$" : "'" + NameValue + "'") + (DescriptionValue == "$" ? ",$" : ",'" + DescriptionValue + "'")
        + "," + UtilityIFC.Options.FormatId(MaterialIndex) + (Fraction == 0 ? ",$" : "," + UtilityIFC.Options.FormatDouble(Fraction))
        + (Category == "$" ? ",$" : ",'" + Category + "'");
    }
  }

  /// <summary>
  /// ENTITY IfcMaterialConstituentSet: Name, Description, MaterialConstituents.
  /// </summary>
  public partial class IfcMaterialConstituentSet : IfcMaterialDefinition
  {
    internal static string ConstituentSetKeyWord = "IFCMATERIALCONSTITUENTSET";
    public override string KeyWord { get { return ConstituentSetKeyWord; } }

    internal string NameValue = "$", DescriptionValue = "$";
    internal List<int> ConstituentIndices = new List<int>();
    /// <summary>
    /// A new list on each read; entries that are not constituents become null.
    /// </summary>
    internal List<IfcMaterialConstituent> MaterialConstituents { get { return ConstituentIndices.ConvertAll(i => mModel.Entities[i] as IfcMaterialConstituent); } }
    /// <summary>
    /// The material of the first constituent, or null.
    /// </summary>
    public override IfcMaterial Material { get { return ConstituentIndices.Count == 0 ? null : MaterialConstituents[0].Material; } }
    public override string Name
    {
      get { return NameValue == "$" ? "" : UtilityIFC.Options.DecodeString(NameValue); }
      set { NameValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }

    internal IfcMaterialConstituentSet() { }
    internal IfcMaterialConstituentSet(IfcMaterialConstituentSet s) : base(s)
    {
      NameValue = s.NameValue; DescriptionValue = s.DescriptionValue;
      // Copied, so the two sets' index lists stay independent.
      ConstituentIndices = new List<int>(s.ConstituentIndices);
    }
    /// <summary>
    /// The model is taken from the first constituent, so the list must not be empty.
    /// </summary>
    internal IfcMaterialConstituentSet(string name, string description, List<IfcMaterialConstituent> constituents)
      : this(name, description, constituents, new List<int>()) { }
    internal IfcMaterialConstituentSet(string name, string description, List<IfcMaterialConstituent> constituents, List<int> genData)
      : base(constituents[0].Model, genData)
    {
      Name = name;
      if (!string.IsNullOrEmpty(description)) DescriptionValue = description.Replace("'", "");
      // Only the indices are kept; a null constituent in the list throws here.
      ConstituentIndices = constituents.ConvertAll(c => c.Index);
    }

    internal static IfcMaterialConstituentSet Parse(string strDef)
    {
      IfcMaterialConstituentSet s = new IfcMaterialConstituentSet();
      List<string> f = UtilityIFC.Options.SplitFields(strDef);
      s.NameValue = f[0].Replace("'", "");
      s.DescriptionValue = f[1].Replace("'", "");
      // "$" gives an empty set, which STPData writes back as $.
      s.ConstituentIndices = f[2] == "$" ? new List<int>() : UtilityIFC.Options.ParseIdList(f[2]);
      return s;
    }
    internal override string STPData()
    {
      string c = "";
      // Example: indices 3 and 7 give ,( then both formatted ids with a comma between, then ).
      for (int i = 0; i < ConstituentIndices.Count; i++)
        c += (i == 0 ? "" : ",") + UtilityIFC.Options.FormatId(ConstituentIndices[i]);
      return (NameValue == "$" ? "$" : "'" + NameValue + "'") + (DescriptionValue == "$" ? ",$" : ",'" + DescriptionValue + "'")
        + (ConstituentIndices.Count == 0 ? ",$" : ",(" + c + ")");
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
      base.RequestNodes(treeView, node);
      // Each constituent is added under this node as its own unexpanded root.
      foreach (int i in ConstituentIndices)
        mModel.Entities[i].RequestRootNode(node, false);
    }
  }
}
