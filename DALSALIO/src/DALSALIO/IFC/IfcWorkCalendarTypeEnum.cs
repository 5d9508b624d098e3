namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcWorkCalendarTypeEnum
  {
    /// <summary>
    /// FIRSTSHIFT is zero and the default value.
    /// </summary>
    FIRSTSHIFT, //	First shift
    SECONDSHIFT, //	Second shift
    THIRDSHIFT, //	Third shift
    USERDEFINED,
    NOTDEFINED,
  }

}
