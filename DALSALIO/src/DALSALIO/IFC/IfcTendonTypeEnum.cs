namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTendonTypeEnum
  {
    /// <summary>
    /// STRAND is the default because it is declared first.
    /// </summary>
    STRAND,
    WIRE,
    BAR,
    COATED,
    USERDEFINED,
    NOTDEFINED
  }
}
