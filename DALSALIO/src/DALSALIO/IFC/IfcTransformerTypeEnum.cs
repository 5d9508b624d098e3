namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTransformerTypeEnum
  {
    /// <summary>
    /// CURRENT is zero and the default value.
    /// </summary>
    CURRENT,
    FREQUENCY,
    VOLTAGE,
    USERDEFINED,
    NOTDEFINED,
  }
}
