/*
 * Extends the conversion-based unit with one real-valued offset, which is read and written after
 * all inherited fields. Parse and STPData chain to the base versions and append the offset.
 * GetFactor is inherited, so the factor still comes from the measure alone.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
using DALSALIO.Forms;

internal class ConversionBasedUnitWithOffset : IfcConversionBasedUnit
{
	public override string KeyWord{get{return offsetUnitKeyword;}}

	#region Variables
	internal static string offsetUnitKeyword = ResourceStrings.LookupString(32472);

	internal double conversionOffset;
	#endregion

	#region Constructors
	internal ConversionBasedUnitWithOffset(ConversionBasedUnitWithOffset u) : base(u)
	{
		conversionOffset = u.conversionOffset;
	}

	internal ConversionBasedUnitWithOffset() {}

	internal ConversionBasedUnitWithOffset(IfcUnitEnum unitEnum, string strName, IfcMeasureWithUnit measure, double conv, List<int> genData)
		: base(unitEnum, strName, measure, genData)
	{
		this.conversionOffset = conv;
	}

	internal static ConversionBasedUnitWithOffset Parse(string strDef)
	{
		ConversionBasedUnitWithOffset aConversionBasedUnit = new ConversionBasedUnitWithOffset();
		int ipos = 0;
		FillFromFields(aConversionBasedUnit, UtilityIFC.Options.SplitArguments(strDef), ref ipos);
		return aConversionBasedUnit;
	}

	internal static void FillFromFields(ConversionBasedUnitWithOffset conversionBasedUnit, List<string> arrFields, ref int ipos)
	{
		IfcConversionBasedUnit.FillFromFields(conversionBasedUnit, arrFields, ref ipos);

		// The offset is the last field: dimensions, unit type, name, measure and offset, read from
		// ipos 0, leave ipos at 5.
		conversionBasedUnit.conversionOffset = UtilityIFC.Options.parseReal(arrFields[ipos++]);
	}
	#endregion

	#region STPData
	internal override string STPData()
	{
		return base.STPData() + "," + UtilityIFC.Options.streamReal(conversionOffset);
	}
	#endregion

}
