namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSlabTypeEnum
  {
    /// <summary>
    /// FLOOR is zero and is the default value.
    /// </summary>
    FLOOR,
    ROOF,
    LANDING,
    BASESLAB,
    USERDEFINED,
    NOTDEFINED,
  }
}
