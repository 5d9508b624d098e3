/*
 * Models a fire suppression terminal, a flow terminal with a predefined kind. Parse runs
 * ReadFireSuppressionFields, which calls IfcFlowTerminal.ReadTerminalFields to consume the
 * terminal fields before reading the kind from the next field. In IFC4 mode both the keyword and
 * the written kind are specific to this type. Otherwise the object behaves like its flow terminal
 * base.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
internal class IfcFireSuppressionTerminal : IfcFlowTerminal
{
	public override string KeyWord
	{
		get
		{
			// Outside IFC4 this falls back to whatever keyword the flow terminal base reports.
			return UseIfc4 ? FireSuppressionKeyWord : base.KeyWord;
		}
	}
	public IfcFireSuppressionTerminalTypeEnum PredefinedType
	{
		get { return FireSuppressionKind; }
		set { FireSuppressionKind = value; }
	}
	internal IfcFireSuppressionTerminalTypeEnum FireSuppressionKind = IfcFireSuppressionTerminalTypeEnum.NOTDEFINED;

	internal IfcFireSuppressionTerminal() : base()
	{
	}

	internal IfcFireSuppressionTerminal(IfcFireSuppressionTerminal t) : base(t)
	{
		FireSuppressionKind = t.FireSuppressionKind;
	}
	/// <summary>
	/// null is passed to the base between the type and the representation.
	/// </summary>
	internal IfcFireSuppressionTerminal(IfcProduct a, IfcFireSuppressionTerminalType type,
		IfcRepresentationItem b, List<int> genData)
		: base(a, type, null, b, genData)
	{
	}

	#region Parser

	internal static void ReadFireSuppressionFields(IfcFireSuppressionTerminal s, List<String> strList, ref int lineIndx)
	{
		IfcFlowTerminal.ReadTerminalFields(s, strList, ref lineIndx);
		string fieldStr = strList[lineIndx++];
		// The kind is taken only from a field that starts with '.'. The first and last characters
		// are dropped, so ".NOTDEFINED." gives "NOTDEFINED". An empty field throws before the
		// check.
		if (fieldStr[0] == '.')
		{
			s.FireSuppressionKind = (IfcFireSuppressionTerminalTypeEnum)Enum.Parse(
				typeof(IfcFireSuppressionTerminalTypeEnum), fieldStr.Substring(1, fieldStr.Length - 2));
		}
	}
	internal static IfcFireSuppressionTerminal Parse(string strDef)
	{
		IfcFireSuppressionTerminal s = new IfcFireSuppressionTerminal();
		int lineIndx = 0;
		ReadFireSuppressionFields(s, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
		return s;
	}

	#endregion

	#region StepFileWriter

	internal override string STPData()
	{
		// Outside IFC4 nothing is added. A NOTDEFINED kind adds resource 6051. Any other kind adds
		// resource 5656, then the name, then resource 8080.
		return base.STPData() + (UseIfc4 == false ? "" :
			(FireSuppressionKind == IfcFireSuppressionTerminalTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) :
			ResourceStrings.LookupString(5656) + FireSuppressionKind.ToString() + ResourceStrings.LookupString(8080)));
	}
	#endregion

	internal static string FireSuppressionKeyWord = ResourceStrings.LookupString(8530);
}
}
