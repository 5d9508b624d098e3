namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcVibrationIsolatorTypeEnum
  {
    /// <summary>
    /// COMPRESSION is the default because it is declared first.
    /// </summary>
    COMPRESSION,
    SPRING,
    USERDEFINED,
    NOTDEFINED
  }
}
