namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  internal enum IfcStateEnum
  {
    /// <summary>
    /// NA comes last, so a field that was never assigned reads READWRITE rather than NA.
    /// </summary>
    READWRITE,
    READONLY,
    LOCKED,
    READWRITELOCKED,
    READONLYLOCKED,
    NA,
  }
}
