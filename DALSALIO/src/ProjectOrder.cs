/*
 * Represents a project order control with a type, a reference and, outside IFC2X3, a description.
 * The field layout depends on the schema. ParseOrderFields reads an extra tag field first under
 * IFC2X3 and a trailing description otherwise. STPData mirrors this, so reading and writing must
 * see the same schema setting or the fields shift.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class ProjectOrder : IfcControl
{
    internal IfcProjectOrderTypeEnum OrderType;
    internal string Reference = ResourceStrings.LookupString(6139);
    internal string Description = ResourceStrings.LookupString(6139); // IfcLabel* NEW in IFC4

    internal ProjectOrder() { }

    internal ProjectOrder(ProjectOrder r) : base(r)
    {
        OrderType = r.OrderType;
        Reference = r.Reference;
        Description = r.Description;
    }

    internal static ProjectOrder Parse(string strDef)
    {
        ProjectOrder ipo = new ProjectOrder(); int icnt = 0;
        ParseOrderFields(ipo, UtilityIFC.Options.SplitStepFields(strDef), ref icnt);
        return ipo;
    }

    internal static void ParseOrderFields(ProjectOrder ipo, List<string> lst, ref int icnt)
    {
        IfcControl.ParseTagFields(ipo, lst, ref icnt);
        // Under IFC2X3 the next field goes to tagValue, ahead of the type. Example: IFC2X3 reads
        // tag, type and reference (three fields); other schemas read type, reference and
        // description.
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2X3)
        { ipo.tagValue = lst[icnt++].Replace(ResourceStrings.LookupString(6137), ""); }
        string s = lst[icnt++];
        // A type field without the marker keeps OrderType at its default value.
        if (s.StartsWith(ResourceStrings.LookupString(8080)))
        { ipo.OrderType = (IfcProjectOrderTypeEnum)Enum.Parse(typeof(IfcProjectOrderTypeEnum), s.Replace(ResourceStrings.LookupString(8080), "")); }
        ipo.Reference = lst[icnt++].Replace(ResourceStrings.LookupString(6137), "");
        if (UtilityIFC.ModelData.ExportFlag != Schema.IFC2X3)
        { ipo.Description = lst[icnt++].Replace(ResourceStrings.LookupString(6137), ""); }
    }

    internal override string STPData()
    {
        // The first branch writes either a resource-string separator or the tag wrapped in
        // resource strings, followed by the type. Reference and description each write a
        // placeholder when they equal the default string.
        return base.STPData() + (ModelContext.ExportFlag != Schema.IFC2X3 ? ResourceStrings.LookupString(5656) : ResourceStrings.LookupString(6027) + tagValue + ResourceStrings.LookupString(484)) + OrderType +
            (Reference == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(11119) : ResourceStrings.LookupString(2932) + Reference + ResourceStrings.LookupString(6137)) +
            (ModelContext.ExportFlag != Schema.IFC2X3 ? (Description == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(6027) + Description + ResourceStrings.LookupString(6137)) : "");
    }

    internal static string ProjectOrderKeyWord = ResourceStrings.LookupString(24048);
    public override string KeyWord { get { return ProjectOrderKeyWord; } }
}
