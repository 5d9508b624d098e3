/*
 * Defines three entity classes that hold a list of entity references. Each class in the chain has
 * its own keyword. Parsing splits the definition on commas, lets the base parser run first, then
 * reads one set field into FieldRefs. The derived and nested classes read no extra fields and
 * differ only in keyword. STPData writes the references back as a parenthesised list.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IntListItem : IfcGeometricRepresentationItem
{
    public override string KeyWord { get { return CodeListKeyword; } }
    internal List<int> FieldRefs = new List<int>();
    internal IntListItem()
        : base() { }
    /// <summary>
    /// Copies the list, so the copy and the source do not share FieldRefs.
    /// </summary>
    internal IntListItem(IntListItem p) : base(p) {
    FieldRefs = new List<int>(p.FieldRefs.ToArray());
    }
    internal static IntListItem Parse(String strDef)
    {
        int iPos = 0;
        IntListItem ret = new IntListItem();
        ReadFieldValues(ret, UtilityIFC.Options.commaSplitter(strDef), ref iPos);
        return ret;
    }
    internal static void ReadFieldValues(IntListItem i, List<String> arrFields, ref int ipos)
    {
        IfcGeometricRepresentationItem.parseFields(i, arrFields, ref ipos);
        // The set must sit at the position the base parsers leave ipos at; ipos then moves past
        // it.
        i.FieldRefs = UtilityIFC.Options.getSet(arrFields[ipos++]);
    }
    /// <summary>
    /// Expects at least one reference, since the first is read without a check. With references 12
    /// and 15 the output is "(", the formatted 12, the looked-up separator, the formatted 15 and
    /// ")".
    /// </summary>
    internal override string STPData() 
    {
        string Ret = "(" + UtilityIFC.Options.formatSTPRef(FieldRefs[0]);
        for (int i = 1; i < FieldRefs.Count; i++)
        { Ret += ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatSTPRef(FieldRefs[i]); }
        return Ret + ")";
    }
    internal static string CodeListKeyword = "IFCSTRUCTURALLOADLINEARFORCE";
}

internal class IntListDerivedItem : IntListItem
{
    public override string KeyWord { get { return CodeListDerivedKeyword; } }
    internal IntListDerivedItem()
        : base() { }
    internal IntListDerivedItem(IntListDerivedItem p) : base(p) { }
    internal static new IntListDerivedItem Parse(String strDef)
    {
        int iPos = 0;
        IntListDerivedItem ret = new IntListDerivedItem();
        ReadDerivedFields(ret, UtilityIFC.Options.commaSplitter(strDef), ref iPos);
        return ret;
    }
    /// <summary>
    /// Reads exactly the base fields; only the keyword distinguishes this class.
    /// </summary>
    internal static void ReadDerivedFields(IntListDerivedItem i, List<String> arrFields, ref int ipos)
    {
        IntListItem.ReadFieldValues(i, arrFields, ref ipos);
    }
    internal static string CodeListDerivedKeyword = ResourceStrings.LookupString(3362);
}

internal class IntListNestedItem : IntListDerivedItem
{
    public override string KeyWord { get { return CodeListNestedKeyword; } }
    internal IntListNestedItem(IntListNestedItem p) : base(p) { }
    internal IntListNestedItem()
        : base() { }
    internal static new IntListNestedItem Parse(String strDef)
    {
        int iPos = 0;
        IntListNestedItem ret = new IntListNestedItem();
        ReadNestedFields(ret, UtilityIFC.Options.commaSplitter(strDef), ref iPos);
        return ret;
    }
    internal static void ReadNestedFields(IntListNestedItem i, List<String> arrFields, ref int ipos)
    {
        IntListDerivedItem.ReadDerivedFields(i, arrFields, ref ipos);
    }
    /// <summary>
    /// The keyword comes from a resource lookup and is set when the class is initialised.
    /// </summary>
    internal static string CodeListNestedKeyword = ResourceStrings.LookupString(3525);
}
