namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSpaceTypeEnum
  {
    /// <summary>
    /// SPACE is zero and the default value.
    /// </summary>
    SPACE,
    PARKING,
    GFA,
    INTERNAL,
    EXTERNAL,
    USERDEFINED,
    NOTDEFINED
  }
}
