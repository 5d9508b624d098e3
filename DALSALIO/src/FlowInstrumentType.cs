/*
 * Models a flow instrument type that adds a predefined kind to the distribution control element
 * type fields. Parse creates a blank instance and runs ReadFlowInstrumentTypeFields over the field
 * list. The kind is the field just after those read by
 * IfcDistributionControlElementType.parseFields. STPData writes the kind unconditionally after the
 * base text.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcFlowInstrumentType : IfcDistributionControlElementType
{
	public override string KeyWord
	{
		get
		{
			return FlowInstrumentTypeKeyWord;
		}
	}
	internal IfcFlowInstrumentTypeEnum PredefinedType
	{
		get { return FlowInstrumentTypeKind; }
		set { FlowInstrumentTypeKind = value; }
	}
	internal IfcFlowInstrumentTypeEnum FlowInstrumentTypeKind = IfcFlowInstrumentTypeEnum.NOTDEFINED;
	#region constructors
	internal IfcFlowInstrumentType() : base()
	{ }
	internal IfcFlowInstrumentType(IfcFlowInstrumentType o) : base(o)
	{
		this.FlowInstrumentTypeKind = o.FlowInstrumentTypeKind;
	}
	/// <summary>
	/// The kind is assigned after the base constructor has handled the model, name and genData.
	/// </summary>
	internal IfcFlowInstrumentType(STPModelData m, string Name, IfcFlowInstrumentTypeEnum type, List<int> genData)
		: base(m, Name, genData)
	{
		FlowInstrumentTypeKind = type;
	}

	#endregion

	#region Parser
	internal static void ReadFlowInstrumentTypeFields(IfcFlowInstrumentType t, List<String> strList, ref int lineIndx)
	{
		IfcDistributionControlElementType.parseFields(t, strList, ref lineIndx);
		// No prefix check is made. Every occurrence of resource string 8080 is removed, and
		// Enum.Parse throws on anything that is not a member name.
		t.FlowInstrumentTypeKind = (IfcFlowInstrumentTypeEnum)Enum.Parse(typeof(IfcFlowInstrumentTypeEnum), strList[lineIndx++].Replace(ResourceStrings.LookupString(8080), ""));
	}
	internal static IfcFlowInstrumentType Parse(string strDef)
	{
		IfcFlowInstrumentType t = new IfcFlowInstrumentType();
		int lineIndx = 0;
		ReadFlowInstrumentTypeFields(t, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
		return t;
	}
	internal override string STPData()
	{
		// Always appends resource 5656, the kind name and resource 8080, in every schema mode.
		return base.STPData() + ResourceStrings.LookupString(5656) + FlowInstrumentTypeKind.ToString() + ResourceStrings.LookupString(8080);
	}
	#endregion

	internal static string FlowInstrumentTypeKeyWord = ResourceStrings.LookupString(8478);
}
