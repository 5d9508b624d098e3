/*
 * Holds the name and description shared by physical quantities and, for simple quantities, a
 * reference to a named unit, and converts them to and from comma-separated STEP fields. Reading
 * and writing use the same field order. The base parse takes name then description, and the
 * simple-quantity parse calls it first and then reads the unit reference. On the write side, each
 * STPData appends its fields after the base output. Text stays in its written form and passes
 * through UtilityIFC.Options Encode and Decode only at the property boundary.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  public abstract class IfcPhysicalQuantity : STPEntity, IfcResourceObjectSelect, IfcInterface
  {
    /// <summary>
    /// Held without quotes because STPData adds them. Empty setter input maps to "UNKNOWN", so the
    /// name is always written as a quoted string.
    /// </summary>
    internal string quantityName = "UNKNOWN";
    public override string Name 
    { get { return UtilityIFC.Options.Decode(quantityName); } 
      set { quantityName = string.IsNullOrEmpty(value) ? "UNKNOWN" : UtilityIFC.Options.Encode(value.Replace("'", "")); } }
    /// <summary>
    /// Holds the written token: "$" when unset, which Description reports as an empty string, or
    /// the text otherwise.
    /// </summary>
    internal string quantityDescription = "$";
    public string Description
    { get { return quantityDescription == "$" ? "" : UtilityIFC.Options.Decode(quantityDescription); } 
      set { quantityDescription = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.Encode(value.Replace("'", "")); } }
    // inversed attributes
    internal List<IfcExternalReferenceRelationship> externalReferences = new List<IfcExternalReferenceRelationship>(); // IfcExternalReferenceRelationship
    internal List<IfcResourceConstraintRelationship> constraintRelationships = new List<IfcResourceConstraintRelationship>(); // IfcResourceConstraintRelationship
    public List<IfcExternalReferenceRelationship> HasExternalReferences => externalReferences;
    public List<IfcResourceConstraintRelationship> HasConstraintRelationships => constraintRelationships;

    protected IfcPhysicalQuantity() { }
    /// <summary>
    /// Copies only name and description, so the relationship lists start empty on the copy.
    /// </summary>
    protected IfcPhysicalQuantity(IfcPhysicalQuantity q) 
    { quantityName = q.quantityName; quantityDescription = q.quantityDescription; }
    protected IfcPhysicalQuantity(STPModelData m, string name, string desc, List<int> genData) : base(m, genData)
    {
      if (!string.IsNullOrEmpty(name)) quantityName = name.Replace("'", "");
      // Stored with surrounding quotes because STPData writes this field unchanged, while the name
      // gets its quotes added there.
      if (!string.IsNullOrEmpty(desc)) quantityDescription = "'" + desc.Replace("'", "") + "'";
    }
    protected static void parseFields(IfcPhysicalQuantity q, List<string> arrFields, ref int ipos)
    {
      // The name token loses its quotes, while the description token is kept whole, as 'text' or
      // $, to match how STPData writes each one. Advancing ipos past both lets a subclass parse
      // continue at the next field.
      q.quantityName = arrFields[ipos++].Replace("'", "");
      q.quantityDescription = arrFields[ipos++];
    }
    internal override string STPData()
    {
      return base.STPData() + ",'" + quantityName + "'," + quantityDescription + "";
    }
  }

  public abstract class IfcPhysicalSimpleQuantity : IfcPhysicalQuantity
  { // instance attributes
    internal int unitId; // IfcNamedUnit
    /// <summary>
    /// The `as` cast yields null when the entity at unitId is not an IfcNamedUnit.
    /// </summary>
    public IfcNamedUnit Unit { get { return mModel.Entities[unitId] as IfcNamedUnit; } }

    protected IfcPhysicalSimpleQuantity() { }
    protected IfcPhysicalSimpleQuantity(IfcPhysicalSimpleQuantity q) : base(q) 
    { unitId = q.unitId; }
    protected IfcPhysicalSimpleQuantity(STPModelData m, string name, string desc, IfcNamedUnit unit, List<int> genData) : base(m, name, desc, genData)
    {
      // A null unit leaves unitId at its default of 0.
      if (unit != null) unitId = unit.StepId;
    }
    protected static void parseFields(IfcPhysicalSimpleQuantity q, List<string> arrFields, ref int ipos)
    {
      IfcPhysicalQuantity.parseFields(q, arrFields, ref ipos);
      // Must run after the base parse, because the unit is the third field, after name and
      // description.
      q.unitId = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      return base.STPData() + "," + UtilityIFC.Options.FormatRefValue(unitId);
    }
  }
}
