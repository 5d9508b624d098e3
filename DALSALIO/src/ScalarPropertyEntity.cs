/*
 * Holds a five-field entity whose keyword comes from the resource strings: two integers, a
 * floating-point measure, a link and a trailing integer. Parse and STPData handle the fields in
 * the same order, and the constructor taking model data fills them directly.
 */
using System.Collections.Generic;
using System;
using DALSALIO.IFC;

internal class ScalarPropertyEntity : DALSALIO.IFC.STPEntity
{
	internal static string ScalarKeyword = ResourceStrings.LookupString(9593);

	public override string KeyWord
	{
		get
		{
			return ScalarKeyword;
		}
	}

	internal int firstIndex;
	internal int secondIndex;
	internal double measure;
	internal int thirdIndex;
	internal int fourthValue;

	internal ScalarPropertyEntity()
	{
	}
	internal ScalarPropertyEntity(ScalarPropertyEntity obj)
	{
		firstIndex = obj.firstIndex;
		secondIndex = obj.secondIndex;
		measure = obj.measure;
		thirdIndex = obj.thirdIndex;
		fourthValue = obj.fourthValue;
	}
	internal ScalarPropertyEntity(
		STPModelData modelData,
		int first,
		int second,
		int value,
		SequencePosition position,
		int fourth,
		List<int> refs)
		: base(modelData, refs)
	{
		firstIndex = first;
		secondIndex = second;
		// The integer value is widened and stored in the double measure.
		measure = value;
		// A null position leaves thirdIndex at 0.
		if (position != null)
		{
			thirdIndex = position.Index;
		}
		fourthValue = fourth;
	}

	internal static void ParseFieldsInto(
		ScalarPropertyEntity entity,
		List<string> args,
		ref int i)
	{
		// firstIndex and fourthValue use int.Parse, which throws FormatException on text that is
		// not an integer and reads under the current culture. The other fields go through the
		// shared UtilityIFC parsers.
		entity.firstIndex = int.Parse(args[i++]);
		entity.secondIndex = UtilityIFC.Options.ParseInteger(args[i++]);
		entity.measure = UtilityIFC.Options.ParseDouble(args[i++]);
		entity.thirdIndex = UtilityIFC.Options.ParseLink(args[i++]);
		entity.fourthValue = int.Parse(args[i++]);
	}

	internal static ScalarPropertyEntity Parse(string strDef)
	{
		ScalarPropertyEntity entity = new ScalarPropertyEntity();
		int i = 0;
		ParseFieldsInto(entity, UtilityIFC.Options.SplitArguments(strDef), ref i);
		return entity;
	}

	internal override string STPData()
	{
		// Each field is preceded by the string from LookupString(5752), in the order
		// ParseFieldsInto reads them. The measure goes through FormatDouble and thirdIndex through
		// FormatLink.
		return base.STPData() + ResourceStrings.LookupString(5752) + firstIndex
			+ ResourceStrings.LookupString(5752) + secondIndex
			+ ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(measure)
			+ ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatLink(thirdIndex)
			+ ResourceStrings.LookupString(5752) + fourthValue;
	}
}
