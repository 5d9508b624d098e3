namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcWorkScheduleTypeEnum
  {
    /// <summary>
    /// ACTUAL is the default. The names mirror the work control and work plan enums.
    /// </summary>
    ACTUAL, //	Actuals.	.ACTUAL. Indication of using actual data.
    BASELINE, //	Baseline.	.BASELINE. Indication of using baseline data.
    PLANNED, //	Planned.	.PLANNED.	Indication of using planned data.
    USERDEFINED,
    NOTDEFINED,
  }
}
