namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcWindowTypeEnum
  {
    /// <summary>
    /// WINDOW is zero and the default value.
    /// </summary>
    WINDOW,
    SKYLIGHT,
    LIGHTDOME,
    USERDEFINED,
    NOTDEFINED,
  }
}
