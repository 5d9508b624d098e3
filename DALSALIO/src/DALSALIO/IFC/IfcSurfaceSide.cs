namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSurfaceSide
  {
    /// <summary>
    /// POSITIVE is the default because it is declared first.
    /// </summary>
    POSITIVE,
    NEGATIVE,
    BOTH,
  }
}
