/*
 * Holds a relationship record that ties the base class's relating and related elements, a list of
 * further related ids and a label to an owning connection spec. It reads and writes the record as
 * step data. Parse splits a definition and passes the pieces to ParseFields. ParseFields lets the
 * base class consume its own fields first, then reads the id list and the label. STPData writes
 * them back in that order.
 */
using System.Collections.Generic;
using System;

using DALSALIO.IFC;

internal class ElementContainment
	: IfcRelConnectsElements
{
	public override string KeyWord { get { return ContainmentKeyword; } }

	internal List<int> RelatedIds = new List<int>();
	/// <summary>
	/// STPData compares Label against this same default to choose which ending to write.
	/// </summary>
	internal string Label = ResourceStrings.LookupString(6139);

	internal ElementContainment() : base() { }
	internal ElementContainment(ElementContainment p) : base(p)
	{
		ConnectionSpecIndex = p.ConnectionSpecIndex;
		RelatingElementIndex = p.RelatingElementIndex;
		RelatedElementIndex = p.RelatedElementIndex;
		RelatedIds = new List<int>(p.RelatedIds);
		Label = p.Label;
	}
	/// <summary>
	/// The owner's StepId becomes ConnectionSpecIndex, and element becomes the first related id.
	/// </summary>
	internal ElementContainment(StpEntityBase owner, IfcElement first, IfcElement second, IfcElement element, string label, List<int> ids) : base(first, second, ids)
	{
		ConnectionSpecIndex = owner.StepId;
		RelatedIds.Add(element.StepId);
		// A null or empty label keeps the default. Otherwise the string looked up as 6137 is
		// removed, because STPData appends that string after the label.
		if (!string.IsNullOrEmpty(label))
			Label = label.Replace(ResourceStrings.LookupString(6137), "");
	}

	internal static ElementContainment Parse(string strDef)
	{
		ElementContainment theSE = new ElementContainment();
		int ipos = 0;
		ParseFields(theSE, UtilityIFC.Options.Split(strDef), ref ipos);
		return theSE;
	}

	internal static void ParseFields(ElementContainment ptr, List<string> lststr, ref int ipos)
	{
		IfcRelConnectsElements.ParseFields(ptr, lststr, ref ipos);
		ptr.RelatedIds = UtilityIFC.Options.ParseRefs(lststr[ipos++]);
		ptr.Label = lststr[ipos++].Replace(ResourceStrings.LookupString(6137), "");
	}

	internal override string STPData()
	{
		// An empty id list writes nothing at all. The first id follows one separator and each
		// later id another.
		if (RelatedIds.Count == 0)
			return "";
		string data = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatRefValue(RelatedIds[0]);
		for (int i = 1; i < RelatedIds.Count; i++)
			data = data + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(RelatedIds[i]);
		// A label equal to the default is written as a fixed token. Any other label is enclosed by
		// two looked-up strings.
		return data + (Label == ResourceStrings.LookupString(6139)
			? ResourceStrings.LookupString(3504)
			: ResourceStrings.LookupString(3468) + Label + ResourceStrings.LookupString(6137));
	}

	/// <summary>
	/// Every related id that resolves to an element gets this record added to its containments list before
	/// the base step runs.
	/// </summary>
	internal override void PreSaveProcessing()
	{
		for (int i = 0; i < RelatedIds.Count; i++)
		{
			IfcElement element = mModel.Entities[RelatedIds[i]] as IfcElement;
			if (element != null)
				element.containments.Add(this);
		}
		base.PreSaveProcessing();
	}

	internal static string ContainmentKeyword = ResourceStrings.LookupString(19259);
} //class ElementContainment
