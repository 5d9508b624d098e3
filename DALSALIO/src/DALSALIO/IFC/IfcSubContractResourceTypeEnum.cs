namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSubContractResourceTypeEnum
  {
    /// <summary>
    /// PURCHASE is zero and the default value.
    /// </summary>
    PURCHASE, //	Purchase and deliver
    WORK, //	Work by the subcontractor to construct or install an item of permanent work
    USERDEFINED,
    NOTDEFINED,
  }
}
