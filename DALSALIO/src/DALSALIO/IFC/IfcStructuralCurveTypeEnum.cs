namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcStructuralCurveTypeEnum
  {
    /// <summary>
    /// RIGID_JOINED_MEMBER is the default because it is declared first.
    /// </summary>
    RIGID_JOINED_MEMBER,
    PIN_JOINED_MEMBER,
    CABLE,
    TENSION_MEMBER,
    COMPRESSION_MEMBER,
    USERDEFINED,
    NOTDEFINED,
  }
}
