/*
 * Abstract STEP entity base; only the model-data constructor reaches STPEntity, and ParseFields
 * reads no fields.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

abstract class StpEntityBase : STPEntity
{
	protected StpEntityBase () { }
	protected StpEntityBase (StpEntityBase pc) { }
    protected StpEntityBase(STPModelData m, List<int> genData) : base(m, genData) { }

    protected static void ParseFields(StpEntityBase e, List<string> arrFields, ref int ipos)
	{
	}
}
