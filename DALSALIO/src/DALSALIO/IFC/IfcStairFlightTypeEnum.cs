namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcStairFlightTypeEnum
  {
    /// <summary>
    /// STRAIGHT is the default because it is declared first.
    /// </summary>
    STRAIGHT,
    WINDER,
    /// <summary>
    /// A spiral flight may be rectangular or elliptical in plan.
    /// </summary>
    SPIRAL,	//(whether rectangular or elliptical)	.SPIRAL.
    CURVED,	//(not forming a circle or an arc of a circle; whether rectangular or elliptical)	.CURVED.
    FREEFORM,
    USERDEFINED,
    NOTDEFINED,
  }
}
