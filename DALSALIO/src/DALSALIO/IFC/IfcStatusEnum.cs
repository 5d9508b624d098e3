namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcStatusEnum
  {
    /// <summary>
    /// UNSET is last, so a field that was never assigned reads NEW, not UNSET.
    /// </summary>
    NEW,
    EXISTING,
    DEMOLISH,
    TEMPORARY,
    OTHER,
    NOTKNOWN,
    UNSET,
  }
}
