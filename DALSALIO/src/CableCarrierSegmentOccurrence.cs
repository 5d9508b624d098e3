/*
 * Models a cable carrier segment occurrence: the flow segment's fields plus a predefined type that
 * exists only outside IFC2X3. Under IFC2X3 the keyword falls back to the flow segment's and
 * STPData adds nothing, so the record is a plain flow segment there. The four constructors pass
 * the chosen axis geometry and the type on to IfcFlowSegment unchanged. Parsing and writing both
 * handle the base fields first and then the type.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

internal class IfcCableCarrierSegment : IfcFlowSegment
{
	public override string KeyWord
	{
		get
		{
			// The schema is read on every call, so the keyword follows the current ModelContext
			// setting, not the one in force when the object was built.
			switch (ModelContext.SchemaVersion)
			{
				case Schema.IFC2X3: return base.KeyWord;
				default: return CableSegmentOccurrenceKeyword;
			}
		}
	}

	public IfcCableCarrierSegmentTypeEnum PredefinedType
	{
		get { return PredefinedTypeValue; }
		set { PredefinedTypeValue = value; }
	}

	internal IfcCableCarrierSegmentTypeEnum PredefinedTypeValue = IfcCableCarrierSegmentTypeEnum.NOTDEFINED;

	internal static string CableSegmentOccurrenceKeyword = "IFCCABLECARRIERSEGMENT";

	internal IfcCableCarrierSegment() { }
	internal IfcCableCarrierSegment(IfcCableCarrierSegment obj) : base(obj) { PredefinedTypeValue = obj.PredefinedTypeValue; }

	// Constructor 1 : where Localplacement is defined by Line Position
	internal IfcCableCarrierSegment(
			IfcProduct product,
			IfcCableCarrierSegmentType fsType,
			Line segmentAxis,
			IfcCardinalPointReference cpr,
			IfcDistributionSystem ds,
			List<int> aliasIDs)
			: base(product, fsType, ds, segmentAxis, cpr, aliasIDs) { }

	// Constructor 2 : where Localplacement is defined by Polyline Position based
	internal IfcCableCarrierSegment(
			IfcProduct product,
			IfcCableSegmentType fsType,
			Polyline segmentAxis,
			IfcDistributionSystem ds,
			List<int> aliasIDs)
			: base(product, fsType, ds, segmentAxis, aliasIDs) { }

	// Constructor 3 : where Localplacement is defined by Arc Based Curve Position
	internal IfcCableCarrierSegment(
			IfcProduct product,
			IfcCableCarrierSegmentType fsType,
			Arc segmentAxis,
			IfcCardinalPointReference cpr,
			IfcDistributionSystem ds,
			List<int> aliasIDs)
			: base(product, fsType, ds, segmentAxis, cpr, aliasIDs) { }

	// Constructor 4 : where Localplacement is defined by Curve Position based
	internal IfcCableCarrierSegment(
			IfcProduct product,
			IfcCableCarrierSegmentType fsType,
			Curve segmentAxis,
			IfcCardinalPointReference cpr,
			IfcDistributionSystem ds,
			List<int> aliasIDs)
			: base(product, fsType, ds, segmentAxis, cpr, aliasIDs) { }

	internal static void ParseSegmentOccurrenceFields(IfcCableCarrierSegment me, List<string> x, ref int fieldIndex)
	{
		IfcFlowSegment.ParseSegmentFields(me, x, ref fieldIndex);
		var predefinedType = x[fieldIndex++];
		// Only a dotted value such as .NOTDEFINED. is parsed, with its dots removed; $ or another
		// undotted value leaves NOTDEFINED. A dotted name that is not an enum member makes
		// Enum.Parse throw.
		if (predefinedType[0] == '.') // Enum is defined
			me.PredefinedTypeValue = (IfcCableCarrierSegmentTypeEnum)Enum.Parse(
				typeof(IfcCableCarrierSegmentTypeEnum),
				predefinedType.Replace(".", ""));
	}
	internal static IfcCableCarrierSegment Parse(string strDef)
	{
		IfcCableCarrierSegment me = new IfcCableCarrierSegment();
		int sIndex = 0;
		ParseSegmentOccurrenceFields(me, UtilityIFC.Options.parseFields(strDef), ref sIndex);
		return me;
	}

	internal override string STPData()
	{
		string s = base.STPData();
		switch (ModelContext.SchemaVersion)
		{
			case Schema.IFC2X3: break;
			default:
				{
					// NOTDEFINED is written as $, which parsing maps back to NOTDEFINED.
					if (PredefinedTypeValue == IfcCableCarrierSegmentTypeEnum.NOTDEFINED)
						s += ",$";
					else
						s += ",." + PredefinedTypeValue.ToString() + ".";
					break;
				}
		}
		return s;
	}
}
