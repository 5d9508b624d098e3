namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcStackTerminalTypeEnum
  {
    /// <summary>
    /// BIRDCAGE is zero and the default value.
    /// </summary>
    BIRDCAGE,
    COWL,
    RAINWATERHOPPER,
    USERDEFINED,
    NOTDEFINED
  }
}
