namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcStructuralCurveActivityTypeEnum
  {
    /// <summary>
    /// CONST is zero and the default value.
    /// </summary>
    CONST,
    LINEAR,
    POLYGONAL,
    EQUIDISTANT,
    SINUS,
    PARABOLA,
    DISCRETE,
    USERDEFINED,
    NOTDEFINED,
  }
}
