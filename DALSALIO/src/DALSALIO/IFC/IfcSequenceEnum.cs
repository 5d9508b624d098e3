namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSequenceEnum
  {
    /// <summary>
    /// START_START is zero and therefore the default value.
    /// </summary>
    START_START,
    START_FINISH,
    FINISH_START,
    FINISH_FINISH,
    USERDEFINED,
    NOTDEFINED,
  }

}
