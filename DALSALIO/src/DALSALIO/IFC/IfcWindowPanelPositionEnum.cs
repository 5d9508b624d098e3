namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcWindowPanelPositionEnum
  {
    /// <summary>
    /// LEFT is zero and the default value.
    /// </summary>
    LEFT,
    MIDDLE,
    RIGHT,
    BOTTOM,
    TOP,
    NOTDEFINED,
  }
}
