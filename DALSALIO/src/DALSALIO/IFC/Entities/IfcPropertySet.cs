/*
 * Reads and writes property sets, single-value properties and simple quantities as step records.
 * Each type parses by splitting the record and passing the field list and a shared position down
 * its chain of parseFields. Each level takes its own fields and leaves the position for the next,
 * and STPData appends in the same order. A property set holds its properties as step ids, resolves
 * them through the model on each access, and shows them as child nodes in the tree view. Single
 * values can be copied onto a baked object as user strings.
 */
using System;
using System.Collections.Generic;
using Rhino.DocObjects;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
  /// <summary>
  /// ENTITY IfcPropertySet: HasProperties SET [1:?] OF IfcProperty, kept as step ids.
  /// </summary>
  public partial class IfcPropertySet : IfcPropertySetDefinition
  {
    internal static string PropertySetKeyWord = "IFCPROPERTYSET";
    public override string KeyWord { get { return PropertySetKeyWord; } }

    /// <summary>
    /// Step ids of the properties; their order is kept in the output.
    /// </summary>
    internal List<int> PropertyIndices = new List<int>();
    /// <summary>
    /// Rebuilt on each call; an id that is not a property gives a null entry rather than being
    /// dropped.
    /// </summary>
    public List<IfcProperty> HasProperties { get { return PropertyIndices.ConvertAll(i => mModel.Entities[i] as IfcProperty); } }
    // Other names of the set's defines-by-properties relation and of linking a type to the set.
    internal IfcRelDefinesByProperties DefinesOccurrence { get { return DefinesByProperties; } }
    internal IfcRelDefinesByProperties IfcProperties { get { return DefinesByProperties; } }
    internal void IfcDefines(IfcTypeObject t) { AddTypeObject(t); }

    internal IfcPropertySet() { }
    /// <summary>
    /// The index list is copied, so adding to the copy's list leaves the original unchanged.
    /// </summary>
    internal IfcPropertySet(IfcPropertySet p) : base(p) { PropertyIndices = new List<int>(p.PropertyIndices); }
    /// <summary>
    /// The model is taken from the first property, so the list must not be empty.
    /// </summary>
    internal IfcPropertySet(string name, List<IfcProperty> properties, List<int> genData) : base(properties[0].Model, name, genData)
    {
      // Stores only the indices; the property objects themselves are not kept.
      PropertyIndices = properties.ConvertAll(p => p.Index);
    }

    /// <summary>
    /// The first property of that name, ignoring case, or null.
    /// </summary>
    internal IfcProperty FindProperty(string name)
    {
      // Goes through HasProperties, so each call resolves every id again.
      foreach (IfcProperty p in HasProperties)
      {
        // Null entries from unresolved ids are skipped; the compare ignores case, so Width matches
        // WIDTH.
        if (p != null && string.Compare(p.Name, name, true) == 0)
          return p;
      }
      return null;
    }

    internal static IfcPropertySet Parse(string strDef)
    {
      IfcPropertySet p = new IfcPropertySet();
      int ipos = 0;
      parseFields(p, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return p;
    }
    protected static void parseFields(IfcPropertySet p, List<string> arrFields, ref int ipos)
    {
      ReadFields(p, arrFields, ref ipos);
      // Reads the id list that follows the fields ReadFields consumed.
      p.PropertyIndices = UtilityIFC.Options.ParseIdList(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      string s = "";
      // Joins the ids with commas; an empty list gives () after the base fields.
      for (int i = 0; i < PropertyIndices.Count; i++)
        s += (i == 0 ? "" : ",") + UtilityIFC.Options.FormatId(PropertyIndices[i]);
      return base.STPData() + ",(" + s + ")";
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
      // A set with properties expands even when the caller passed false.
      base.RequestRootNode(node, expand || PropertyIndices.Count > 0);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
      base.RequestNodes(treeView, node);
      // Each listed id gets an unexpanded child node, in list order; the entity is looked up
      // directly in the table.
      foreach (int i in PropertyIndices)
        mModel.Entities[i].RequestRootNode(node, false);
    }
  }

  /// <summary>
  /// ENTITY IfcPropertySingleValue: NominalValue (a typed value, or $), Unit.
  /// </summary>
  public partial class IfcPropertySingleValue : IfcSimpleProperty
  {
    internal static string mKW = "IFCPROPERTYSINGLEVALUE";
    public override string KeyWord { get { return mKW; } }

    internal IfcValue NominalValue;
    /// <summary>
    /// Another name for propertyName; reading or writing it changes the same value.
    /// </summary>
    internal string identifier { get { return propertyName; } set { propertyName = value; } }
    internal int UnitIndex;
    /// <summary>
    /// Looked up on each access; null when the id is not a unit.
    /// </summary>
    public IfcUnit Unit { get { return mModel.Entities[UnitIndex] as IfcUnit; } }

    internal IfcPropertySingleValue() { }
    internal IfcPropertySingleValue(IfcPropertySingleValue p) : base(p)
    {
      NominalValue = p.NominalValue;
      UnitIndex = p.UnitIndex;
    }
    internal IfcPropertySingleValue(STPModelData m, string name, string description, IfcValue value, IfcUnit unit, List<int> genData)
      : base(m, name, description, genData)
    {
      NominalValue = value;
      // Without a unit, UnitIndex stays 0.
      if (unit != null)
        UnitIndex = unit.Index;
    }

    internal static IfcPropertySingleValue Parse(string strDef)
    {
      IfcPropertySingleValue p = new IfcPropertySingleValue();
      int ipos = 0;
      parseFields(p, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return p;
    }
    protected static void parseFields(IfcPropertySingleValue p, List<string> arrFields, ref int ipos)
    {
      IfcSimpleProperty.parseFields(p, arrFields, ref ipos);
      string s = arrFields[ipos++];
      // $ leaves no value; anything else is read as an inline typed value.
      p.NominalValue = s == "$" ? null : STPEntity.ParseInlineValue(s);
      p.UnitIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      // A null value is written as $; otherwise the value writes itself, such as
      // IFCPOSITIVERATIOMEASURE(0.5) for a positive ratio.
      return base.STPData() + "," + (NominalValue == null ? "$" : NominalValue.ToString()) + "," + UtilityIFC.Options.FormatId(UnitIndex);
    }

    /// <summary>
    /// The value is put on the baked object as a user string under the property name.
    /// </summary>
    internal override void setAtts(ObjectAttributes atts)
    {
      // Skipped when there is no value or its inner value is null; otherwise the value's text is
      // stored under the property's Name.
      if (NominalValue != null && NominalValue.Value != null)
        atts.SetUserString(Name, NominalValue.Value.ToString());
    }
  }

  /// <summary>
  /// The simple quantities: Value and Formula after the unit. Each one below only names its
  /// keyword.
  /// </summary>
  public abstract partial class IfcPhysicalQuantityValue : IfcPhysicalSimpleQuantity
  {
    internal double Value;
    /// <summary>
    /// $ marks a missing formula; STPData writes it bare, not quoted.
    /// </summary>
    internal string Formula = "$";

    protected IfcPhysicalQuantityValue() { }
    protected IfcPhysicalQuantityValue(IfcPhysicalQuantityValue q) : base(q)
    {
      Value = q.Value;
      Formula = q.Formula;
    }
    protected IfcPhysicalQuantityValue(STPModelData m, string name, string description, IfcNamedUnit unit, double value, string formula, List<int> genData)
      : base(m, name, description, unit, genData)
    {
      Value = value;
      if (!string.IsNullOrEmpty(formula))
        Formula = formula.Replace("'", "");
    }

    protected static void parseFields(IfcPhysicalQuantityValue q, List<string> arrFields, ref int ipos)
    {
      IfcPhysicalSimpleQuantity.parseFields(q, arrFields, ref ipos);
      q.Value = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
      // The formula field is optional: when the record ends after the value, as the IFC2x3 output
      // of STPData does, it stays $. A read formula loses its quotes, so 'L*W' becomes L*W.
      q.Formula = ipos < arrFields.Count ? arrFields[ipos++].Replace("'", "") : "$";
    }
    internal override string STPData()
    {
      // IFC2x3 exports end after the value; otherwise a formula L*W is written as ,'L*W' and a
      // missing one as ,$.
      return base.STPData() + "," + UtilityIFC.Options.FormatDouble(Value) + (mModel.ExportFlag == Schema.IFC2x3 ? "" : Formula == "$" ? ",$" : ",'" + Formula + "'");
    }
  }

  public partial class IfcQuantityArea : IfcPhysicalQuantityValue
  {
    internal static string AreaKeyWord = "IFCQUANTITYAREA";
    public override string KeyWord { get { return AreaKeyWord; } }
    internal IfcQuantityArea() { }
    internal IfcQuantityArea(IfcQuantityArea q) : base(q) { }
    internal IfcQuantityArea(STPModelData m, string name, string description, IfcNamedUnit unit, double value, string formula, List<int> genData)
      : base(m, name, description, unit, value, formula, genData) { }
    /// <summary>
    /// Creates an empty quantity and fills it through the inherited parseFields, so value and
    /// formula handling is shared by all the quantity types.
    /// </summary>
    internal static IfcQuantityArea Parse(string strDef)
    {
      IfcQuantityArea q = new IfcQuantityArea();
      int ipos = 0;
      parseFields(q, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return q;
    }
  }

  public partial class IfcQuantityLength : IfcPhysicalQuantityValue
  {
    internal static string LengthKeyWord = "IFCQUANTITYLENGTH";
    public override string KeyWord { get { return LengthKeyWord; } }
    internal IfcQuantityLength() { }
    internal IfcQuantityLength(IfcQuantityLength q) : base(q) { }
    internal IfcQuantityLength(STPModelData m, string name, string description, IfcNamedUnit unit, double value, string formula, List<int> genData)
      : base(m, name, description, unit, value, formula, genData) { }
    internal static IfcQuantityLength Parse(string strDef)
    {
      IfcQuantityLength q = new IfcQuantityLength();
      int ipos = 0;
      parseFields(q, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return q;
    }
  }

  public partial class IfcQuantityVolume : IfcPhysicalQuantityValue
  {
    internal static string VolumeKeyWord = "IFCQUANTITYVOLUME";
    public override string KeyWord { get { return VolumeKeyWord; } }
    internal IfcQuantityVolume() { }
    internal IfcQuantityVolume(IfcQuantityVolume q) : base(q) { }
    internal IfcQuantityVolume(STPModelData m, string name, string description, IfcNamedUnit unit, double value, string formula, List<int> genData)
      : base(m, name, description, unit, value, formula, genData) { }
    internal static IfcQuantityVolume Parse(string strDef)
    {
      IfcQuantityVolume q = new IfcQuantityVolume();
      int ipos = 0;
      parseFields(q, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return q;
    }
  }

  public partial class IfcQuantityCount : IfcPhysicalQuantityValue
  {
    internal static string CountKeyWord = "IFCQUANTITYCOUNT";
    public override string KeyWord { get { return CountKeyWord; } }
    internal IfcQuantityCount() { }
    internal IfcQuantityCount(IfcQuantityCount q) : base(q) { }
    internal IfcQuantityCount(STPModelData m, string name, string description, IfcNamedUnit unit, double value, string formula, List<int> genData)
      : base(m, name, description, unit, value, formula, genData) { }
    internal static IfcQuantityCount Parse(string strDef)
    {
      IfcQuantityCount q = new IfcQuantityCount();
      int ipos = 0;
      parseFields(q, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return q;
    }
  }

  public partial class IfcQuantityTime : IfcPhysicalQuantityValue
  {
    internal static string TimeKeyWord = "IFCQUANTITYTIME";
    public override string KeyWord { get { return TimeKeyWord; } }
    internal IfcQuantityTime() { }
    internal IfcQuantityTime(IfcQuantityTime q) : base(q) { }
    internal IfcQuantityTime(STPModelData m, string name, string description, IfcNamedUnit unit, double value, string formula, List<int> genData)
      : base(m, name, description, unit, value, formula, genData) { }
    internal static IfcQuantityTime Parse(string strDef)
    {
      IfcQuantityTime q = new IfcQuantityTime();
      int ipos = 0;
      parseFields(q, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return q;
    }
  }
}

/// <summary>
/// IfcQuantityWeight.
/// </summary>
internal partial class QuantityWeight : DALSALIO.IFC.IfcPhysicalQuantityValue
{
  /// <summary>
  /// The class sits outside the namespace, so the model types it uses are named in full.
  /// </summary>
  internal static string WeightKeyWord = "IFCQUANTITYWEIGHT";
  public override string KeyWord { get { return WeightKeyWord; } }
  internal QuantityWeight() { }
  internal QuantityWeight(QuantityWeight q) : base(q) { }
  internal QuantityWeight(DALSALIO.IFC.STPModelData m, string name, string description, DALSALIO.IFC.IfcNamedUnit unit, double value, string formula, System.Collections.Generic.List<int> genData)
    : base(m, name, description, unit, value, formula, genData) { }
  internal static QuantityWeight Parse(string strDef)
  {
    QuantityWeight q = new QuantityWeight();
    int ipos = 0;
    parseFields(q, DALSALIO.IFC.UtilityIFC.Options.SplitFields(strDef), ref ipos);
    return q;
  }
}
