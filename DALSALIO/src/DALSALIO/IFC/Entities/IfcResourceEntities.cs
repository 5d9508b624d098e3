/*
 * Defines three abstract bases for resource entities: external references, resource-level
 * relationships and constraints. Each keeps its text attributes in raw written form, with "$" for
 * an unset value, and exposes Name (and Description) through properties that decode on read and
 * encode on write, mapping "$" to and from the empty string. parseFields or ReadConstraintFields
 * read the attributes by position with a shared counter, and STPData writes them back in that
 * order, quoting set values and writing "$" bare.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
  /// <summary>
  /// ENTITY IfcExternalReference: Location, Identification, Name ("$" when not set).
  /// </summary>
  public abstract partial class IfcExternalReference : STPEntity, IfcResourceObjectSelect, IfcInterface
  {
    /// <summary>
    /// Stored without quotes; "$" marks a value not set and is written without quotes by STPData.
    /// </summary>
    internal string Location = "$";
    internal string Identification = "$";
    internal string NameValue = "$";
    public override string Name
    {
      get { return NameValue == "$" ? "" : UtilityIFC.Options.DecodeString(NameValue); }
      // Setting null or empty stores "$", so the getter then returns "" and STPData writes $.
      set { NameValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }

    // Relationships that reference this object, and those in which it is the relating reference.
    internal List<IfcExternalReferenceRelationship> ExternalReferences = new List<IfcExternalReferenceRelationship>();
    internal List<IfcExternalReferenceRelationship> HasExternalReferenceRelationships_inverse = new List<IfcExternalReferenceRelationship>();
    internal List<IfcResourceConstraintRelationship> ConstraintRelationships = new List<IfcResourceConstraintRelationship>();
    /// <summary>
    /// These return the field lists themselves, so changes made through them change the fields.
    /// </summary>
    public List<IfcExternalReferenceRelationship> HasExternalReferences { get { return ExternalReferences; } }
    public List<IfcResourceConstraintRelationship> HasConstraintRelationships { get { return ConstraintRelationships; } }

    protected IfcExternalReference() : base() { }
    protected IfcExternalReference(IfcExternalReference r) : base(r)
    {
      Location = r.Location;
      Identification = r.Identification;
      NameValue = r.NameValue;
    }
    protected IfcExternalReference(STPModelData m, string location, string identification, string name, List<int> genData) : base(m, genData)
    {
      // Single quotes are removed so STPData's own quoting stays well formed; null or empty leaves
      // the value at "$".
      if (!string.IsNullOrEmpty(location)) Location = location.Replace("'", "");
      if (!string.IsNullOrEmpty(identification)) Identification = identification.Replace("'", "");
      Name = name;
    }

    protected static void parseFields(IfcExternalReference r, List<string> arrFields, ref int ipos)
    {
      // Quotes are stripped from each field, so an unset "$" stays "$"; the counter moves past
      // three fields for subtypes to continue from.
      r.Location = arrFields[ipos++].Replace("'", "");
      r.Identification = arrFields[ipos++].Replace("'", "");
      r.NameValue = arrFields[ipos++].Replace("'", "");
    }
    internal override string STPData()
    {
      // Example: Location "$", Identification "A1" and no name give $,'A1',$.
      return (Location == "$" ? "$" : "'" + Location + "'") + (Identification == "$" ? ",$" : ",'" + Identification + "'")
        + (NameValue == "$" ? ",$" : ",'" + NameValue + "'");
    }
  }

  /// <summary>
  /// ENTITY IfcResourceLevelRelationship: Name, Description ("$" when not set).
  /// </summary>
  public abstract partial class IfcResourceLevelRelationship : STPEntity, IfcInterface
  {
    internal string NameValue = "$";
    internal string DescriptionValue = "$";
    public override string Name
    {
      get { return NameValue == "$" ? "" : UtilityIFC.Options.DecodeString(NameValue); }
      set { NameValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }
    public string Description
    {
      get { return DescriptionValue == "$" ? "" : UtilityIFC.Options.DecodeString(DescriptionValue); }
      set { DescriptionValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }

    protected IfcResourceLevelRelationship() : base() { }
    protected IfcResourceLevelRelationship(IfcResourceLevelRelationship r) : base(r)
    {
      NameValue = r.NameValue;
      DescriptionValue = r.DescriptionValue;
    }
    /// <summary>
    /// The setters turn null or empty into "$" and encode anything else.
    /// </summary>
    protected IfcResourceLevelRelationship(STPModelData m, string name, string description, List<int> genData) : base(m, genData)
    {
      Name = name;
      Description = description;
    }

    protected static void parseFields(IfcResourceLevelRelationship r, List<string> arrFields, ref int ipos)
    {
      r.NameValue = arrFields[ipos++].Replace("'", "");
      r.DescriptionValue = arrFields[ipos++].Replace("'", "");
    }
    internal override string STPData()
    {
      return (NameValue == "$" ? "$" : "'" + NameValue + "'") + (DescriptionValue == "$" ? ",$" : ",'" + DescriptionValue + "'");
    }
  }

  /// <summary>
  /// ENTITY IfcConstraint: Name, Description, ConstraintGrade, ConstraintSource, CreatingActor,
  /// CreationTime, UserDefinedGrade. ConstraintRelationships lists the relationships that apply it.
  /// </summary>
  public abstract partial class IfcConstraint : STPEntity, IfcInterface
  {
    internal string NameValue = "$";
    internal string DescriptionValue = "$";
    internal IfcConstraintEnum ConstraintGrade = IfcConstraintEnum.NOTDEFINED;
    internal string ConstraintSource = "$";
    /// <summary>
    /// 0 means no creating actor; the tree view methods test for a value above 0.
    /// </summary>
    internal int CreatingActorIndex;
    internal string CreationTime = "$";
    internal string UserDefinedGrade = "$";
    internal List<IfcResourceConstraintRelationship> ConstraintRelationships = new List<IfcResourceConstraintRelationship>();
    public override string Name
    {
      get { return NameValue == "$" ? "" : UtilityIFC.Options.DecodeString(NameValue); }
      set { NameValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }
    public string Description
    {
      get { return DescriptionValue == "$" ? "" : UtilityIFC.Options.DecodeString(DescriptionValue); }
      set { DescriptionValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }

    protected IfcConstraint() : base() { }
    protected IfcConstraint(IfcConstraint c) : base(c)
    {
      NameValue = c.NameValue;
      DescriptionValue = c.DescriptionValue;
      ConstraintGrade = c.ConstraintGrade;
      ConstraintSource = c.ConstraintSource;
      CreatingActorIndex = c.CreatingActorIndex;
      CreationTime = c.CreationTime;
      UserDefinedGrade = c.UserDefinedGrade;
    }
    protected IfcConstraint(STPModelData m, string name, string description, IfcConstraintEnum grade, string source, IfcActorSelect creator, string userGrade, List<int> genData)
      : base(m, genData)
    {
      Name = name;
      Description = description;
      ConstraintGrade = grade;
      if (!string.IsNullOrEmpty(source)) ConstraintSource = source.Replace("'", "");
      // A null creator leaves the index at 0, which STPData still writes through FormatId.
      if (creator != null) CreatingActorIndex = creator.Index;
      if (!string.IsNullOrEmpty(userGrade)) UserDefinedGrade = userGrade.Replace("'", "");
    }

    /// <summary>
    /// Reads the seven constraint attributes in declared order; no base reader is called first, so
    /// the counter must start at the constraint's first attribute.
    /// </summary>
    protected static void ReadConstraintFields(IfcConstraint c, List<string> arrFields, ref int ipos)
    {
      c.NameValue = arrFields[ipos++].Replace("'", "");
      c.DescriptionValue = arrFields[ipos++].Replace("'", "");
      // The grade arrives as a dotted name such as .NOTDEFINED.; Enum.Parse throws if the stripped
      // name is not in IfcConstraintEnum.
      c.ConstraintGrade = (IfcConstraintEnum)Enum.Parse(typeof(IfcConstraintEnum), arrFields[ipos++].Replace(".", ""));
      c.ConstraintSource = arrFields[ipos++].Replace("'", "");
      c.CreatingActorIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
      c.CreationTime = arrFields[ipos++].Replace("'", "");
      c.UserDefinedGrade = arrFields[ipos++].Replace("'", "");
    }
    internal override string STPData()
    {
      // Writes the fields in the order ReadConstraintFields reads them, with the grade between
      // dots and the actor id through FormatId even when it is 0.
      return (NameValue == "$" ? "$" : "'" + NameValue + "'") + (DescriptionValue == "$" ? ",$" : ",'" + DescriptionValue + "'")
        + ",." + ConstraintGrade.ToString() + "." + (ConstraintSource == "$" ? ",$" : ",'" + ConstraintSource + "'")
        + "," + UtilityIFC.Options.FormatId(CreatingActorIndex) + (CreationTime == "$" ? ",$" : ",'" + CreationTime + "'")
        + (UserDefinedGrade == "$" ? ",$" : ",'" + UserDefinedGrade + "'");
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
      // The node is asked to expand whenever there is a creating actor, whatever the caller
      // passed.
      base.RequestRootNode(node, expand || CreatingActorIndex > 0);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
      base.RequestNodes(treeView, node);
      // The actor entity is added under this node as its own unexpanded root.
      if (CreatingActorIndex > 0)
        mModel.Entities[CreatingActorIndex].RequestRootNode(node, false);
    }
  }
}
