/*
 * Models a furnishing element type with no fields beyond IfcElementType. Parse creates a blank
 * instance and hands the field list to IfcElementType.parseFields through ReadElementTypeFields.
 * The copy constructor relies entirely on the base copy.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcFurnishingElementType : IfcElementType
{
	public override string KeyWord
	{
		get
		{
			return ElementTypeKeyWord;
		}
	}
	internal IfcFurnishingElementType() : base()
	{
	}

	internal IfcFurnishingElementType(IfcFurnishingElementType copy) : base(copy)
	{
	}
	internal IfcFurnishingElementType(STPModelData m, string Name, List<int> genData)
		: base(m, Name, genData)
	{
	}
	/// <summary>
	/// Reads only the base type fields, so lineIndx ends just after them.
	/// </summary>
	internal static void ReadElementTypeFields(IfcFurnishingElementType f, List<String> strList, ref int lineIndx)
	{
		IfcElementType.parseFields(f, strList, ref lineIndx);
	}
	internal static IfcFurnishingElementType Parse(string strDef)
	{
		IfcFurnishingElementType f = new IfcFurnishingElementType();
		int lineIndx = 0;
		ReadElementTypeFields(f, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
		return f;
	}

	/// <summary>
	/// The keyword is fixed at type load and does not depend on schema mode.
	/// </summary>
	internal static string ElementTypeKeyWord = ResourceStrings.LookupString(8600);
}
