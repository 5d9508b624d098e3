/*
 * Defines two property entities with a fixed order for their STEP fields: section properties with
 * a section type and two profile indices, and reinforcing bar properties with measures, a role, a
 * surface index and a list of bend indices. Each Parse fills a blank instance from a split line,
 * and STPData writes the fields back in the order they were read.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Parameters required for section properties as defined by DWG.SCI in accordance with CIS/2 v2.0
/// </summary>
internal class SectionProperties : IfcPropertyBase
{
	internal static string SectionPropertiesKeyword = "IFCSECTIONPROPERTIES";
	public override string KeyWord => SectionPropertiesKeyword;
	/// <summary>
	/// Start and end profiles are held as indices into the model's entity list.
	/// </summary>
	internal IfcSectionTypeEnum SectionType;
	internal int StartProfileIndex;
	internal int EndProfileIndex;
	internal SectionProperties() { }
	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="a">SectionProperties to duplicate</param>
	internal SectionProperties(SectionProperties a)
	{
		SectionType = a.SectionType;
		StartProfileIndex = a.StartProfileIndex;
		EndProfileIndex = a.EndProfileIndex;
	}
	internal static SectionProperties Parse(string strDef)
	{
		SectionProperties ret = new SectionProperties();
		int ipos = 0;
		ParseSectionFields(ret, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
		return ret;
	}
	internal static void ParseSectionFields(SectionProperties c, List<string> arrFields, ref int ipos)
	{
		// Dots and "$" are stripped before Enum.Parse, so ".NAME." becomes "NAME"; an unset "$"
		// leaves an empty string, and Enum.Parse throws on that.
		IfcSectionTypeEnum ifcSTE = (IfcSectionTypeEnum)Enum.Parse(typeof(IfcSectionTypeEnum), arrFields[ipos++].Replace(".", "").Replace("$", ""));
		c.StartProfileIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		c.EndProfileIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		// The section type is parsed first but stored last, so a failed enum lookup throws before
		// any field of c is set.
		c.SectionType = ifcSTE;
	}
	internal override string STPData()
	{
		return base.STPData() + "." + SectionType.ToString() + "." + "," + UtilityIFC.Options.WriteIndex(StartProfileIndex) + "," + UtilityIFC.Options.WriteIndex(EndProfileIndex);
	}
}
/// <summary>
/// Parameters required for the generalized reinforcing bar definition as defined by DWG.SCI in conformance with CIS/2 v2.0
/// </summary>
internal class ReinforcingBarDefinition : IfcPropertyBase
{
	internal static string ReinforcingBarKeyword = "IFCREINFORCINGBARPROPERTIES";
	public override string KeyWord => ReinforcingBarKeyword;
	internal double NominalDiameter;
	internal double CrossSectionArea;
	internal double BarLength;
	internal IfcReinforcingBarRoleEnum BarRole = IfcReinforcingBarRoleEnum.NOTDEFINED;
	internal int BarSurface;
	/// <summary>
	/// Indices of bend entities; starts empty, so an instance with no bends writes "()".
	/// </summary>
	internal List<int> Bends = new List<int>();
	internal ReinforcingBarDefinition() { }
	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="a">ReinforcingBarDefinition to duplicate</param>
	internal ReinforcingBarDefinition(ReinforcingBarDefinition a)
	{
		NominalDiameter = a.NominalDiameter;
		CrossSectionArea = a.CrossSectionArea;
		BarLength = a.BarLength;
		BarRole = a.BarRole;
		BarSurface = a.BarSurface;
		Bends = new List<int>(a.Bends); // value copy
	}
	internal static ReinforcingBarDefinition Parse(string strDef)
	{
		ReinforcingBarDefinition ret = new ReinforcingBarDefinition();
		int ipos = 0;
		ParseReinforcingFields(ret, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
		return ret;
	}
	internal static void ParseReinforcingFields(ReinforcingBarDefinition c, List<string> arrFields, ref int ipos)
	{
		c.NominalDiameter = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
		c.CrossSectionArea = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
		c.BarLength = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
		// The role has its dots and "$" removed, like the section type; an empty result makes
		// Enum.Parse throw before BarSurface, Bends or BarRole are set.
		IfcReinforcingBarRoleEnum ifcRBRE = (IfcReinforcingBarRoleEnum)Enum.Parse(typeof(IfcReinforcingBarRoleEnum), arrFields[ipos++].Replace(".", "").Replace("$", ""));
		c.BarSurface = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		// The bend aggregate is parsed into a new list that replaces the initial empty one.
		c.Bends = UtilityIFC.Options.ParseAggregateIndex(arrFields[ipos++]);
		c.BarRole = ifcRBRE;
	}
	internal override string STPData()
	{
		string ret = base.STPData() + "," + UtilityIFC.Options.WriteMeasure(NominalDiameter) + "," + UtilityIFC.Options.WriteMeasure(CrossSectionArea) + "," +
			UtilityIFC.Options.WriteDouble(BarLength) + ",." + BarRole.ToString() +
			".," + UtilityIFC.Options.WriteIndex(BarSurface) + ",(" + (Bends.Count > 0 ? UtilityIFC.Options.WriteIndex(Bends[0]) : "");
		for (int i = 1; i < Bends.Count; ++i)
		{
			ret += "," + UtilityIFC.Options.WriteIndex(Bends[i]);
		}
		return ret + ")";
	}
}
