/*
 * Flow element built either from a type and a ready representation, or from two existing ports, in
 * which case it places itself between them and creates ports of its own from them.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

internal class PortedFlowElement: IfcDistributionFlowElement
{
	public override string KeyWord => FlowElementKeyword;
	internal static string FlowElementKeyword = "IFCCABLECARRIERFITTING";


	internal enum PortKind {
		First,
		Second,
		Third,
		Fourth,
		Fifth
	}

	internal PortedFlowElement() { }
	internal PortedFlowElement(PortedFlowElement obj)
			: base(obj)
	{
	}
	internal PortedFlowElement(
			IfcProduct product,
			CableCarrierFittingTypeBase type,
			IfcRepresentationItem representation,
			IfcDistributionSystem ds,
			List<int> aliasIDs)
			: base(product, type, representation, ds, aliasIDs) { }

	internal PortedFlowElement(
		IfcProduct product,
		CableCarrierFittingTypeBase fsType,
		IfcDistributionPort p1,
		IfcDistributionPort p2,
		IfcDistributionSystem ds,
		List<int> aliasIDs) : base(product, fsType, null, ds, aliasIDs)
	{
		// Transforming the origin by each port's placement gives that port's location. Ports at
		// (0,0,0) and (2,0,0) put the element's placement at (1,0,0), relative to product.
		Point3d pt1 = Point3d.Origin;
		Point3d pt2 = Point3d.Origin;
		pt1.Transform(p1.PlacementTransform);
		pt2.Transform(p2.PlacementTransform);
		IfcLocalPlacement lp = new IfcLocalPlacement(_model,
				product,
				(pt1 + pt2) / 2,
				aliasIDs);
		// The placement records this element among its products before being assigned, so each
		// refers to the other.
		lp.Products.Add(this);
		Placement = lp;

		// New ports are made on this element from p1 and p2. Outside IFC2X3 they are also nested
		// under it through IfcRelNests, while in IFC2X3 they stay unnested.
		IfcDistributionPort dp = new IfcDistributionPort(this, p1, aliasIDs);
		IfcDistributionPort dpt = new IfcDistributionPort(this, p2, aliasIDs);
		if (ModelContext.SchemaVersion != Schema.IFC2X3)
			new IfcRelNests(this, dp, dpt, aliasIDs);
	}

	internal static void ParseFlowFields(PortedFlowElement me, List<string> x, ref int fieldIndex)
	{
		IfcDistributionFlowElement.ReadFields(me, x, ref fieldIndex);
	}
	internal static PortedFlowElement Parse(string strDef)
	{
		PortedFlowElement me = new PortedFlowElement();
		int fieldIndex = 0;
		ParseFlowFields(me, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
		return me;
	}
}
