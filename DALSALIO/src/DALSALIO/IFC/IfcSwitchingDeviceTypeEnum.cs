namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSwitchingDeviceTypeEnum
  {
    /// <summary>
    /// CONTACTOR is the default because it is declared first.
    /// </summary>
    CONTACTOR,
    EMERGENCYSTOP,
    STARTER,
    SWITCHDISCONNECTOR,
    TOGGLESWITCH,
    USERDEFINED,
    NOTDEFINED,
  }
}
