/*
 * Stores a connection between two IFC elements, plus an optional connection specification entity,
 * as three entity indices resolved through mModel.Entities on each access. Both construction and
 * LinkToElements register the relation in the relating element's connectedTo list and the related
 * element's connectedFrom list. Links built in code and links read by Parse therefore end up wired
 * the same way. ParseFields reads and STPData writes the three references in one order:
 * specification, relating element, related element.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using DALSALIO.IFC;

internal class IfcRelConnectsElements : IfcRelConnects
{
	internal static string TypeKeyword = "IFCRELCONNECTSELEMENTS";

	internal int ConnectionSpecIndex;

	internal int RelatingElementIndex;

	internal int RelatedElementIndex;

	public override string KeyWord => TypeKeyword;
	internal StpEntityBase ConnectionSpec
	{
		get
		{
			return mModel.Entities[ConnectionSpecIndex] as StpEntityBase;
		}
		set
		{
			// A null specification is stored as index 0.
			ConnectionSpecIndex = ((value == null) ? 0 : value.StepId);
		}
	}
	internal IfcElement RelatingElement => mModel.Entities[RelatingElementIndex] as IfcElement;

	internal IfcElement RelatedElement => mModel.Entities[RelatedElementIndex] as IfcElement;

	internal IfcRelConnectsElements()
	{
	}

	internal IfcRelConnectsElements(IfcRelConnectsElements c)
		: base(c)
	{
		ConnectionSpecIndex = c.ConnectionSpecIndex;
		RelatingElementIndex = c.RelatingElementIndex;
		RelatedElementIndex = c.RelatedElementIndex;
	}

	internal IfcRelConnectsElements(IfcElement i, IfcElement j, List<int> b)
		: base(i.mModel, b)
	{
		RelatingElementIndex = i.StepId;
		i.connectedTo.Add(this);
		RelatedElementIndex = j.StepId;
		j.connectedFrom.Add(this);
	}

	internal IfcRelConnectsElements(StpEntityBase k, IfcElement i, IfcElement j, List<int> b)
		: this(i, j, b)
	{
		ConnectionSpecIndex = k.StepId;
	}

	internal static IfcRelConnectsElements Parse(string strDef)
	{
		IfcRelConnectsElements elementRelation = new IfcRelConnectsElements();
		int ipos = 0;
		ParseFields(elementRelation, UtilityIFC.Options.Split(strDef), ref ipos);
		return elementRelation;
	}

	internal static void ParseFields(IfcRelConnectsElements i, List<string> arrFields, ref int ipos)
	{
		parseFields(i, arrFields, ref ipos);
		// Each read advances ipos by one, so a subclass continues parsing from where this stops.
		i.ConnectionSpecIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		i.RelatingElementIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		i.RelatedElementIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
	}

	internal override string STPData()
	{
		// Without both elements, the relation is dropped from export by returning an empty string.
		if (RelatingElementIndex == 0 || RelatedElementIndex == 0)
		{
			return "";
		}
		return string.Concat(base.STPData(), ",", UtilityIFC.Options.FormatRefValue(ConnectionSpecIndex), ",", UtilityIFC.Options.FormatRefValue(RelatingElementIndex), ",", UtilityIFC.Options.FormatRefValue(RelatedElementIndex));
	}

	internal override void LinkToElements()
	{
		IfcElement ifcElement = mModel.Entities[RelatingElementIndex] as IfcElement;
		IfcElement ifcElement2 = mModel.Entities[RelatedElementIndex] as IfcElement;
		if (ifcElement != null)
		{
			ifcElement.connectedTo.Add(this);
		}
		if (ifcElement2 != null)
		{
			ifcElement2.connectedFrom.Add(this);
		}
		base.LinkToElements();
	}

	internal IfcElement GetOppositeElement(IfcElement i)
	{
		// Returns the related element when i is the relating one, and otherwise the relating
		// element. With relating #10 and related #20, passing #10 gives #20 and passing #20 gives
		// #10. An unrelated #30 also gives #10.
		return mModel.Entities[((RelatingElementIndex == i.StepId) ? RelatedElementIndex : RelatingElementIndex)] as IfcElement;
	}
}
