/*
 * Binds a named parameter to one model entity and writes it as a step record after the base
 * attributes. The entity is held by its index, not as an object.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  /// <summary>
  /// A named parameter bound to an entity, with the step file, solving definition and line the
  /// link was read from, and the validation switches.
  /// </summary>
  internal partial class IfcParametricValueSelect : ParametricValueSelect
  {
    internal static string EntityKeyword = "IFCPARAMETRICVALUESELECT";
    public override string KeyWord { get { return EntityKeyword; } }
    internal string Name6, Path, SolvingGH;
    internal int EntityIndex, LineNumber;
    internal bool DeepValidation, QuietFail, MsrValidation, StpPrecision;

    internal IfcParametricValueSelect(STPModelData model, string name, string path, STPEntity entity, string solvingGH, int lineNumber, bool deepValidation, bool quietFail, bool msrValidation, bool stpPrecision, List<int> genData)
      : base(model, genData)
    {
      Name6 = name; Path = path; SolvingGH = solvingGH; LineNumber = lineNumber;
      // A null entity is stored as index 0.
      EntityIndex = entity == null ? 0 : entity.Index;
      DeepValidation = deepValidation; QuietFail = quietFail; MsrValidation = msrValidation; StpPrecision = stpPrecision;
    }

    internal override string STPData()
    {
      IfcValueConverter o = UtilityIFC.Options;
      // Order: the base attributes, then the quoted name and path, the entity reference, the
      // quoted solving definition, the line number, and the four switches in declaration order.
      return base.STPData() + ",'" + o.Encode(Name6) + "','" + o.Encode(Path) + "'," + o.FormatIndex(EntityIndex) + ",'" + o.Encode(SolvingGH) + "'," + LineNumber
        + "," + o.FormatBool(DeepValidation) + "," + o.FormatBool(QuietFail) + "," + o.FormatBool(MsrValidation) + "," + o.FormatBool(StpPrecision);
    }
  }
}
