/*
 * Models a property set definition record that extends the base fields with a source enum,
 * thirteen integer references and a text label. ReadPropertyFields reads these in a fixed order:
 * the source, references 1 to 5, the label, then references 6 to 13. STPData writes them back in
 * the same order, so the two methods must change together. The copy constructor copies every added
 * field.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class PropertyRecord : IfcPropertySetDefinition
{
	/// <summary>
	/// Set by parsing from a field that has every occurrence of resource string 8080 removed;
	/// Enum.Parse throws on an unknown name.
	/// </summary>
	internal IfcPropertySourceEnum PropertySource;
	/// <summary>
	/// Each of the thirteen references holds the integer returned by UtilityIFC.Options.ParseId,
	/// and each is written back through wrapRef.
	/// </summary>
	internal int Reference1;
	internal int Reference2;
	internal int Reference3;
	internal int Reference4;
	internal int Reference5;
	internal int Reference6;
	internal int Reference7;
	internal int Reference8;
	internal int Reference9;
	internal int Reference10;
	internal int Reference11;
	internal int Reference12;
	internal int Reference13;
	public override string KeyWord
	{
		get
		{
            return PropertyKeyWord;
		}
	}
	/// <summary>
	/// The default label is resource string 6139. Parsing replaces it with the raw field text.
	/// </summary>
	internal string Label = ResourceStrings.LookupString(6139);
	internal PropertyRecord() { }
	/// <summary>
	/// The label sits between Reference5 and Reference6 here, matching its position in the field
	/// order.
	/// </summary>
	internal PropertyRecord(PropertyRecord copy)
		: base(copy)
	{
		this.PropertySource = copy.PropertySource;
		this.Reference1 = copy.Reference1;
		this.Reference2 = copy.Reference2;
		this.Reference3 = copy.Reference3;
		this.Reference4 = copy.Reference4;
		this.Reference5 = copy.Reference5;
		this.Label = copy.Label;
		this.Reference6 = copy.Reference6;
		this.Reference7 = copy.Reference7;
		this.Reference8 = copy.Reference8;
		this.Reference9 = copy.Reference9;
		this.Reference10 = copy.Reference10;
		this.Reference11 = copy.Reference11;
		this.Reference12 = copy.Reference12;
		this.Reference13 = copy.Reference13;
	}
	internal static PropertyRecord Parse(string strDef)
	{
		PropertyRecord pSet = new PropertyRecord();
		int lineIndx = 0;
		ReadPropertyFields(pSet, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
		return pSet;
	}
	/// <summary>
	/// After the base fields this consumes exactly fifteen fields: one for the source, thirteen
	/// references and one label. A shorter list throws ArgumentOutOfRangeException part way through
	/// and leaves the earlier fields already set.
	/// </summary>
	internal static void ReadPropertyFields(
		PropertyRecord pSet,
		List<String> strList,
		ref int lineIndx)
	{
		IfcPropertySetDefinition.parseFields(pSet, strList, ref lineIndx);
		pSet.PropertySource = (IfcPropertySourceEnum)Enum.Parse(typeof(IfcPropertySourceEnum), strList[lineIndx++].Replace(ResourceStrings.LookupString(8080), ""));
		pSet.Reference1 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference2 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference3 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference4 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference5 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		// The label is stored exactly as the field text and is not passed through ParseId.
		pSet.Label = strList[lineIndx++];
		pSet.Reference6 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference7 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference8 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference9 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference10 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference11 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference12 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
		pSet.Reference13 = UtilityIFC.Options.ParseId(strList[lineIndx++]);
	}
	/// <summary>
	/// After the base text come resource 5656, the source name and resource 2932, then the first
	/// reference. Resource 5752 goes before each later item. The label is written without changes,
	/// so it is emitted in the same form it was read.
	/// </summary>
	internal override string STPData()
	{
		return string.Concat(new string[] {
			base.STPData(),
			ResourceStrings.LookupString(5656),PropertySource.ToString(),ResourceStrings.LookupString(2932),
			UtilityIFC.Options.wrapRef( Reference1),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference2),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference3),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference4),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference5),
			ResourceStrings.LookupString(5752),Label,
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference6),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference7),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference8),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference9),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference10),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference11),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference12),
			ResourceStrings.LookupString(5752),UtilityIFC.Options.wrapRef( Reference13)});
	}

	internal static string PropertyKeyWord = ResourceStrings.LookupString(8658);
}
