namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcWorkControlTypeEnum
  {
    /// <summary>
    /// ACTUAL is the default. The work plan and work schedule enums use the same names.
    /// </summary>
    ACTUAL, //	Actuals	.ACTUAL.	Indication of using actual data
    BASELINE, //	Baseline	.BASELINE.	Indication of using baseline data
    PLANNED, //	Planned	.PLANNED.
    USERDEFINED,
    NOTDEFINED,
  }
}
