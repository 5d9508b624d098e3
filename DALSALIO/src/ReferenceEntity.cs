/*
 * ReferenceEntity is the IfcControl subclass that handles the tag under IFC4. It reads and writes
 * the tag after all inherited fields, the place where IfcControl itself skips it for that schema.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;
using DALSALIO.IFC;
using Rhino.DocObjects;
using System.Windows.Forms;

internal class ReferenceEntity : IfcControl {
	internal ReferenceEntity(ReferenceEntity a) : base(a) {
	}
	internal ReferenceEntity() {
	}
	public override string KeyWord { get { return RelationKeyword; } }
	internal static ReferenceEntity Parse(string strDef) {
		ReferenceEntity a = new ReferenceEntity();
		int c = 0;
		ParseReferenceFields(a, UtilityIFC.Options.SplitArguments(strDef), ref c);
		return a;
	}
	internal static void ParseReferenceFields(ReferenceEntity a, List<string> b, ref int c) {
		ReferenceEntity e = a;
		List<string> f = b;
		IfcControl.ParseTagFields(e, f, ref c);
		// Only under IFC4 is one more field read as the tag, with the resource-6137 text stripped;
		// as in IfcControl, the schema comes from UtilityIFC.ModelData.
		if (UtilityIFC.ModelData.SchemaVersion == Schema.if4) {
			ReferenceEntity g = a;
			List<string> h = b;
			int d;
			c = (d = c) + 1;
			string i = h[d].Replace(ResourceStrings.LookupString(6137), "");
			g.tagValue = i;
		}
	}
	static internal string RelationKeyword = ResourceStrings.LookupString(5705);
	internal override string STPData() {
		// Under IFC4 the tag is always written wrapped in the resource-6027 and resource-6137
		// texts, even when it holds the sentinel.
		return base.STPData() + (modelData.SchemaVersion == Schema.if4 ? ResourceStrings.LookupString(6027) + tagValue + ResourceStrings.LookupString(6137) : "");
	}
}
