namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTrimmingPreference
  {
    /// <summary>
    /// CARTESIAN is the default because it is declared first, not UNSPECIFIED.
    /// </summary>
    CARTESIAN,
    PARAMETER,
    UNSPECIFIED,
  }
}
