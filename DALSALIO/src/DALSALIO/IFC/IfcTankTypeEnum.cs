namespace DALSALIO.IFC
{
    /// <summary>
    /// Names must match the dotted text in the file, since parsing uses the enum names directly.
    /// PREFORMED means the shape can be defined from the predefined type alone; SECTIONAL that it
    /// is defined by its sectioning members.
    /// </summary>
    public enum IfcTankTypeEnum { BASIN, BREAKPRESSUREDROP, EXPANSION, SETTLINGTANK, STORAGE, WATERTREATMENT, NOTDEFINED, PRESSUREVESSEL, USERDEFINED, PREFORMED, SECTIONAL }
}
