/*
 * Models the cable carrier segment type, which stores a predefined type after the fields read by
 * IfcFlowSegmentType and writes them back in that order.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

internal class IfcCableCarrierSegmentType: IfcFlowSegmentType
{
	public override string KeyWord => SegmentTypeKeyword;
	internal IfcCableCarrierSegmentTypeEnum PredefinedType
	{
		get { return PredefinedTypeValue; }
		set { PredefinedTypeValue = value; }
	}
	internal IfcCableCarrierSegmentTypeEnum PredefinedTypeValue = IfcCableCarrierSegmentTypeEnum.NOTDEFINED;

	internal static string SegmentTypeKeyword = "IFCCABLECARRIERSEGMENTTYPE";

	internal IfcCableCarrierSegmentType() { }
	internal IfcCableCarrierSegmentType(IfcCableCarrierSegmentType obj) : base(obj) { PredefinedTypeValue = obj.PredefinedTypeValue; }

	/// <summary>
	/// Takes the predefined type directly, whereas the parameterless constructor leaves NOTDEFINED.
	/// </summary>
	internal IfcCableCarrierSegmentType(
			STPModelData m,
			string n,
			IfcCableCarrierSegmentTypeEnum preType,
			List<int> alIDs)
			: base(m, n, alIDs)
	{
		PredefinedTypeValue = preType;
	}

	internal static void ParseSegmentTypeFields(IfcCableCarrierSegmentType me, List<string> x, ref int fieldIndex)
	{
		IfcFlowSegmentType.ParseSegmentTypeBaseFields(me, x, ref fieldIndex); // IfcDistributionFlowElementType
		// The field must hold a dotted enum literal; $ or any other non-member makes Enum.Parse
		// throw, since no unset case is checked here.
		me.PredefinedTypeValue = (IfcCableCarrierSegmentTypeEnum)Enum.Parse(
				typeof(IfcCableCarrierSegmentTypeEnum),
				x[fieldIndex++].Replace(".", ""));
	}
	internal static IfcCableCarrierSegmentType Parse(string strDef)
	{
		IfcCableCarrierSegmentType me = new IfcCableCarrierSegmentType();
		int fieldIndex = 0;
		ParseSegmentTypeFields(me, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
		return me;
	}

	internal override string STPData()
	{
		// Always writes the dotted form, NOTDEFINED included, so the record parses back through
		// ParseSegmentTypeFields.
		return base.STPData()
				+ ",." + PredefinedTypeValue.ToString() + ".";
	}
}
