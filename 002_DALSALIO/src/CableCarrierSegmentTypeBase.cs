using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

/// <summary>
/// Shared base for segment types able to create straight-line occurrences.
/// </summary>
internal abstract class CableCarrierSegmentTypeBase: IfcDistributionFlowElementType
{
	protected CableCarrierSegmentTypeBase() { }
	protected CableCarrierSegmentTypeBase(CableCarrierSegmentTypeBase obj) : base(obj) { }
	protected CableCarrierSegmentTypeBase(
			STPModelData m,
			string n,
			List<int> alIDs)
			: base(m, n, alIDs)
	{ }

	protected static void ParseSegmentTypeBaseFields(CableCarrierSegmentTypeBase me, List<string> x, ref int fieldIndex)
	{
		IfcDistributionFlowElementType.parseFields(me, x, ref fieldIndex);
	}

	/// <summary>
	/// Virtual so derived types can return their own occurrence class.
	/// </summary>
	internal virtual CableCarrierSegment __n7251274eafa01bbf49e54d46(
			IfcProduct product,
			IfcDistributionSystem ds,
			Line line,
			IfcCardinalPointReference cpr,
			List<int> aliasIDs)
	{
		// The default creates a plain CableCarrierSegment along the line.
		CableCarrierSegment cablecarriersegment = new CableCarrierSegment(product, this, ds, line, cpr, aliasIDs);

		return cablecarriersegment;
	}
}
