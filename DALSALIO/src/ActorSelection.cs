/*
 * ActorSelection is an IfcObject that adds one integer, SelectIndex, after the inherited STEP
 * fields. It can be copied, built from an IfcActorSelect, or parsed from a definition string:
 * Parse splits the arguments, lets IfcObject.parseFields consume the shared fields, then reads the
 * index. STPData writes the same fields back in the same order.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DALSALIO.Forms;
using DALSALIO.IFC;
using Rhino.DocObjects;

internal class ActorSelection : IfcObject {
	internal int SelectIndex;
	public override string KeyWord { get { return ActorKeyword; } }
	internal List<RelAssignsToGroup> ActorRoles = new List<RelAssignsToGroup>();
	//CONSTRUCTORS
	internal ActorSelection(ActorSelection a) : base(a) {
		SelectIndex = a.SelectIndex;
	}
	internal ActorSelection() {}
	/// <summary>
	/// Throws unless the model's view definition is one of the two not-assigned values; otherwise
	/// the index is taken from the select.
	/// </summary>
	internal ActorSelection(IfcActorSelect a, List<int> b) : base(a.Model, b) {
		STPModelData c = a.Model;
		if (c.ModelViewDefinition != ModelView.If2x3NotAssigned && c.ModelViewDefinition != ModelView.Ifc4NotAssigned)
			throw new Exception(ResourceStrings.LookupString(6052) + c.IFCModelView.ToString());
		SelectIndex = a.Index;
	}

	//METHODS
	internal static ActorSelection Parse(string strDef) {
		ActorSelection ifcActor = new ActorSelection();
		int i = 0;
		ParseActorFields(ifcActor, UtilityIFC.Options.SplitArguments(strDef), ref i);
		return ifcActor;
	}
	/// <summary>
	/// c must point at the first inherited field; on return it has moved past the index, so a
	/// subclass could keep reading from the same list.
	/// </summary>
	internal static void ParseActorFields(ActorSelection a, List<string> b, ref int c) {
		IfcObject.parseFields(a, b, ref c);
		a.SelectIndex = UtilityIFC.Options.ParseInteger(b[c++]);
	}
	static internal string ActorKeyword = ResourceStrings.LookupString(5754);
	internal override string STPData() {
		// Mirrors ParseActorFields: the inherited fields, then the resource-5752 text, then the
		// index.
		return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatInteger(SelectIndex);
	}
}
