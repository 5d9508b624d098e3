/*
 * Shared base for fitting types: field parsing goes straight to IfcDistributionFlowElementType,
 * and CreateFitting places an instance of the type's first representation map.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

internal abstract class CableCarrierFittingTypeBase: IfcDistributionFlowElementType
{
	protected CableCarrierFittingTypeBase() { }
	protected CableCarrierFittingTypeBase(CableCarrierFittingTypeBase obj) : base(obj) { }
	protected CableCarrierFittingTypeBase(
			STPModelData m,
			string n,
			List<int> alIDs)
			: base(m, n, alIDs)
	{ }

	protected static void ParseTypeBaseFields(CableCarrierFittingTypeBase me, List<string> x, ref int fieldIndex)
	{
		IfcDistributionFlowElementType.parseFields(me, x, ref fieldIndex);
	}

	internal IfcElement CreateFitting(
		IfcProduct product,
		Plane pln,
		IfcDistributionSystem ds,
		List<int> aliasIDs,
		out IfcRepresentationItem fs)
	{
		// The plane becomes a transformation operator, so the mapped item draws
		// RepresentationMaps[0] at that plane; the type must hold at least one map. The mapped
		// item goes back to the caller through fs as well as into the new element.
		IfcCartesianTransformationOperator3D transformOperator = new IfcCartesianTransformationOperator3D(_model, pln, aliasIDs);
		fs = new IfcMappedItem(RepresentationMaps[0], transformOperator, aliasIDs);
		return new PortedFlowElement(product, this, fs, ds, aliasIDs);
	}
}
