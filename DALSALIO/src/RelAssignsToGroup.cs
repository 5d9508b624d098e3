/*
 * RelAssignsToGroup assigns related objects to an ActorSelection group, with an optional
 * IfcActorRole item. The group lists the relation in ActorRoles, which is set during
 * RegisterReferences. Parsing reads the group id and then the item id after the base fields.
 * STPData follows the same Design-view and empty-list suppression as the actor assignment.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using DALSALIO.Forms;

/// <summary>
/// Assigns the related objects to a relating group with an optional relating item.
/// </summary>
internal class RelAssignsToGroup : IfcRelAssigns {
	#region Fields
	internal static string GroupKeyWord = "IFCRELASSIGNSTOGROUP";
	internal int RelatingGroupId;
	/// <summary>
	/// Stays zero when no item is supplied.
	/// </summary>
	internal int RelatingItemId;
	#endregion

	#region Properties
	public override string KeyWord { get { return GroupKeyWord; } }
	#endregion
	#region Constructor
	internal RelAssignsToGroup(){}
	internal RelAssignsToGroup(RelAssignsToGroup i) : base(i){ RelatingGroupId = i.RelatingGroupId; RelatingItemId = i.RelatingItemId; }
	internal RelAssignsToGroup(ActorSelection group, IfcActorRole item, List<int> genData)
		: base(group.model, genData) {
		RelatingGroupId = group.StepId;
		// The item is optional; when null, RelatingItemId keeps its default of zero.
		if(item != null){ RelatingItemId = item.StepId; }
	}
	internal RelAssignsToGroup(ActorSelection group, IfcObjectDefinition related, IfcActorRole item, List<int> genData)
		: base(related, genData) {
		RelatingGroupId = group.StepId;
		if(item != null){ RelatingItemId = item.StepId; }
	}
	internal RelAssignsToGroup(ActorSelection group, List<IfcObjectDefinition> relObjects, IfcActorRole item, List<int> genData)
		: base(relObjects, genData) {
		RelatingGroupId = group.StepId;
		if(item != null){ RelatingItemId = item.StepId; }
	}
	#endregion
	#region Object Internals

	internal override string STPData() {
		ModelView modelView = model.IFCModelView;
		// Only RelatingGroupId is appended after the base fields.
		if(modelView != ModelView.Design && RelatedObjectIds.Count != 0){
			return base.STPData() + "," + UtilityIFC.Options.FormatId(RelatingGroupId);
		}
		return "";
	}

	internal static RelAssignsToGroup Parse(string strDef) {
		RelAssignsToGroup c = new RelAssignsToGroup();
		int pos = 0;
		ParseGroupFields(c, UtilityIFC.Options.SplitFields(strDef), ref pos);
		return c;
	}

	internal static void ParseGroupFields(RelAssignsToGroup c, List<string> arrFields, ref int ipos)
	{
		IfcRelAssigns.parseFields(c, arrFields, ref ipos);
		c.RelatingGroupId = UtilityIFC.Options.ParseId(arrFields[ipos++]);
		// The item id is read after the group id.
		c.RelatingItemId = UtilityIFC.Options.ParseId(arrFields[ipos++]);
	}
	internal override void RegisterReferences(){
		// Adds this relation to the group's ActorRoles when the id resolves to an ActorSelection,
		// then runs base registration.
		ActorSelection group = model.Entities[RelatingGroupId] as ActorSelection;
		if(group != null){ group.ActorRoles.Add(this); }
		base.RegisterReferences();
	}

	#endregion

	internal ActorSelection GetRelatingGroup()
	{
		return model.Entities[RelatingGroupId] as ActorSelection;
	}

	#region Tree
	public override void RequestRootNode(TreeNodeBase node, bool expand) {
		// A group id above zero counts as set and forces the node open.
		base.RequestRootNode(node, expand || RelatingGroupId > 0);
	}

	/// <summary>
	/// Lists only the group node; base RequestNodes is not called, so the related objects are not
	/// listed here.
	/// </summary>
	public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
		if(RelatingGroupId > 0){
			model.Entities[RelatingGroupId].RequestRootNode(node, false);
		}
	}
	#endregion
}
