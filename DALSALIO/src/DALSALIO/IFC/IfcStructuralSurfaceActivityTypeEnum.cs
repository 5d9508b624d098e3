namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcStructuralSurfaceActivityTypeEnum
  {
    /// <summary>
    /// CONST here is a separate type from the curve CONST, with no numeric link between them.
    /// </summary>
    CONST,
    BILINEAR,
    DISCRETE,
    ISOCONTOUR,
    USERDEFINED,
    NOTDEFINED,
  }
}
