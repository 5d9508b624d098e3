namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcWorkPlanTypeEnum
  {
    /// <summary>
    /// ACTUAL is the default. The names mirror the work control enum, but the two types stay
    /// distinct.
    /// </summary>
    ACTUAL, //	Actuals	.ACTUAL.	Indication of using actual data
    BASELINE, //	Baseline	.BASELINE.	Indication of using baseline data
    PLANNED, //	Planned	.PLANNED.
    USERDEFINED,
    NOTDEFINED,
  }
}
