/*
 * Models a cable carrier fitting occurrence that reads and writes its STEP record, adding a
 * predefined type after the fields handled by IfcDistributionFlowElement. Parse fills a fresh
 * instance through ParseFittingFields, and STPData appends the type after the base output, so both
 * must keep the same field order. The extra field exists only outside IFC2X3, where the keyword
 * also switches.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

internal class CableCarrierFitting: PortedFlowElement
{
	public override string KeyWord
	{
		get
		{
			switch (ModelContext.SchemaVersion)
			{
				case Schema.IFC2X3: return base.KeyWord;
				default: return CableFittingKeyword;
			}
		}
	}

	public IfcCableCarrierFittingTypeEnum PredefinedType
	{
		get { return PredefinedTypeValue; }
		set { PredefinedTypeValue = value; }
	}

	internal IfcCableCarrierFittingTypeEnum PredefinedTypeValue = IfcCableCarrierFittingTypeEnum.NOTDEFINED;

	internal static string CableFittingKeyword = "IFCCABLECARRIERFITTING";

	internal CableCarrierFitting() { }
	internal CableCarrierFitting(CableCarrierFitting obj) : base(obj) { PredefinedTypeValue = obj.PredefinedTypeValue; }

	internal CableCarrierFitting(
			IfcProduct product,
			CableCarrierFittingType fsType,
			IfcRepresentationItem representation,
			IfcDistributionSystem ds,
			List<int> aliasIDs)
			: base(product, fsType, representation, ds, aliasIDs) { }

	internal static void ParseFittingFields(CableCarrierFitting me, List<string> x, ref int fieldIndex)
	{
		IfcDistributionFlowElement.ReadFields(me, x, ref fieldIndex);
		var predefinedType = x[fieldIndex++];
		// A '$' or other undotted value leaves NOTDEFINED in place. A dotted literal such as
		// .NOTDEFINED. is stripped of its dots and must match an enum name, or Enum.Parse throws.
		if (predefinedType[0] == '.') // Enum is defined
			me.PredefinedTypeValue = (IfcCableCarrierFittingTypeEnum)Enum.Parse(
					typeof(IfcCableCarrierFittingTypeEnum),
					predefinedType.Replace(".", ""));
	}
	internal static CableCarrierFitting Parse(string strDef)
	{
		CableCarrierFitting me = new CableCarrierFitting();
		int fieldIndex = 0;
		ParseFittingFields(me, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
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
					// NOTDEFINED is written as $, which ParseFittingFields reads back as
					// NOTDEFINED, so the value survives a round trip.
					if (PredefinedTypeValue == IfcCableCarrierFittingTypeEnum.NOTDEFINED)
						s += ",$";
					else
						s += ",." + PredefinedTypeValue.ToString() + ".";
					break;
				}
		}
		return s;
	}
}
