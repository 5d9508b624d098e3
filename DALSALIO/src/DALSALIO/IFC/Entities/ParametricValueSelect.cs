using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Base of the parametric entities (measure definitions and values, formulas) that a formula takes
/// as operands.
/// </summary>
internal abstract partial class ParametricValueSelect : STPEntity, IIfcParametricValueSelect
{
    protected ParametricValueSelect() { }
    protected ParametricValueSelect(STPModelData m, List<int> genData) : base(m, genData) { }
}
