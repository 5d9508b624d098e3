namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSystemFurnitureElementTypeEnum
  {
    /// <summary>
    /// PANEL is zero and the default value.
    /// </summary>
    PANEL,
    WORKSURFACE,
    USERDEFINED,
    NOTDEFINED,
  }
}
