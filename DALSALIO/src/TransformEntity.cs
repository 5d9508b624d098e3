/*
 * Extends a two-reference entity with six floating-point values, under a keyword taken from the
 * resource strings. Parsing reads the base reference fields and then the six values in order.
 * STPData writes them back in the same order after the base data.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class TransformEntity : DualReferenceEntity
{
	internal static string TransformKeyword = ResourceStrings.LookupString(9572);

	public override string KeyWord
	{
		get
		{
			return TransformKeyword;
		}
	}

	internal double FirstScalar;
	internal double SecondScalar;
	internal double ThirdScalar;
	internal double FourthScalar;
	internal double FifthScalar;
	internal double SixthScalar;

	internal TransformEntity()
	{
	}
	internal TransformEntity(TransformEntity obj)
		: base(obj)
	{
		FirstScalar = obj.FirstScalar;
		SecondScalar = obj.SecondScalar;
		ThirdScalar = obj.ThirdScalar;
		FourthScalar = obj.FourthScalar;
		FifthScalar = obj.FifthScalar;
		SixthScalar = obj.SixthScalar;
	}
	internal TransformEntity(
		STPModelData modelData,
		IReferenceHolder source,
		IfcEntityBase target,
		double first,
		double second,
		double third,
		double fourth,
		double fifth,
		double sixth,
		List<int> refs)
		: base(modelData, source, target, refs)
	{
		FirstScalar = first;
		SecondScalar = second;
		ThirdScalar = third;
		FourthScalar = fourth;
		FifthScalar = fifth;
		SixthScalar = sixth;
	}

	internal static TransformEntity Parse(string strDef)
	{
		TransformEntity entity = new TransformEntity();
		int i = 0;
		ParseFieldsInto(entity, UtilityIFC.Options.SplitArguments(strDef), ref i);
		return entity;
	}

	internal static void ParseFieldsInto(
		TransformEntity entity,
		List<string> args,
		ref int i)
	{
		// The base reference fields come first and advance i, so the six values are read from
		// wherever those fields leave off.
		DualReferenceEntity.ParseReferenceFields(entity, args, ref i);
		entity.FirstScalar = UtilityIFC.Options.ParseDouble(args[i++]);
		entity.SecondScalar = UtilityIFC.Options.ParseDouble(args[i++]);
		entity.ThirdScalar = UtilityIFC.Options.ParseDouble(args[i++]);
		entity.FourthScalar = UtilityIFC.Options.ParseDouble(args[i++]);
		entity.FifthScalar = UtilityIFC.Options.ParseDouble(args[i++]);
		entity.SixthScalar = UtilityIFC.Options.ParseDouble(args[i++]);
	}

	internal override string STPData()
	{
		// The first three values are written with FormatDouble and the last three with FormatReal,
		// while ParseFieldsInto reads all six with ParseDouble. Any difference between the two
		// formatters therefore shows up only in output. Each value is preceded by the string from
		// LookupString(5752).
		return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(FirstScalar)
			+ ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(SecondScalar)
			+ ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(ThirdScalar)
			+ ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(FourthScalar)
			+ ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(FifthScalar)
			+ ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(SixthScalar);
	}
}
