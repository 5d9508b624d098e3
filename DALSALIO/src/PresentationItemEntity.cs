/*
 * Reads and writes a presentation item under the IFCSYMBOLSTYLE keyword and adds no fields of its
 * own, so parsing and writing follow IfcPresentationItem.
 */
using System.Collections.Generic;

using DALSALIO.IFC;

internal class PresentationItemEntity : IfcPresentationItem
{
    internal static string keyword = "IFCSYMBOLSTYLE";
    public override string KeyWord { get { return keyword; } }

    internal PresentationItemEntity() { }

	// Copy constructor
	internal PresentationItemEntity(PresentationItemEntity a) : base(a) { }

	// Parsing functions
	static internal void parseFields(PresentationItemEntity entity, List<string> fields, ref int ptr)
	{
		IfcPresentationItem.parseFields(entity, fields, ref ptr);
	}
	/// <summary>
	/// Hides the base Parse so that the result has this type.
	/// </summary>
	static internal new PresentationItemEntity Parse(string strDef)
	{
		PresentationItemEntity ent = new PresentationItemEntity(); int ptr = 0; parseFields(ent, UtilityIFC.SplitFields(strDef), ref ptr);
		return ent;
	}
}
