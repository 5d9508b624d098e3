/*
 * RelAssignsToActor adds a relating IfcControl, held as RelatingActorId, to the base assignment,
 * and the actor lists the relation in OwnedRelations. Parsing reads the base fields and then the
 * actor id, and STPData writes them in the same order. Output is suppressed in the Design model
 * view or when there are no related objects.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using DALSALIO.Forms;

/// <summary>
/// Assigns the related objects to a relating actor.
/// </summary>
internal class RelAssignsToActor : IfcRelAssigns {
	#region Fields
	internal static string AssignsKeyWord = ResourceStrings.LookupString(22222);
	internal int RelatingActorId;
	#endregion

	#region Properties
	public override string KeyWord { get { return AssignsKeyWord; } }
	#endregion
	#region Constructor
	internal RelAssignsToActor() { }
	internal RelAssignsToActor(RelAssignsToActor r) : base(r) { RelatingActorId = r.RelatingActorId; }
	/// <summary>
	/// Creates the relation with no related objects, so STPData returns an empty string until some
	/// are added.
	/// </summary>
	internal RelAssignsToActor(IfcControl actor, List<int> genData)
		: base(actor.model, genData) {
		RelatingActorId = actor.StepId;
		actor.OwnedRelations.Add(this);
	}
	internal RelAssignsToActor(IfcControl actor, IfcObjectDefinition related, List<int> genData)
		: base(related, genData) {
		RelatingActorId = actor.StepId;
		actor.OwnedRelations.Add(this);
	}
	internal RelAssignsToActor(IfcControl actor, List<IfcObjectDefinition> relObjects, List<int> genData)
		: base(relObjects, genData) {
		RelatingActorId = actor.StepId;
		actor.OwnedRelations.Add(this);
	}
	#endregion
	#region Object Internals
	internal static RelAssignsToActor Parse(string strDef) {
		RelAssignsToActor c = new RelAssignsToActor();
		int pos = 0;
		ParseAssignsFields(c, UtilityIFC.Options.SplitFields(strDef), ref pos);
		return c;
	}

	internal static void ParseAssignsFields(RelAssignsToActor c, List<string> arrFields, ref int ipos)
	{
		IfcRelAssigns.parseFields(c, arrFields, ref ipos);
		c.RelatingActorId = UtilityIFC.Options.ParseId(arrFields[ipos++]);
	}

	internal override string STPData() {
		ModelView modelView = model.IFCModelView;
		// In the Design view, or with no related objects, the entity is dropped from output by
		// returning an empty string.
		if(modelView != ModelView.Design && RelatedObjectIds.Count != 0){
			return base.STPData() + "," + UtilityIFC.Options.FormatId(RelatingActorId);
		}
		return "";
	}

	internal override void RegisterReferences(){
		IfcControl actor = model.Entities[RelatingActorId] as IfcControl;
		if(actor != null){ actor.OwnedRelations.Add(this); }
		base.RegisterReferences();
	}
	#endregion
	#region Queries
	/// <summary>
	/// Returns null when the entity at the stored id is not an IfcControl.
	/// </summary>
	internal IfcControl GetRelatingActor() { return model.Entities[RelatingActorId] as IfcControl; }
	#endregion
}
