namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTransitionCode
  {
    /// <summary>
    /// DISCONTINUOUS is the default, so an unassigned segment transition reads as a break.
    /// </summary>
    DISCONTINUOUS,
    CONTINUOUS,
    CONTSAMEGRADIENT,
    CONTSAMEGRADIENTSAMECURVATURE,
  }
}
