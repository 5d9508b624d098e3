/*
 * Scheduling time entities keep their fields as STEP text in a list. Parse stores every field
 * unchanged through ParseRaw, so what is read is written back as it was. The base constructor
 * writes the shared name, data origin and user-defined origin fields, and each subclass
 * constructor appends its own fields after them in schema order. Static helpers turn empty
 * strings, DateTime.MinValue and null durations into $ and other values into quoted or formatted
 * text, and the task type uses them to write its work method.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcSchedulingTime: Name, DataOrigin, UserDefinedDataOrigin. The time entities keep their fields
  /// as written, so what is read is written back unchanged.
  /// </summary>
  public abstract partial class IfcSchedulingTime : RawStepEntity
  {
    protected IfcSchedulingTime() { }
    protected IfcSchedulingTime(IfcSchedulingTime e) : base(e) { }
    internal IfcSchedulingTime(STPModelData m, string name, IfcDataOriginEnum origin, string userDefinedOrigin, List<int> genData) : base(m, genData)
    {
      Fields.Add(Text(name));
      // $ only when the origin is NOTDEFINED and there is no user-defined origin; NOTDEFINED with
      // user text is written as .NOTDEFINED.
      Fields.Add(origin == IfcDataOriginEnum.NOTDEFINED && string.IsNullOrEmpty(userDefinedOrigin) ? "$" : "." + origin + ".");
      Fields.Add(Text(userDefinedOrigin));
    }
    /// <summary>
    /// Name decodes the first field and treats $ as empty. The setter writes through Text, so an
    /// empty name becomes $, and it does nothing when the list has no fields.
    /// </summary>
    public override string Name { get { return Fields.Count > 0 && Fields[0] != "$" ? UtilityIFC.Options.Decode(Fields[0]) : ""; } set { if (Fields.Count > 0) Fields[0] = Text(value); } }

    /// <summary>
    /// Null or empty gives $; any other text is encoded and put in single quotes.
    /// </summary>
    internal static string Text(string s) { return string.IsNullOrEmpty(s) ? "$" : "'" + UtilityIFC.Options.Encode(s) + "'"; }
    // A date-time as IfcDateTime text; MinValue is unset.
    internal static string Time(DateTime d) { return d == DateTime.MinValue ? "$" : IfcDateTime.FormatDateTime(d); }
    internal static string Date(DateTime d) { return d == DateTime.MinValue ? "$" : IfcDate.FormatDate(d); }
    /// <summary>
    /// The duration's ToString form is placed in quotes.
    /// </summary>
    internal static string Duration(IfcDuration d) { return d == null ? "$" : "'" + d + "'"; }
  }

  /// <summary>
  /// IfcTaskTime: DurationType, ScheduleDuration, ScheduleStart, ScheduleFinish, EarlyStart,
  /// EarlyFinish, LateStart, LateFinish, FreeFloat, TotalFloat, IsCritical, StatusTime,
  /// ActualDuration, ActualStart, ActualFinish, RemainingTime, Completion.
  /// </summary>
  public partial class IfcTaskTime : IfcSchedulingTime
  {
    internal static string TaskTimeKeyWord = "IFCTASKTIME";
    public override string KeyWord { get { return TaskTimeKeyWord; } }
    public IfcTaskTime() { }
    internal IfcTaskTime(STPModelData m, string name, IfcDataOriginEnum origin, string userDefinedOrigin, IfcTaskDurationEnum durationType,
      IfcDuration scheduleDuration, DateTime scheduleStart, DateTime scheduleFinish, DateTime earlyStart, DateTime earlyFinish, DateTime lateStart, DateTime lateFinish,
      IfcDuration freeFloat, IfcDuration totalFloat, bool isCritical, IfcDuration actualDuration, DateTime actualStart, DateTime actualFinish, IfcDuration remainingTime,
      double completion, List<int> genData) : base(m, name, origin, userDefinedOrigin, genData)
    {
      // The task's own fields start after the three scheduling time fields, and the six dates
      // between the two durations are written in schema order.
      Fields.Add("." + durationType + ".");
      Fields.Add(Duration(scheduleDuration));
      foreach (DateTime d in new DateTime[] { scheduleStart, scheduleFinish, earlyStart, earlyFinish, lateStart, lateFinish })
        Fields.Add(Time(d));
      Fields.Add(Duration(freeFloat));
      Fields.Add(Duration(totalFloat));
      Fields.Add(UtilityIFC.Options.toString(isCritical));
      // StatusTime is always written unset.
      Fields.Add("$");
      Fields.Add(Duration(actualDuration));
      Fields.Add(Time(actualStart));
      Fields.Add(Time(actualFinish));
      Fields.Add(Duration(remainingTime));
      Fields.Add(UtilityIFC.Options.FormatReal(completion));
    }
    internal static IfcTaskTime Parse(string strDef) { return ParseRaw<IfcTaskTime>(strDef); }
  }

  /// <summary>
  /// IfcWorkTime: RecurrencePattern, StartDate, FinishDate.
  /// </summary>
  public partial class IfcWorkTime : IfcSchedulingTime
  {
    internal static string WorkTimeKeyWord = "IFCWORKTIME";
    public override string KeyWord { get { return WorkTimeKeyWord; } }
    public IfcWorkTime() { }
    internal IfcWorkTime(STPModelData m, string name, IfcDataOriginEnum origin, string userDefinedOrigin, STPEntity recurrence, DateTime start, DateTime finish, List<int> genData)
      : base(m, name, origin, userDefinedOrigin, genData)
    {
      Fields.Add(recurrence == null ? "$" : UtilityIFC.Options.FormatRefValue(recurrence.StepId));
      Fields.Add(Date(start));
      Fields.Add(Date(finish));
    }
    internal static IfcWorkTime Parse(string strDef) { return ParseRaw<IfcWorkTime>(strDef); }
  }

  /// <summary>
  /// IfcLagTime: LagValue (a duration), DurationType.
  /// </summary>
  public partial class IfcLagTime : IfcSchedulingTime
  {
    internal static string LagTimeKeyWord = "IFCLAGTIME";
    public override string KeyWord { get { return LagTimeKeyWord; } }
    public IfcLagTime() { }
    internal IfcLagTime(STPModelData m, string name, IfcDataOriginEnum origin, string userDefinedOrigin, IfcDuration lag, IfcTaskDurationEnum durationType, List<int> genData)
      : base(m, name, origin, userDefinedOrigin, genData)
    {
      // The lag is written as its String value with no added quotes, unlike the Duration helper,
      // which quotes.
      Fields.Add(lag == null ? "$" : lag.String);
      Fields.Add("." + durationType + ".");
    }
    internal static IfcLagTime Parse(string strDef) { return ParseRaw<IfcLagTime>(strDef); }
  }

  /// <summary>
  /// IfcTimePeriod: StartTime, EndTime (times of day).
  /// </summary>
  public partial class IfcTimePeriod : RawStepEntity
  {
    internal static string TimePeriodKeyWord = "IFCTIMEPERIOD";
    public override string KeyWord { get { return TimePeriodKeyWord; } }
    public IfcTimePeriod() { }
    internal IfcTimePeriod(STPModelData m, DateTime start, DateTime end, List<int> genData) : base(m, genData)
    {
      // Only the time of day is kept, on a 24-hour clock with invariant culture, so 2:05:09 PM on
      // any date is written as '14:05:09'.
      Fields.Add("'" + start.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'");
      Fields.Add("'" + end.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'");
    }
    internal static IfcTimePeriod Parse(string strDef) { return ParseRaw<IfcTimePeriod>(strDef); }
  }
}

/// <summary>
/// IfcTaskType: the process type fields, then PredefinedType and WorkMethod.
/// </summary>
internal partial class IfcTaskType : DALSALIO.IFC.IfcTypeProcess
{
  internal static string TaskTypeKeyWord = "IFCTASKTYPE";
  public override string KeyWord { get { return TaskTypeKeyWord; } }
  internal DALSALIO.IFC.IfcTaskTypeEnum PredefinedType = DALSALIO.IFC.IfcTaskTypeEnum.NOTDEFINED;
  internal string WorkMethod = "";

  internal IfcTaskType() { }
  internal IfcTaskType(IfcTaskType t) : base(t) { PredefinedType = t.PredefinedType; WorkMethod = t.WorkMethod; }
  internal IfcTaskType(DALSALIO.IFC.STPModelData m, string name, DALSALIO.IFC.IfcTaskTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

  internal static IfcTaskType Parse(string strDef)
  {
    IfcTaskType t = new IfcTaskType();
    int ipos = 0;
    List<string> f = DALSALIO.IFC.UtilityIFC.Options.SplitFields(strDef);
    // The process type fields are read first, and the predefined type comes right after them with
    // its dots removed.
    ParseAttributes(t, f, ref ipos);
    t.PredefinedType = (DALSALIO.IFC.IfcTaskTypeEnum)Enum.Parse(typeof(DALSALIO.IFC.IfcTaskTypeEnum), f[ipos++].Replace(".", ""));
    // The work method is read only when the field exists and is not $; otherwise it stays empty.
    if (ipos < f.Count && f[ipos] != "$") t.WorkMethod = DALSALIO.IFC.UtilityIFC.Options.Decode(f[ipos]);
    return t;
  }
  internal override string STPData()
  {
    // An empty work method goes out as $ through Text, so a missing or unset field round-trips as
    // $.
    return base.STPData() + ",." + PredefinedType + "." + "," + DALSALIO.IFC.IfcSchedulingTime.Text(WorkMethod);
  }
}
