namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcStructuralSurfaceTypeEnum
  {
    /// <summary>
    /// BENDING_ELEMENT is zero and the default value.
    /// </summary>
    BENDING_ELEMENT,
    MEMBRANE_ELEMENT,
    SHELL,
    USERDEFINED,
    NOTDEFINED,
  }
}
