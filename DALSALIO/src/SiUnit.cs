/*
 * An SI unit given by an optional prefix and a unit name, built without a dimensional-exponents
 * entity. STPData appends the prefix ('$' for none, otherwise the dotted enum name) and then the
 * dotted unit name after the named-unit fields. FillFromFields reads them back in that order.
 * GetFactor turns the prefix into a power of ten through a lookup table.
 */
using System.Collections.Generic;

using System;
using DALSALIO.IFC;
using DALSALIO.Forms;

internal class IfcSIUnit : IfcNamedUnit
{
	public override string KeyWord{get{return siKeyword;}}

	#region Statics
	/// <summary>
	/// The table is indexed by the integer value of IfcSIPrefix, so its order must match that enum;
	/// the entries run from 10^18 down to 10^-18, with 1 last.
	/// </summary>
	private static double[] arrPrefixValues = new double[]
	{
		Math.Pow(10, 18), Math.Pow(10, 15), Math.Pow(10, 12), Math.Pow(10, 9),
		Math.Pow(10, 6), Math.Pow(10, 3), Math.Pow(10, 2), Math.Pow(10, 1),
		Math.Pow(10, -1), Math.Pow(10, -2), Math.Pow(10, -3), Math.Pow(10, -6),
		Math.Pow(10, -9), Math.Pow(10, -12), Math.Pow(10, -15), Math.Pow(10, -18),
		1
	};

	internal static string siKeyword = ResourceStrings.LookupString(32507);
	#endregion

	#region Variables
	private IfcSIPrefix prefix = IfcSIPrefix.NONE;
	private IfcSIUnitName name;
	#endregion

	internal IfcSIPrefix Prefix
	{
		get { return prefix; }
	}

	internal IfcSIUnitName UnitName { get { return name; } }

	#region Constructors
	internal IfcSIUnit(IfcSIUnit u)
		: base(u)
	{
		prefix = u.prefix;
		name = u.name;
	}

	internal IfcSIUnit() {}

	internal IfcSIUnit(STPModelData et, IfcUnitEnum unitEnum, IfcSIPrefix siprefix, IfcSIUnitName unitName, List<int> genData)
		:base(et, unitEnum, false, genData)
	{
		prefix = siprefix;
		name = unitName;
	}
	#endregion

	#region STPData
	internal override string STPData()
	{
		string strBase = base.STPData();
		string strSTEP = strBase;

		if(prefix == IfcSIPrefix.NONE)
		{
			strSTEP += ",$";
		}
		else
			strSTEP += ",." + prefix.ToString() + ".";

		return strSTEP += ",." + name  + ".";
	}
	#endregion

	#region ParseFields
	internal static void FillFromFields(IfcSIUnit namedUnit, List<string> arrFields, ref int ipos)
	{
		IfcNamedUnit.parseFields(namedUnit, arrFields, ref ipos);				
		string str = (arrFields[ipos++]); 

		// Any '$' in the prefix field means no prefix; otherwise quotes and dots are stripped
		// before Enum.Parse.
		if(str.Contains("$")) {namedUnit.prefix = IfcSIPrefix.NONE;}
		else {namedUnit.prefix = (IfcSIPrefix)Enum.Parse(typeof(IfcSIPrefix),str.Replace("'", "").Replace(".", ""));}

		// Single quotes and enclosing dots are stripped before Enum.Parse.
		namedUnit.name = (IfcSIUnitName)Enum.Parse(typeof(IfcSIUnitName),arrFields[ipos++].Replace("'", "").Replace(".", ""));
	}

	internal static IfcSIUnit Parse(string strDef)
	{
		IfcSIUnit aSIUnit = new IfcSIUnit();
		int ipos = 0;
		FillFromFields(aSIUnit, UtilityIFC.Options.SplitArguments(strDef), ref ipos);
		return aSIUnit;
	}
	#endregion

	#region Methods
	internal override double GetFactor()
	{
		// Example: index 5 yields 1000, and index 10 yields 0.001.
		return arrPrefixValues[(int)prefix];
	}
	#endregion

}
