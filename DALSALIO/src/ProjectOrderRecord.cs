/*
 * Represents a project order record: a control with a list of related entity ids and a record
 * type. Parsing turns one list field into integer ids and then reads the type. STPData writes the
 * ids back as tags inside the list, followed by the type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DALSALIO.IFC;

internal class ProjectOrderRecord : IfcControl
{
    internal List<int> RelatedIds = new List<int>();
    internal IfcProjectOrderRecordTypeEnum RecordType;

    internal ProjectOrderRecord() { }

    internal ProjectOrderRecord(ProjectOrderRecord r) : base(r)
    {
        // The list is copied, so later changes to one record's ids do not reach the other record.
        RelatedIds = new List<int>(r.RelatedIds.ToArray());
        RecordType = r.RecordType;
    }

    // <RECORDS>,.RECORDTYPE.
    internal static ProjectOrderRecord Parse(string strDef)
    {
        ProjectOrderRecord ipor = new ProjectOrderRecord(); int icnt = 0;
        ParseRecordFields(ipor, UtilityIFC.Options.SplitStepFields(strDef), ref icnt);
        return ipor;
    }

    internal static void ParseRecordFields(ProjectOrderRecord ipor, List<string> lst, ref int icnt)
    {
        IfcControl.ParseTagFields(ipor, lst, ref icnt);
        // The closed list field is split into integer ids, in the order they appear.
        ipor.RelatedIds = UtilityIFC.Options.SplitListClosedFields(lst[icnt++]);
        ipor.RecordType = (IfcProjectOrderRecordTypeEnum)Enum.Parse(typeof(IfcProjectOrderRecordTypeEnum), lst[icnt++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal override string STPData()
    {
        // The first id is written before the loop, so RelatedIds must hold at least one id; the
        // loop then puts a separator before each remaining id. Example: ids 5 and 9 give the
        // opening string, tag 5, separator, tag 9, then the closing part and the type.
        int i = 0; string s = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.ConstructTagFromInteger(RelatedIds[i++]);
        for (; i < RelatedIds.Count; i++)
        {
            s += ResourceStrings.LookupString(5752) + UtilityIFC.Options.ConstructTagFromInteger(RelatedIds[i]);
        }
        return s + ResourceStrings.LookupString(3251) + RecordType + ResourceStrings.LookupString(8080);
    }

    internal static string ProjectOrderRecordKeyWord = ResourceStrings.LookupString(24032);
    public override string KeyWord { get { return ProjectOrderRecordKeyWord; } }
}
