namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTextPath
  {
    /// <summary>
    /// LEFT is zero and the default value.
    /// </summary>
    LEFT,
    RIGHT,
    UP,
    DOWN,
  }
}
