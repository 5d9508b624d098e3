/*
 * Links one physical element to one structural member by their step ids. On save,
 * PreSaveProcessing adds the link to the element's memberLinks list and makes it the member's
 * PhysicalPart. Parse and ParseFields read the base fields, then the element id and the member id,
 * which is the order STPData writes them in. In a tree view the link shows as an expanded node
 * with the element and the member beneath it.
 */
using System.Collections.Generic;
using System;

using DALSALIO.IFC;

internal class ElementMemberLink
  : IfcRelConnects
{
	internal int ElementId;
	internal int MemberId;

	/// <summary>
	/// Both ids must resolve to entities of the expected types, because the results of the casts
	/// are used without a null check. This override does not call the base PreSaveProcessing.
	/// </summary>
	internal override void PreSaveProcessing()
	{
		(mModel.Entities[ElementId] as IfcElement).memberLinks.Add(this);
		(mModel.Entities[MemberId] as IfcStructuralMember).PhysicalPart = this;
	}

	internal ElementMemberLink() : base() { }
	internal ElementMemberLink(ElementMemberLink p) : base(p)
	{
		ElementId = p.ElementId;
		MemberId = p.MemberId;
	}
	/// <summary>
	/// Construction is refused unless the element's model has ExportFlag equal to zero.
	/// </summary>
	internal ElementMemberLink(IfcElement element, IfcStructuralMember member, List<int> ids) : base(element.mModel, ids)
	{
		if (element.mModel.ExportFlag != 0)
			throw new Exception(ElementKeyword + ResourceStrings.LookupString(18604));
		ElementId = element.StepId;
		MemberId = member.StepId;
	}

	internal static ElementMemberLink Parse(string strDef)
	{
		ElementMemberLink theSE = new ElementMemberLink();
		int ipos = 0;
		ParseFields(theSE, UtilityIFC.Options.Split(strDef), ref ipos);
		return theSE;
	}

	internal static void ParseFields(ElementMemberLink ptr, List<string> lststr, ref int ipos)
	{
		IfcRelConnects.parseFields(ptr, lststr, ref ipos);
		// The element id comes before the member id, the same order STPData writes them in.
		ptr.ElementId = UtilityIFC.Options.ParseRefValue(lststr[ipos++]);
		ptr.MemberId = UtilityIFC.Options.ParseRefValue(lststr[ipos++]);
	}

	internal override string STPData()
	{
		return base.STPData() +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(ElementId) +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(MemberId);
	}

	/// <summary>
	/// The as cast gives null when the entity at ElementId is not an IfcElement.
	/// </summary>
	internal IfcElement GetElement()
	{
		return mModel.Entities[ElementId] as IfcElement;
	}

	internal IfcStructuralMember GetStructuralMember()
	{
		return mModel.Entities[MemberId] as IfcStructuralMember;
	}

	internal static string ElementKeyword = ResourceStrings.LookupString(19293);
	public override string KeyWord { get { return ElementKeyword; } }
	/// <summary>
	/// The expand argument is ignored, and the node is always requested expanded.
	/// </summary>
	public override void RequestRootNode(
		 DALSALIO.Forms.TreeNodeBase node,
		 bool expand) //RequestRoot
	{
		base.RequestRootNode(node, true); //expand
	} //RequestRoot
	/// <summary>
	/// Adds the element and the member as collapsed children; both ids must resolve in Entities.
	/// </summary>
	public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView,
		DALSALIO.Forms.TreeNodeBase node) //RequestChildren
	{
		mModel.Entities[ElementId].RequestRootNode(node, false); //no expand
		mModel.Entities[MemberId].RequestRootNode(node, false); //no expand
	} //RequestChildren

} //class ElementMemberLink
