/*
 * Models a cost schedule control entity with two field layouts chosen by the IFC2X3 export flag.
 * The IFC2X3 layout has submitter and preparer references, SubmittedOn, the identifier, aggregated
 * references, SubmittedBy, a tag and the predefined type. The other layout has the predefined
 * type, identifier, SubmittedOn and SubmittedBy. ReadFields and STPData follow the same order for
 * each layout. Text fields are kept in stream form, with NULL marking an unset value.
 */
using DALSALIO.IFC;
using System;
using System.Collections.Generic;


class IfcCostSchedule : IfcControl
{
    public override string KeyWord
    {
        get { return CostScheduleKeyword; }
    }

    internal IfcCostScheduleTypeEnum PredefinedType
    {
        get { return PredefinedTypeValue; }
        set { PredefinedTypeValue = value; }
    }

    internal string Identifier
    {
        // The setter strips single quotes before encoding, since STPData wraps the stored value in
        // quotes.
        get { return IdentifierValue == NULL ? "" : UtilityIFC.Options.Decode(IdentifierValue); }
        set { IdentifierValue = string.IsNullOrEmpty(value) ? NULL : UtilityIFC.Options.Encode(value.Replace("'", "")); }
    }

    internal IfcCostScheduleTypeEnum PredefinedTypeValue = IfcCostScheduleTypeEnum.NOTDEFINED;

    /// <summary>
    /// SubmittedBy and SubmittedOn hold raw field text, and STPData writes them back unchanged.
    /// </summary>
    internal string SubmittedBy = NULL;
    /// <summary>
    /// preparerRef, submitterRef and Aggregates are used only by the IFC2X3 layout.
    /// </summary>
    private int preparerRef;
    internal string SubmittedOn = NULL;
    internal string IdentifierValue = NULL;
    private int submitterRef;
    List<int> Aggregates = new List<int>();

    internal IfcCostSchedule() {}
    internal IfcCostSchedule(IfcCostSchedule cs) : base(cs)
    { 
        SubmittedBy = cs.SubmittedBy;
        // The copy gets its own list, so its aggregates can change without affecting the source.
        Aggregates = new List<int>(cs.Aggregates.ToArray());
        submitterRef = cs.submitterRef;
        IdentifierValue = cs.IdentifierValue;

        PredefinedTypeValue = cs.PredefinedTypeValue;
        preparerRef = cs.preparerRef;
        SubmittedOn = cs.SubmittedOn;

    }

    internal IfcCostSchedule(STPModelData m, IfcCostScheduleTypeEnum scheduleType, string status, DateTime submitDate, IfcProject project, List<int> genData) : base(m, genData)
    {
        PredefinedTypeValue = scheduleType;
        // Stored directly in IdentifierValue with quotes removed, without the encoding the
        // Identifier setter applies.
        if (!string.IsNullOrEmpty(status)) this.IdentifierValue = status.Replace("'", "");
        // DateTime.MinValue means no date, and SubmittedOn stays NULL. Under IFC2X3 SubmittedOn
        // becomes "#" plus the StepId of a new date reference built from the day, month and year
        // and from the hour, minute and second (14:30:05 gives 14, 30, 5). Otherwise it is a
        // formatted date-time string.
        if (submitDate != DateTime.MinValue)
            SubmittedOn = m.ExportFlag == Schema.IFC2X3 ? "#" + 
                                                     new StepDateReference(m, new CalendarDate(m, submitDate.Day, submitDate.Month, submitDate.Year, genData), 
                                                     new ScalarPropertyEntity(m, submitDate.Hour, submitDate.Minute, submitDate.Second, null, 0, genData), genData).StepId : IfcDateTime.FormatDateTime(submitDate);
        SubmittedBy = IfcDate.FormatDate(DateTime.Now);
        // The schedule is declared on the project only when one is given.
        if (project != null)
        project.AddDeclared(this);
    }

    internal static IfcCostSchedule Parse(string strDef)
    { 
        IfcCostSchedule cs = new IfcCostSchedule(); int pos = 0;


        List<string> arrFields = UtilityIFC.Options.Split(strDef);

        ReadFields(cs,arrFields , ref pos);
        return cs;
    }

    internal static void ReadFields(IfcCostSchedule cs, List<string> fields, ref int i)
    {
        IfcControl.ParseTagFields(cs, fields, ref i);
        // The IFC2X3 layout consumes eight fields in write order and returns.
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2X3)
        {
            cs.submitterRef = UtilityIFC.Options.ParseRefValue(fields[i++]);
            cs.preparerRef = UtilityIFC.Options.ParseRefValue(fields[i++]);
            cs.SubmittedOn = fields[i++];
            cs.IdentifierValue = fields[i++].Replace("'", "");
            cs.Aggregates = UtilityIFC.Options.ParseRefs(fields[i++]);
            cs.SubmittedBy = fields[i++];
            // The tag read here replaces whatever ParseTagFields set.
            cs.tagValue = fields[i++].Replace("'", "");
            cs.PredefinedTypeValue = (IfcCostScheduleTypeEnum)Enum.Parse(typeof(IfcCostScheduleTypeEnum), fields[i++].Replace(".", ""));
            return;
        }
        else
            cs.PredefinedTypeValue = (IfcCostScheduleTypeEnum)Enum.Parse(typeof(IfcCostScheduleTypeEnum), fields[i++].Replace(".", ""));

        cs.IdentifierValue = fields[i++].Replace("'", "");
        cs.SubmittedOn = fields[i++];
        cs.SubmittedBy = fields[i++];

    }

    internal static string CostScheduleKeyword = "IFCCOSTSCHEDULE";
    internal override string STPData()
    {
        // SubmittedOn and SubmittedBy are written raw, so they must already be in stream form,
        // such as NULL or a quoted string.
        if (ModelContext.ExportFlag != Schema.IFC2X3)
            return base.STPData() + "," + "." + PredefinedTypeValue.ToString() + "." + "," + (IdentifierValue == NULL ? "$" : "'" + IdentifierValue + "'") + "," + SubmittedOn + "," + SubmittedBy;

        string res = base.STPData() + "," + UtilityIFC.Options.FormatRefValue(submitterRef) + "," + UtilityIFC.Options.FormatRefValue(preparerRef) + "," + SubmittedOn + "," + (IdentifierValue == NULL ? "$" : "'" + IdentifierValue + "'");
        if (Aggregates.Count > 0)
        {
            res += ",(" + UtilityIFC.Options.FormatRefValue(Aggregates[0]);
            for (int i = 1; i < Aggregates.Count; i++)
                res += "," + UtilityIFC.Options.FormatRefValue(Aggregates[i]);
            // Both branches end with a comma so that SubmittedBy follows in its own field.
            res += "),";
        }
        else
            res += ",$,";
        res += SubmittedBy + "," + (tagValue == NULL ? "$" : "'" + tagValue + "'")
                + ",." + PredefinedTypeValue.ToString() + ".";
        return res;
    }
}
