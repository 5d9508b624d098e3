namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTimeSeriesScheduleTypeEnum
  {
    /// <summary>
    /// ANNUAL is the default because it is declared first.
    /// </summary>
    ANNUAL,
    MONTHLY,
    WEEKLY,
    DAILY,
    USERDEFINED,
    NOTDEFINED,
  }
}
