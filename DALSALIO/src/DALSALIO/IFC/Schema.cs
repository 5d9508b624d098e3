namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum Schema
  {
    /// <summary>
    /// IFC2x3 is zero, so an unassigned schema field reads as the oldest schema.
    /// </summary>
    IFC2x3,
    IFC4,
    IFC4A1,
    // Structural analysis model output.
    SAM,
    // Other spellings used by callers.
    IFC2X3 = IFC2x3, Ifc2x3 = IFC2x3, ifc2x3 = IFC2x3, IFC2_3 = IFC2x3, Ifc2x3Final = IFC2x3, IFC2X3_TC1 = IFC2x3, IFC2x = IFC2x3,
    IFC2X3TC1 = IFC2x3, RhinoAssembly = IFC2x3, if4 = IFC4, IFC2x4 = IFC4, IFC2X4_RC3 = IFC4, IfcFinal = IFC4,
  }
}
