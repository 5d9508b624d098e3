/*
 * Models the cable carrier fitting type, reading the type-base fields and then a predefined type,
 * and writing them back in the same order.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

internal class CableCarrierFittingType: CableCarrierFittingTypeBase
{
	public override string KeyWord => FittingTypeKeyword;
	
	internal IfcCableCarrierFittingTypeEnum FittingPredefinedType = IfcCableCarrierFittingTypeEnum.NOTDEFINED;

	internal static string FittingTypeKeyword = "IFCCABLECARRIERFITTINGTYPE";

	internal CableCarrierFittingType() { }
	internal CableCarrierFittingType(CableCarrierFittingType obj) : base(obj) { FittingPredefinedType = obj.FittingPredefinedType; }

	internal static void ParseFittingTypeFields(CableCarrierFittingType me, List<string> x, ref int fieldIndex)
	{
		CableCarrierFittingTypeBase.ParseTypeBaseFields(me, x, ref fieldIndex); // IfcDistributionFlowElementType
		// Unlike the occurrence, this field must be a dotted enum literal; any other text,
		// including $, makes Enum.Parse throw.
		me.FittingPredefinedType = (IfcCableCarrierFittingTypeEnum)Enum.Parse(
				typeof(IfcCableCarrierFittingTypeEnum),
				x[fieldIndex++].Replace(".", ""));
	}
	internal static CableCarrierFittingType Parse(string strDef)
	{
		CableCarrierFittingType me = new CableCarrierFittingType();
		int fieldIndex = 0;
		ParseFittingTypeFields(me, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
		return me;
	}

	internal override string STPData()
	{
		// The type is always written in dotted form, NOTDEFINED included, so the output parses
		// back through ParseFittingTypeFields.
		return base.STPData()
				+ ",." + FittingPredefinedType.ToString() + ".";
	}
}
