namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  internal enum IfcSoundScaleEnum
  {
    /// <summary>
    /// DBA is zero and the default value.
    /// </summary>
    DBA,
    DBB,
    DBC,
    NC,
    NR,
    USERDEFINED,
    NOTDEFINED,
  }
}
