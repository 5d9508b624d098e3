namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum Schema
  {
    /// <summary>
    /// IFC2x3 is zero, so an unassigned schema field reads as the oldest schema.
    /// </summary>
    IFC2x3,
    IFC4,
    IFC4A1,
  }
}
