/*
 * A presentation style that also carries a list of step ids of other styles. Parsing reads the
 * inherited style fields first and then reads the id list from the next field. STPData appends the
 * list after the base text.
 */
using DALSALIO.IFC;
using System.Collections.Generic;

internal class StyleReferenceList : IfcPresentationStyle {
    internal List<int> StyleIndices = new List<int>() ;
    public override string KeyWord {
        get { return KeyWordValue; }
    }
    internal StyleReferenceList() {
        // make an empty.
    }
    internal StyleReferenceList( StyleReferenceList from ) : base(from) {
	StyleIndices = new List<int>( from.StyleIndices.ToArray() );
    }
    internal StyleReferenceList(STPModelData m, string name, List<int> holster)
        : base(m,name,holster) {
    }

    internal static StyleReferenceList Parse(string strDef) {
        StyleReferenceList p = new StyleReferenceList();
        int pos = 0;
        ParseFields(p, UtilityIFC.Options.ParseFields(strDef), ref pos);
        return p;
    }


    internal static void ParseFields(StyleReferenceList p, List<string> arrFields, ref int pos) {
        IfcPresentationStyle.parseFields(p, arrFields,ref pos);
        p.StyleIndices = UtilityIFC.Options.ParseAsList( arrFields[ pos++ ] );
    }

    internal override string STPData(){
	string newdata = base.STPData() ;
	// The first id is written before the loop, so StyleIndices needs at least one entry.
	newdata += ", ("+UtilityIFC.Options.FormatRefValue(StyleIndices[0]) ;
	for( int i = 1; i < StyleIndices.Count; i ++ ) {
		newdata += ", "+UtilityIFC.Options.FormatRefValue(StyleIndices[i]);
	}
	return newdata + ")";
    }

    // from the IfcPresentationStyle
    public override IfcStyleAssignmentSelect Duplicate() {
	StyleReferenceList r = new StyleReferenceList( this );
	// The copy gets its own id list and a cleared StepId, so it does not carry the original's id.
	r.StepId = 0;
	return r;
    }

    internal static string KeyWordValue = ResourceStrings.LookupString(17595);
} // StyleReferenceList
