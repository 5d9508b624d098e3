/*
 * Models a fire suppression terminal type with a predefined kind, read and written after the flow
 * terminal type fields. Parse starts from a blank instance. ReadFireSuppressionTypeFields lets
 * IfcFlowTerminalType.parseFields advance lineIndx, then always parses the following field as the
 * kind. STPData appends the kind in every schema mode.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
internal class IfcFireSuppressionTerminalType : IfcFlowTerminalType
{
	public override string KeyWord
	{
		get
		{
			return FireSuppressionTypeKeyWord;
		}
	}
	/// <summary>
	/// Gives internal access to the same backing field used by the parser and the writer.
	/// </summary>
	internal IfcFireSuppressionTerminalTypeEnum PredefinedType
	{
		get { return FireSuppressionTypeKind; }
		set { FireSuppressionTypeKind = value; }
	}
	internal IfcFireSuppressionTerminalTypeEnum FireSuppressionTypeKind = IfcFireSuppressionTerminalTypeEnum.NOTDEFINED;
	internal IfcFireSuppressionTerminalType() : base()
	{
	}

	internal IfcFireSuppressionTerminalType(IfcFireSuppressionTerminalType copy) : base(copy)
	{
		this.FireSuppressionTypeKind = copy.FireSuppressionTypeKind;
	}
	/// <summary>
	/// Sets the kind after the base constructor has stored the model, name and genData.
	/// </summary>
	internal IfcFireSuppressionTerminalType(STPModelData m, string name, IfcFireSuppressionTerminalTypeEnum type, List<int> genData)
		: base(m, name, genData)
	{
		FireSuppressionTypeKind = type;
	}
	#region Parser

	internal static void ReadFireSuppressionTypeFields(IfcFireSuppressionTerminalType t, List<String> strList, ref int lineIndx)
	{
		IfcFlowTerminalType.parseFields(t, strList, ref lineIndx);
		// The kind field is required. After every occurrence of resource string 8080 is removed,
		// Enum.Parse throws if the text is not a member name.
		t.FireSuppressionTypeKind = (IfcFireSuppressionTerminalTypeEnum)Enum.Parse(typeof(IfcFireSuppressionTerminalTypeEnum), strList[lineIndx++].Replace(ResourceStrings.LookupString(8080), ""));
	}
	internal static IfcFireSuppressionTerminalType Parse(string strDef)
	{
		IfcFireSuppressionTerminalType t = new IfcFireSuppressionTerminalType();
		int lineIndx = 0;
		ReadFireSuppressionTypeFields(t, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
		return t;
	}

	internal override string STPData()
	{
		// The kind is written between resources 5656 and 8080 even when it is NOTDEFINED.
		return base.STPData() + ResourceStrings.LookupString(5656) + FireSuppressionTypeKind.ToString() + ResourceStrings.LookupString(8080);
	}
	#endregion

	internal static string FireSuppressionTypeKeyWord = ResourceStrings.LookupString(8527);
}
}
