namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSanitaryTerminalTypeEnum
  {
    /// <summary>
    /// The default value of this enum is BATH, not NOTDEFINED, because BATH is declared first.
    /// </summary>
    BATH,
    BIDET,
    CISTERN,
    SHOWER,
    SINK,
    SANITARYFOUNTAIN,
    TOILETPAN,
    URINAL,
    WASHHANDBASIN,
    WCSEAT,
    USERDEFINED,
    NOTDEFINED
  }
}
