namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcVoidingFeatureTypeEnum
  {
    /// <summary>
    /// CUTOUT is zero and the default value.
    /// </summary>
    CUTOUT,
    NOTCH,
    HOLE,
    MITER,
    CHAMFER,
    EDGE,
    USERDEFINED,
    NOTDEFINED,
  }
}
