/*
 * Groups reinforcing bar definitions under an optional label. Each definition is stored as its
 * entity position, and STPData writes them back as a reference list after the base property set
 * fields.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcReferenceCollection : PropertyDefinitionBase
{
    internal string Label = "$";
    internal static string KeywordText = ResourceStrings.LookupString(22288);
    public override string KeyWord { get { return KeywordText; } }
    private List<int> Items = new List<int>();

    internal IfcReferenceCollection() { }
    internal IfcReferenceCollection(IfcReferenceCollection x) : base(x)
    {
        Label = x.Label;
        Items = new List<int>(x.Items);
    }
    /// <summary>
    /// The model context comes from the first definition, so the list must hold at least one item.
    /// Each item is kept only as its iPos.
    /// </summary>
    internal IfcReferenceCollection(string n, string label, List<ReinforcingBarDefinition> a, List<int> generatedBy) : base(a[0].ModelContext, n, generatedBy)
    {
        if (!string.IsNullOrEmpty(label)) {
            Label = label;
        }
        Items = a.ConvertAll(d => d.iPos);
    }
    internal static IfcReferenceCollection Parse(string strDef)
    {
        IfcReferenceCollection p = new IfcReferenceCollection();
        var ipos = 0;
        IfcReferenceCollection.ParseAttributes(p, UtilityIFC.Options.splitSTPParams(strDef), ref ipos);
        return p;
    }
    internal static void ParseAttributes(IfcReferenceCollection p, List<string> arrFields, ref int ipos)
    {
        // Reads the property set fields, then the label with every STEP string delimiter removed,
        // then the list of entity references.
        IfcPropertySetDefinition.ReadFields(p, arrFields, ref ipos);
        p.Label = arrFields[ipos++].Replace(UtilityIFC.STEPStringCommon, "");
        p.Items = UtilityIFC.Options.RefListValue(arrFields[ipos++]);
    }

    internal override string STPData()
    {
        // Items[0] is written without a count check, so serializing requires at least one item.
        // The later items follow, each after a looked-up separator.
        var Data = base.STPData() + (Label == "$" ? ResourceStrings.LookupString(22378) : UtilityIFC.STEPStringOpen + this.Label + ResourceStrings.LookupString(22375)) + Items[0];
        for (int i = 1; i < Items.Count; i++)
            Data += ResourceStrings.LookupString(1242) + Items[i];
        return Data + UtilityIFC.STEPStringListClose;
    }
}
