namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTaskDurationEnum
  {
    /// <summary>
    /// ELAPSEDTIME is zero and the default value.
    /// </summary>
    ELAPSEDTIME,
    WORKTIME,
    NOTDEFINED,
  }
}
