/*
 * Holds a named unit together with a label and a code, parsed from and written back to a STEP
 * record. Label and Code start as a resource-string default, which STPData treats as unset and
 * writes as a fixed placeholder; any other value is wrapped in resource strings. The full
 * constructor strips a resource string from the label and code when they are non-empty.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class NamedUnitAssignment : IfcEntityBase
{
    internal IfcNamedUnit NamedUnit;
    internal string Label = ResourceStrings.LookupString(6139);
    internal string Code = ResourceStrings.LookupString(6139);

    internal NamedUnitAssignment() { }

    internal NamedUnitAssignment(NamedUnitAssignment r) : base(r)
    {
        NameValue = r.NameValue;
        Label = r.Label;
        Code = r.Code;
        NamedUnit = r.NamedUnit;
    }

    internal NamedUnitAssignment(STPModelData m, string id, string code, string name, string description, string label, string extra, IfcLengthMeasure measure, List<int> lst)
        : base(m, id, code, name, description, lst)
    {
        // An empty label or code leaves the default in place, so STPData later writes the
        // placeholder for it.
        if (label != "")
        { Label = label.Replace(ResourceStrings.LookupString(6137), ""); }
        if (code != "")
        { Code = code.Replace(ResourceStrings.LookupString(6137), ""); }
    }

    internal static NamedUnitAssignment Parse(string strDef)
    {
        NamedUnitAssignment nua = new NamedUnitAssignment(); int icnt = 0;
        ParseNameAndCode(nua, UtilityIFC.Options.SplitStepFields(strDef), ref icnt);
        return nua;
    }

    /// <summary>
    /// After the base fields, the reader takes two fields in order, name then code, removing a
    /// resource string from each; the counter ends two past the base fields.
    /// </summary>
    internal static void ParseNameAndCode(NamedUnitAssignment nua, List<string> lst, ref int icnt)
    {
        IfcEntityBase.ReadBaseFields(nua, lst, ref icnt);
        nua.NameValue = lst[icnt++].Replace(ResourceStrings.LookupString(6137), "");
        nua.Code = lst[icnt++].Replace(ResourceStrings.LookupString(6137), "");
    }

    /// <summary>
    /// Output is the base data followed by label, code and unit. The unit part is the default
    /// string when NamedUnit is null, and otherwise its ToString.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData()
            + (Label == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(6027) + Label + ResourceStrings.LookupString(6068))
            + (Code == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(2937) : ResourceStrings.LookupString(6137) + Code + ResourceStrings.LookupString(6068))
            + (NamedUnit == null ? ResourceStrings.LookupString(6139) : NamedUnit.ToString());
    }

    internal static string NamedUnitAssignmentKeyWord = ResourceStrings.LookupString(23926);
    public override string KeyWord { get { return NamedUnitAssignmentKeyWord; } }
}
