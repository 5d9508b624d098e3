namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTankTypeEnum
  {
    /// <summary>
    /// PREFORMED and SECTIONAL come after NOTDEFINED, so they take the two highest numbers, and
    /// adding names earlier in the list would shift them.
    /// </summary>
    EXPANSION,
    PRESSUREVESSEL,
    USERDEFINED,
    NOTDEFINED,
    /// <summary>
    /// PREFORMED means the shape can be defined from the predefined type alone.
    /// </summary>
    PREFORMED,	//.PREFORMED.	Tank, for which the shape is already definable by its predefined type.
    SECTIONAL	//.SECTIONAL.	Tank, for which the shape is to be defined by its pertaining sectioning elements (ifcMember with PredefinedType=SECTIONING)
  }
}
