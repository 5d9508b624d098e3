using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Work controls built from the schedule components. The control fields are written in the order of
/// the schema in use: under IFC4 Identification, CreationDate, Creators, Purpose, Duration,
/// TotalFloat, StartTime, FinishTime; under IFC2x3 (the identifier is the control's tag) the same
/// from CreationDate on, dates as calendar entities and durations in seconds.
/// </summary>
internal abstract partial class IfcWorkControl
{
    protected IfcWorkControl(STPModelData m, List<IfcPerson> creators, string creationDate, IfcDuration totalFloat, IfcDuration duration, DateTime finish, DateTime start, List<int> genData)
        : base(m, genData)
    {
        bool ifc2x3 = m.ExportFlag == Schema.IFC2x3;
        DateTime created;
        if (!DateTime.TryParse(creationDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out created))
            created = DateTime.Now;
        List<int> ids = creators == null ? new List<int>() : creators.FindAll(p => p != null).ConvertAll(p => p.StepId);
        if (!ifc2x3) ControlFields.Add("$");
        ControlFields.Add(Time(m, created, genData));
        ControlFields.Add(ids.Count == 0 ? (ifc2x3 ? "()" : "$") : UtilityIFC.Options.FormatRefs(ids));
        ControlFields.Add("$");
        ControlFields.Add(Duration(m, duration));
        ControlFields.Add(Duration(m, totalFloat));
        ControlFields.Add(Time(m, start == DateTime.MinValue ? created : start, genData));
        ControlFields.Add(Time(m, finish, genData));
    }
    // A date as the schema writes it: an IfcDateTime text, or under IFC2x3 a calendar date entity.
    internal static string Time(STPModelData m, DateTime d, List<int> genData)
    {
        if (d == DateTime.MinValue) return "$";
        return m.ExportFlag == Schema.IFC2x3 ? UtilityIFC.Options.FormatRefValue(IfcDateTime.FromDateTime(m, d, genData).StepId) : IfcDateTime.FormatDateTime(d);
    }
    internal static string Duration(STPModelData m, IfcDuration d)
    {
        if (d == null) return "$";
        return m.ExportFlag == Schema.IFC2x3 ? UtilityIFC.Options.FormatReal(d.TotalSeconds()) : "'" + d + "'";
    }
    // The predefined type, then under IFC2x3 the user defined type.
    protected void AddType(string type)
    {
        ControlFields.Add("." + type + ".");
        if (mModel.ExportFlag == Schema.IFC2x3) ControlFields.Add("$");
    }
}

internal abstract partial class IfcControl
{
    // The occurrence kind the components give; it is the object type.
    internal string ApplicableOccurrence { get { return ObjectType; } set { ObjectType = value; } }
}

namespace DALSALIO.IFC
{
    internal partial class IfcWorkPlan
    {
        /// <summary>
        /// A work plan declared in the project.
        /// </summary>
        internal IfcWorkPlan(STPModelData m, List<IfcPerson> creators, string creationDate, IfcDuration totalFloat, IfcDuration duration, DateTime finish, DateTime start, IfcWorkPlanTypeEnum type, IfcProject project, List<int> genData)
            : base(m, creators, creationDate, totalFloat, duration, finish, start, genData)
        {
            AddType(type.ToString());
            if (project != null && m.ExportFlag != Schema.IFC2x3) new IfcRelDeclares(project, this, genData);
        }
    }

    internal partial class IfcWorkSchedule
    {
        /// <summary>
        /// A work schedule declared in the project, or a part of a work schedule or work plan.
        /// </summary>
        internal IfcWorkSchedule(STPModelData m, List<IfcPerson> creators, string creationDate, IfcDuration totalFloat, IfcDuration duration, DateTime finish, DateTime start, IfcWorkScheduleTypeEnum type, IfcProject project, List<int> genData)
            : base(m, creators, creationDate, totalFloat, duration, finish, start, genData)
        {
            AddType(type.ToString());
            if (project != null && m.ExportFlag != Schema.IFC2x3) new IfcRelDeclares(project, this, genData);
        }
        internal IfcWorkSchedule(STPModelData m, List<IfcPerson> creators, string creationDate, IfcDuration totalFloat, IfcDuration duration, DateTime finish, DateTime start, IfcWorkScheduleTypeEnum type, IfcWorkControl parent, List<int> genData)
            : base(m, creators, creationDate, totalFloat, duration, finish, start, genData)
        {
            AddType(type.ToString());
            if (parent != null) new IfcRelAggregates(parent, this, genData);
        }
    }

    /// <summary>
    /// IfcWorkCalendar (IFC4): Identification, WorkingTimes, ExceptionTimes, PredefinedType, after the
    /// control fields; kept as read.
    /// </summary>
    internal partial class IfcWorkCalendar : IfcControl
    {
        internal static string WorkCalendarKeyWord = "IFCWORKCALENDAR";
        public override string KeyWord { get { return WorkCalendarKeyWord; } }
        internal List<string> Fields = new List<string>();

        internal IfcWorkCalendar() { }
        internal IfcWorkCalendar(IfcWorkCalendar c) : base(c) { Fields = new List<string>(c.Fields); }
        /// <summary>
        /// A calendar declared in the project.
        /// </summary>
        internal IfcWorkCalendar(STPModelData m, List<IfcWorkTime> workingTimes, List<IfcWorkTime> exceptionTimes, IfcWorkCalendarTypeEnum type, IfcProject project, List<int> genData)
            : base(m, genData)
        {
            Fields.Add("$");
            Fields.Add(Refs(workingTimes));
            Fields.Add(Refs(exceptionTimes));
            Fields.Add("." + type + ".");
            if (project != null) new IfcRelDeclares(project, this, genData);
        }
        static string Refs(List<IfcWorkTime> times)
        {
            return UtilityIFC.Options.FormatRefs(times == null ? new List<int>() : times.FindAll(t => t != null).ConvertAll(t => t.StepId));
        }
        internal static IfcWorkCalendar Parse(string strDef)
        {
            IfcWorkCalendar c = new IfcWorkCalendar();
            int ipos = 0;
            List<string> f = UtilityIFC.Options.SplitFields(strDef);
            ParseTagFields(c, f, ref ipos);
            while (ipos < f.Count)
                c.Fields.Add(f[ipos++]);
            return c;
        }
        internal override string STPData()
        {
            return base.STPData() + (Fields.Count == 0 ? "" : "," + string.Join(",", Fields.ToArray()));
        }
    }
}

/// <summary>
/// A task under a parent task (nested) or a work control (assigned to it), with its time, type and
/// calendar. The task fields follow the process fields: under IFC4 Status, WorkMethod, IsMilestone,
/// Priority, TaskTime, PredefinedType; under IFC2x3 TaskId, Status, WorkMethod, IsMilestone,
/// Priority.
/// </summary>
internal partial class IfcTask
{
    internal IfcTask(STPModelData m, string name, IfcTaskType type, string workMethod, bool isMilestone, int priority, STPEntity time, STPEntity calendar, List<int> genData)
        : base(m, name, type, genData)
    {
        string method = IfcSchedulingTime.Text(workMethod);
        if (m.ExportFlag == Schema.IFC2x3)
        {
            TaskFields.Add("'" + UtilityIFC.Options.Encode(name) + "'");
            TaskFields.AddRange(new string[] { "$", method, UtilityIFC.Options.toString(isMilestone), priority.ToString() });
            IfcControl control = time as IfcControl;
            if (control != null) control.AddDeclaration(this);
        }
        else
        {
            TaskFields.AddRange(new string[] { "$", method, UtilityIFC.Options.toString(isMilestone), priority.ToString() });
            TaskFields.Add(time == null ? "$" : UtilityIFC.Options.FormatRefValue(time.StepId));
            TaskFields.Add("." + (type == null ? IfcTaskTypeEnum.NOTDEFINED : type.PredefinedType) + ".");
        }
        IfcControl cal = calendar as IfcControl;
        if (cal != null) cal.AddDeclaration(this);
    }
    internal IfcTask(STPModelData m, string name, IfcTaskType type, string workMethod, bool isMilestone, int priority, STPEntity time, IfcTask parent, STPEntity calendar, List<int> genData)
        : this(m, name, type, workMethod, isMilestone, priority, time, calendar, genData)
    {
        if (parent != null) new IfcRelNests(parent, this, genData);
    }
    internal IfcTask(STPModelData m, string name, IfcTaskType type, string workMethod, bool isMilestone, int priority, STPEntity time, IfcWorkControl parent, STPEntity calendar, List<int> genData)
        : this(m, name, type, workMethod, isMilestone, priority, time, calendar, genData)
    {
        if (parent != null) parent.AddDeclaration(this);
    }
}

internal partial class IfcRelSequence
{
    /// <summary>
    /// The related process follows the relating one; the lag is an IfcLagTime (IFC4) or none.
    /// </summary>
    internal IfcRelSequence(STPEntity relating, IfcProcess related, STPEntity lag, IfcSequenceEnum type, string userDefinedType, List<int> genData)
        : base(related.mModel, genData)
    {
        RelatingProcessIndex = relating.StepId;
        RelatedProcessIndex = related.StepId;
        TimeLag = lag == null ? (mModel.ExportFlag == Schema.IFC2x3 ? "0." : "$") : UtilityIFC.Options.FormatRefValue(lag.StepId);
        SequenceType = type;
        if (!string.IsNullOrEmpty(userDefinedType)) UserDefinedSequenceType = userDefinedType.Replace("'", "");
        LinkToElements();
    }
}
