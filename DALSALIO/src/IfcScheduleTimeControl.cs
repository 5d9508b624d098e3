/*
 * Holds the scheduling data of one task: eight dates kept as indices of date entities in stp.STP,
 * durations and floats as seconds, plus criticality, status, work and percent complete. The long
 * constructor turns DateTime and IfcDuration arguments into those indices and seconds, creating
 * date entities in the model as it goes. ParseTaskTimeFields and STPData use one fixed field order
 * after the base control fields. The Get methods turn stored indices back into DateTime values, or
 * a TimeSpan for the schedule duration.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
internal class IfcScheduleTimeControl : IfcControl
{
	/// <summary>
	/// The keyword is looked up from the resource string table rather than written inline.
	/// </summary>
	internal static string TaskTimeKeyword = ResourceStrings.LookupString(19652);
	public override string KeyWord => TaskTimeKeyword;
	/// <summary>
	/// Date fields are indices into stp.STP; a date not given to the constructor keeps index 0.
	/// </summary>
	internal int ActualStartIndex;
	// The product assignment that names this task time's product, if any.
	internal RelAssignsToProduct ProductAssignment;
	internal int EarlyStartIndex;
	internal int LateStartIndex;
	internal int ScheduleStartIndex;
	internal int ActualFinishIndex;
	internal int EarlyFinishIndex;
	internal int LateFinishIndex;
	internal int ScheduleFinishIndex;
	/// <summary>
	/// Durations and floats are stored as seconds, as returned by IfcDuration.TotalSeconds.
	/// </summary>
	internal double ScheduleDuration;
	internal double ActualDuration;
	internal double RemainingDuration;
	internal double FreeFloat;
	internal double TotalFloat;
	internal bool IsCritical;
	internal int CompletionStatus;
	internal double ScheduleWork;
	internal double ActualWork;
	internal double PercentComplete;
	internal RelAssignsToProduct TaskCalendar;
	internal IfcScheduleTimeControl() { }
	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="a">IfcScheduleTimeControl to duplicate</param>
	internal IfcScheduleTimeControl(IfcScheduleTimeControl a) : base(a)
	{
		ActualStartIndex = a.ActualStartIndex;
		EarlyStartIndex = a.EarlyStartIndex;
		LateStartIndex = a.LateStartIndex;
		ScheduleStartIndex = a.ScheduleStartIndex;
		ActualFinishIndex = a.ActualFinishIndex;
		EarlyFinishIndex = a.EarlyFinishIndex;
		LateFinishIndex = a.LateFinishIndex;
		ScheduleFinishIndex = a.ScheduleFinishIndex;
		ScheduleDuration = a.ScheduleDuration;
		ActualDuration = a.ActualDuration;
		RemainingDuration = a.RemainingDuration;
		FreeFloat = a.FreeFloat;
		TotalFloat = a.TotalFloat;
		IsCritical = a.IsCritical;
		CompletionStatus = a.CompletionStatus;
		ScheduleWork = a.ScheduleWork;
		ActualWork = a.ActualWork;
		PercentComplete = a.PercentComplete;
	}
	/// <summary>
	/// DateTime.MinValue marks a date as absent and null marks a duration as absent; absent values
	/// leave the field at its default of 0.
	/// </summary>
	internal IfcScheduleTimeControl(STPModelData m, string name, IfcDuration scheduleDuration, DateTime scheduleStart, DateTime scheduleFinish, DateTime earlyStart, DateTime earlyFinish, DateTime lateStart, DateTime lateFinish, IfcDuration freeFloat, IfcDuration totalFloat, bool isCritical, IfcDuration actualDuration, DateTime actualStart, DateTime actualFinish, IfcDuration remainingTime, double percentComplete, List<int> genData) : base(m, genData)
	{
		if (scheduleDuration != null)
			ScheduleDuration = scheduleDuration.TotalSeconds();
		if (scheduleStart != DateTime.MinValue)
			ScheduleStartIndex = IfcDateTime.FromDateTime(m, scheduleStart, genData).Index;
		if (scheduleFinish != DateTime.MinValue)
			ScheduleFinishIndex = IfcDateTime.FromDateTime(m, scheduleFinish, genData).Index;
		if (earlyStart != DateTime.MinValue)
			EarlyStartIndex = IfcDateTime.FromDateTime(m, earlyStart, genData).Index;
		if (earlyFinish != DateTime.MinValue)
			EarlyFinishIndex = IfcDateTime.FromDateTime(m, earlyFinish, genData).Index;
		if (lateStart != DateTime.MinValue)
			LateStartIndex = IfcDateTime.FromDateTime(m, lateStart, genData).Index;
		if (lateFinish != DateTime.MinValue)
			LateFinishIndex = IfcDateTime.FromDateTime(m, lateFinish, genData).Index;
		if (freeFloat != null)
			FreeFloat = freeFloat.TotalSeconds();
		if (totalFloat != null)
			TotalFloat = totalFloat.TotalSeconds();
		IsCritical = isCritical;
		if (actualDuration != null)
			ActualDuration = actualDuration.TotalSeconds();
		if (actualStart != DateTime.MinValue)
			ActualStartIndex = IfcDateTime.FromDateTime(m, actualStart, genData).Index;
		if (actualFinish != DateTime.MinValue)
			ActualFinishIndex = IfcDateTime.FromDateTime(m, actualFinish, genData).Index;
		if (remainingTime != null)
			RemainingDuration = remainingTime.TotalSeconds();
		PercentComplete = percentComplete;
	}
	internal static IfcScheduleTimeControl Parse(string strDef)
	{
		IfcScheduleTimeControl ret = new IfcScheduleTimeControl();
		int ipos = 0;
		ParseTaskTimeFields(ret, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
		return ret;
	}
	internal static void ParseTaskTimeFields(IfcScheduleTimeControl c, List<string> arrFields, ref int ipos)
	{
		IfcControl.ParseTagFields(c, arrFields, ref ipos);
		// Field order here is actual, early, late, schedule for starts, then the same for
		// finishes, then the numbers; STPData writes this same order, so both must change
		// together.
		c.ActualStartIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		c.EarlyStartIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		c.LateStartIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		c.ScheduleStartIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		c.ActualFinishIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		c.EarlyFinishIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		c.LateFinishIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		c.ScheduleFinishIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		c.ScheduleDuration = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
		c.ActualDuration = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
		c.RemainingDuration = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
		c.FreeFloat = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
		c.TotalFloat = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
		c.IsCritical = UtilityIFC.Options.ParseBool(arrFields[ipos++]);
		// CompletionStatus is read with ParseIndex and written with WriteIndex, so it round-trips
		// like the date indices.
		c.CompletionStatus = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
		c.ScheduleWork = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
		c.ActualWork = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
		c.PercentComplete = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
	}
	internal override string STPData()
	{
		return base.STPData() + "," + UtilityIFC.Options.WriteIndex(ActualStartIndex) + "," + UtilityIFC.Options.WriteIndex(EarlyStartIndex) + "," +
			UtilityIFC.Options.WriteIndex(LateStartIndex) + "," + UtilityIFC.Options.WriteIndex(ScheduleStartIndex) + "," +
			UtilityIFC.Options.WriteIndex(ActualFinishIndex) + "," + UtilityIFC.Options.WriteIndex(EarlyFinishIndex) + "," +
			UtilityIFC.Options.WriteIndex(LateFinishIndex) + "," + UtilityIFC.Options.WriteIndex(ScheduleFinishIndex) + "," +
			UtilityIFC.Options.WriteDouble(ScheduleDuration) + "," + UtilityIFC.Options.WriteDouble(ActualDuration) + "," +
			UtilityIFC.Options.WriteDouble(RemainingDuration) + "," + UtilityIFC.Options.WriteDouble(FreeFloat) + "," +
			UtilityIFC.Options.WriteDouble(TotalFloat) + "," + UtilityIFC.Options.WriteBool(IsCritical) + "," +
			UtilityIFC.Options.WriteIndex(CompletionStatus) + "," + UtilityIFC.Options.WriteDouble(ScheduleWork) + "," +
			UtilityIFC.Options.WriteDouble(ActualWork) + "," + UtilityIFC.Options.WriteDouble(PercentComplete);
	}
	/// <summary>
	/// Returns DateTime.MinValue when the slot is not IDateStamped, the same value the constructor
	/// treats as absent.
	/// </summary>
	internal DateTime GetActualStart()
	{
		if (stp.STP[ActualStartIndex] is IDateStamped stamp)
			return stamp.Date;
		return DateTime.MinValue;
	}
	internal DateTime GetActualFinish()
	{
		if (stp.STP[ActualFinishIndex] is IDateStamped stamp)
			return stamp.Date;
		return DateTime.MinValue;
	}
	internal DateTime GetScheduleStart()
	{
		if (stp.STP[ScheduleStartIndex] is IDateStamped stamp)
			return stamp.Date;
		return DateTime.MinValue;
	}
	internal DateTime GetScheduleFinish()
	{
		if (stp.STP[ScheduleFinishIndex] is IDateStamped stamp)
			return stamp.Date;
		return DateTime.MinValue;
	}
	internal TimeSpan GetScheduleDuration()
	{
		// The seconds are cut to a whole int, so 3600.7 becomes 3600 seconds, a TimeSpan of one
		// hour.
		return new TimeSpan(0, 0, (int)ScheduleDuration);
	}
}
}
