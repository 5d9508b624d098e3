/*
 * Models a generic flow segment occurrence whose STEP record carries only the
 * IfcDistributionFlowElement fields. The constructors differ only in how the axis geometry is
 * supplied: a line, arc or curve with a cardinal point reference is passed to the base class,
 * while a polyline is turned into a shape here. Parse fills a fresh instance through
 * ParseSegmentFields, which IfcCableCarrierSegment reuses before reading its own field.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

/// <summary>
/// https://standards.buildingsmart.org/IFC/RELEASE/IFC4_2/HTML/schema/ifcsharedbldgserviceelements/lexical/ifcflowsegment.htm
/// </summary>
internal class IfcFlowSegment: IfcDistributionFlowElement
{
	public override string KeyWord => SegmentKeyword;

	internal enum SegmentKind {
			First,
			Second,
			Third,
			Fourth }

	internal static string SegmentKeyword = "IFCFLOWSEGMENT";

	internal IfcFlowSegment() { }
	internal IfcFlowSegment(IfcFlowSegment obj)
			: base(obj)
	{
	}
	internal IfcFlowSegment(
			IfcProduct product,
			IfcDistributionFlowElementType fsType,
			IfcRepresentationItem representation,
			IfcDistributionSystem ds,
			List<int> aliasIDs)
			: base(product, fsType, representation, ds, aliasIDs) { }

	// variant
	internal IfcFlowSegment(
		IfcProduct product,
		IfcFlowSegmentType fsType,
		IfcDistributionSystem ds,
		Line line,
		IfcCardinalPointReference cpr,
		List<int> aliasIDs) : base(product, fsType, ds, line, cpr, aliasIDs)
	{
	}

	// variant
	internal IfcFlowSegment(
		IfcProduct product,
		IfcFlowSegmentType fsType,
		IfcDistributionSystem ds,
		Polyline polyline,
		List<int> aliasIDs) : base(product, ds, fsType, aliasIDs)
	{
		// The polyline is wrapped in an IfcPolyline and passed, with empty name and description,
		// to a product shape that receives this segment; no cardinal point reference applies to
		// this variant.
		IfcProductDefinitionShape shape = new IfcProductDefinitionShape("", "",
					new IfcPolyline(_model, polyline, aliasIDs),
					this, aliasIDs);
	}

	// variant
	internal IfcFlowSegment(
		IfcProduct product,
		IfcFlowSegmentType fsType,
		IfcDistributionSystem ds,
		Arc arc,
		IfcCardinalPointReference cpr,
		List<int> aliasIDs) : base(product, fsType, ds, arc, cpr, aliasIDs)
	{
	}

	// variant
	internal IfcFlowSegment(
		IfcProduct product,
		IfcFlowSegmentType fsType,
		IfcDistributionSystem ds,
		Curve arc,
		IfcCardinalPointReference cpr,
		List<int> aliasIDs) : base(product, fsType, ds, arc, cpr, aliasIDs)
	{
	}

	internal static void ParseSegmentFields(IfcFlowSegment me, List<string> x, ref int fieldIndex)
	{
		// Reads no fields of its own, so fieldIndex ends right after the base fields, where
		// subclasses continue.
		IfcDistributionFlowElement.ReadFields(me, x, ref fieldIndex);
	}
	internal static IfcFlowSegment Parse(string strDef)
	{
		IfcFlowSegment me = new IfcFlowSegment();
		int fieldIndex = 0;
		ParseSegmentFields(me, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
		return me;
	}
}
