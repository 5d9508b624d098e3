namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  internal enum IfcSolarDeviceTypeEnum
  {
    /// <summary>
    /// SOLARCOLLECTOR is the default because it is declared first.
    /// </summary>
    SOLARCOLLECTOR,
    SOLARPANEL,
    USERDEFINED,
    NOTDEFINED,
  }
}
