namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcUnitaryEquipmentTypeEnum
  {
    /// <summary>
    /// AIRHANDLER is zero and the default value.
    /// </summary>
    AIRHANDLER,
    AIRCONDITIONINGUNIT,
    SPLITSYSTEM,
    ROOFTOPUNIT,
    USERDEFINED,
    NOTDEFINED,
  }
}
