/*
 * Models a filter type whose kind is parsed after the flow treatment device type fields and
 * written after them. Parse and ReadFilterTypeFields share lineIndx, so the kind is read from the
 * field that directly follows the base fields.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class FilterType : FlowTreatmentDeviceTypeBase
{
	public override string KeyWord
	{
		get
		{
			return FilterTypeKeyWord;
		}
	}
	internal IfcFilterTypeEnum FilterKind = IfcFilterTypeEnum.NOTDEFINED;

	internal FilterType()
	{
	}

	internal FilterType(FilterType f) : base(f)
	{
		FilterKind = f.FilterKind;
	}
	#region Parser

	internal static void ReadFilterTypeFields(FilterType t, List<String> strList, ref int lineIndx)
	{
		FlowTreatmentDeviceTypeBase.ParseTypeBase(t, strList, ref lineIndx);
		// Every occurrence of resource string 8080 is removed before Enum.Parse, which throws on
		// an unknown name.
		t.FilterKind = (IfcFilterTypeEnum)Enum.Parse(typeof(IfcFilterTypeEnum), strList[lineIndx++].Replace(ResourceStrings.LookupString(8080), ""));
	}
	internal static FilterType Parse(string strDef)
	{
		FilterType t = new FilterType();
		int lineIndx = 0;
		ReadFilterTypeFields(t, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
		return t;
	}

	internal override string STPData()
	{
		// The kind is written in every schema mode, NOTDEFINED included.
		return base.STPData() + ResourceStrings.LookupString(5656) + FilterKind.ToString() + ResourceStrings.LookupString(8080);
	}
	#endregion

	internal static string FilterTypeKeyWord = ResourceStrings.LookupString(11940);
}
