namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTubeBundleTypeEnum
  {
    /// <summary>
    /// FINNED is zero and the default value.
    /// </summary>
    FINNED,
    USERDEFINED,
    NOTDEFINED
  }
}
