/*
 * Connects a structural item to a placed element by storing the item's Index and the element's
 * StepId, parsed and written in that order. After loading, LinkToStructuralItem makes this
 * relation the element's LocalPlacement. When the relating entity is an IfcStructuralItem, it also
 * adds the relation to that item's Assignments2 list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.DocObjects;

using DALSALIO.Forms;
using DALSALIO.IFC;

internal class StructuralAssignment : IfcRelConnects
{
	private int relatingItemIndex;

	private int relatedIndex;

	internal static string TypeKeyword = "IFCRELCONNECTSSTRUCTURALMEMBER";

	public override string KeyWord => TypeKeyword;
	/// <summary>
	/// The relating side is typed only as IStepObject, while LinkToStructuralItem casts the same
	/// entry to IfcStructuralItem.
	/// </summary>
	internal IStepObject RelatingItem => mModel.Entities[relatingItemIndex] as IStepObject;

	internal PlacedElement Related => mModel.Entities[relatedIndex] as PlacedElement;

	internal StructuralAssignment()
	{
	}

	internal StructuralAssignment(StructuralAssignment a)
		: base(a)
	{
		relatingItemIndex = a.relatingItemIndex;
		relatedIndex = a.relatedIndex;
	}

	internal StructuralAssignment(IStepObject a, PlacedElement b, List<int> c)
		: base(b.mModel, c)
	{
		// For the relating side, the item's Index is stored rather than a StepId.
		relatingItemIndex = a.Index;
		relatedIndex = b.StepId;
	}

	internal static StructuralAssignment Parse(String strDef)
	{
		StructuralAssignment structuralAssignment = new StructuralAssignment();
		int ipos = 0;
		ParseFields(structuralAssignment, UtilityIFC.Options.Split(strDef), ref ipos);
		return structuralAssignment;
	}

	internal static void ParseFields(StructuralAssignment i, List<string> arrFields, ref int ipos)
	{
		parseFields(i, arrFields, ref ipos);
		i.relatingItemIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		i.relatedIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
	}

	internal override string STPData()
	{
		return base.STPData() + "," + UtilityIFC.Options.FormatRefValue(relatingItemIndex) + "," + UtilityIFC.Options.FormatRefValue(relatedIndex);
	}

	internal override void LinkToStructuralItem()
	{
		PlacedElement related = Related;
		related.LocalPlacement = this;
		// An entry of another type is left unlinked, while the element's LocalPlacement is set
		// regardless.
		IfcStructuralItem ifcStructuralItem = mModel.Entities[relatingItemIndex] as IfcStructuralItem;
		if (ifcStructuralItem != null)
		{
			ifcStructuralItem.Assignments2.Add(this);
		}
	}
}
