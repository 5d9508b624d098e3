namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  internal enum IfcSectionTypeEnum
  {
    /// <summary>
    /// UNIFORM is first, so it is the default for an unassigned field of this type.
    /// </summary>
    UNIFORM,
    TAPERED,
  }
}
