namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcUnitaryControlElementTypeEnum
  {
    /// <summary>
    /// ALARMPANEL is the default because it is declared first.
    /// </summary>
    ALARMPANEL,
    CONTROLPANEL,
    GASDETECTIONPANEL,
    INDICATORPANEL,
    MIMICPANEL,
    HUMIDISTAT,
    THERMOSTAT,
    WEATHERSTATION,
    USERDEFINED,
    NOTDEFINED,
  }
}
