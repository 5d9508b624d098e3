namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTendonAnchorTypeEnum
  {
    /// <summary>
    /// COUPLER is zero and the default value.
    /// </summary>
    COUPLER,
    FIXED_END,
    TENSIONING_END,
    USERDEFINED,
    NOTDEFINED
  }
}
