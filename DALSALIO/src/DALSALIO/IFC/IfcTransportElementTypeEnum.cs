namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTransportElementTypeEnum
  {
    /// <summary>
    /// ELEVATOR is zero and the default value.
    /// </summary>
    ELEVATOR,
    ESCALATOR,
    MOVINGWALKWAY,
    USERDEFINED,
    NOTDEFINED
  }
}
