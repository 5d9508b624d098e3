/*
 * Models a flow meter type: the distribution flow element type fields followed by a predefined
 * kind. Parse creates a blank type and runs ReadFlowMeterTypeFields. That method first calls
 * DistributionFlowElementType.ReadTypeFields, then parses the next field as the kind. STPData
 * writes the kind after the base output in every schema mode.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class FlowMeterType : DistributionFlowElementType
{
	public override string KeyWord
	{
		get
		{
            return FlowMeterTypeKeyWord;
		}
	}
	internal IfcFlowMeterTypeEnum PredefinedType
	{
		get { return FlowMeterTypeKind; }
		set { FlowMeterTypeKind = value; }
	}
    internal IfcFlowMeterTypeEnum FlowMeterTypeKind = IfcFlowMeterTypeEnum.NOTDEFINED;
	#region constructors
	internal FlowMeterType() : base()
	{
	}

	internal FlowMeterType(FlowMeterType t) : base(t)
	{
		FlowMeterTypeKind = t.FlowMeterTypeKind;
	}
	/// <summary>
	/// The second argument is passed to the base as the name, and the kind is stored afterwards.
	/// </summary>
	internal FlowMeterType(STPModelData m, string a, IfcFlowMeterTypeEnum t, List<int> genData)
		: base(m, a, genData)
	{
		FlowMeterTypeKind = t;
	}

	#endregion

	#region Parser

	internal static void ReadFlowMeterTypeFields(FlowMeterType t, List<String> strList, ref int lineIndx)
	{
		DistributionFlowElementType.ReadTypeFields(t, strList, ref lineIndx);
		// This field is required. After every occurrence of resource string 8080 is removed,
		// Enum.Parse throws on a value that is not a member name.
		t.FlowMeterTypeKind = (IfcFlowMeterTypeEnum)Enum.Parse(typeof(IfcFlowMeterTypeEnum), strList[lineIndx++].Replace(ResourceStrings.LookupString(8080), ""));
	}
	internal static FlowMeterType Parse(string strDef)
	{
		FlowMeterType t = new FlowMeterType();
		int lineIndx = 0;
		ReadFlowMeterTypeFields(t, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
		return t;
	}
	internal override string STPData()
	{
		// NOTDEFINED is written like any other kind, between resources 5656 and 8080.
		return base.STPData() + ResourceStrings.LookupString(5656) + FlowMeterTypeKind.ToString() + ResourceStrings.LookupString(8080);
	}
	#endregion

	internal static string FlowMeterTypeKeyWord = ResourceStrings.LookupString(8483);
}
