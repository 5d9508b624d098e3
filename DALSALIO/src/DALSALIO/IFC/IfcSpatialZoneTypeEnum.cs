namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSpatialZoneTypeEnum
  {
    /// <summary>
    /// CONSTRUCTION is the default because it is declared first.
    /// </summary>
    CONSTRUCTION,
    FIRESAFETY,
    LIGHTING,
    OCCUPANCY,
    SECURITY,
    THERMAL,
    VENTILATION,
    USERDEFINED,
    NOTDEFINED,
  }
}
