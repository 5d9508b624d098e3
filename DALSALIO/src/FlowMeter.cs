/*
 * Models a flow meter element with a predefined kind. Parsing goes through
 * IfcDistributionFlowElement.ReadFields for the shared fields, then reads one field for the kind.
 * In IFC4 mode the keyword and the written kind are specific to flow meters. Otherwise both come
 * from the base behaviour.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class FlowMeter : FlowElementSubType
{
	public override string KeyWord
	{
		get
		{
			// Outside IFC4 the keyword comes from the FlowElementSubType base.
			return UseIfc4 ? FlowMeterKeyWord : base.KeyWord;
		}
	}

	internal IfcFlowMeterTypeEnum PredefinedType
	{
		get { return FlowMeterKind; }
		set { FlowMeterKind = value; }
	}
	internal IfcFlowMeterTypeEnum FlowMeterKind = IfcFlowMeterTypeEnum.NOTDEFINED;

    #region constructors

    internal FlowMeter() : base()
	{
	}

	internal FlowMeter(FlowMeter m) : base(m)
	{
		FlowMeterKind = m.FlowMeterKind;
	}
	internal FlowMeter(IfcProduct a, FlowMeterType type, IfcRepresentationItem b, IfcDistributionSystem c, List<int> genData)
		: base(a, type, b, c, genData)
	{
	}
    #endregion

    #region Parser
    internal static void ReadFlowMeterFields(FlowMeter m, List<String> strList, ref int lineIndx)
	{
		// The base fields are read through IfcDistributionFlowElement.ReadFields, not through
		// FlowElementSubType.
		IfcDistributionFlowElement.ReadFields(m, strList, ref lineIndx);
		string fieldStr = strList[lineIndx++];
		// Only a field starting with '.' sets the kind, with its first and last characters
		// dropped: ".NOTDEFINED." gives "NOTDEFINED". An empty field throws here.
		if (fieldStr[0] == '.')
		{
			m.FlowMeterKind = (IfcFlowMeterTypeEnum)Enum.Parse(typeof(IfcFlowMeterTypeEnum), fieldStr.Substring(1, fieldStr.Length - 2));
		}
	}
	internal static FlowMeter Parse(string strDef)
	{
		FlowMeter m = new FlowMeter();
		int lineIndx = 0;
		ReadFlowMeterFields(m, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
		return m;
    }
    #endregion

    #region Write Step File
    internal override string STPData()
	{
		// Outside IFC4 nothing is appended. In IFC4, NOTDEFINED writes resource 6051, and any
		// other kind writes resource 5656, then the name, then resource 8080.
		return base.STPData() + (UseIfc4 == false ? "" : (FlowMeterKind == IfcFlowMeterTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + FlowMeterKind.ToString() + ResourceStrings.LookupString(8080)));
	}
	#endregion

	internal static string FlowMeterKeyWord = ResourceStrings.LookupString(8500);
}
