/*
 * Abstract base for flow segment types: it adds no fields, delegates parsing to
 * IfcDistributionFlowElementType, and supplies a CreateSegment factory that subclasses may
 * override to build their own occurrence along a line.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

internal abstract class IfcFlowSegmentType: IfcDistributionFlowElementType
{
	protected IfcFlowSegmentType() { }
	protected IfcFlowSegmentType(IfcFlowSegmentType obj) : base(obj) { }
	protected IfcFlowSegmentType(
			STPModelData m,
			string n,
			List<int> alIDs)
			: base(m, n, alIDs)
	{ }

	protected static void ParseSegmentTypeBaseFields(IfcFlowSegmentType me, List<string> x, ref int fieldIndex)
	{
		IfcDistributionFlowElementType.parseFields(me, x, ref fieldIndex);
	}

	internal virtual IfcFlowSegment CreateSegment(
			IfcProduct product,
			IfcDistributionSystem ds,
			Line line,
			IfcCardinalPointReference cpr,
			List<int> aliasIDs)
	{
		// The default creates a plain IfcFlowSegment along the line.
		return new IfcFlowSegment(product, this, ds, line, cpr, aliasIDs);
	}
}
