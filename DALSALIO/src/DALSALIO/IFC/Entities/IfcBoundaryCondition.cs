/*
 * Keeps a boundary condition's name in its encoded STEP form, with "$" for unset, and converts it
 * through UtilityIFC.Options on each get and set; parseFields reads the raw field and STPData
 * writes it back quoted.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  /// <summary>
  /// ENTITY IfcBoundaryCondition: Name ("$" when not set).
  /// </summary>
  public abstract partial class IfcBoundaryCondition : STPEntity, IfcInterface
  {
    internal string NameValue = "$";
    public override string Name
    {
      get { return NameValue == "$" ? "" : UtilityIFC.Options.DecodeString(NameValue); }
      set { NameValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }

    protected IfcBoundaryCondition() : base() { }
    protected IfcBoundaryCondition(IfcBoundaryCondition c) : base(c) { NameValue = c.NameValue; }
    protected IfcBoundaryCondition(STPModelData m, string name, List<int> genData) : base(m, genData) { Name = name; }

    protected static void parseFields(IfcBoundaryCondition c, List<string> arrFields, ref int ipos)
    {
      // Strips every single quote, so the field 'Pin' is stored as Pin and a bare $ stays the
      // unset marker.
      c.NameValue = arrFields[ipos++].Replace("'", "");
    }
    internal override string STPData()
    {
      return NameValue == "$" ? "$" : "'" + NameValue + "'";
    }
  }
}
