namespace DALSALIO.IFC
{
    /// <summary>
    /// Names must match the dotted text in the file, since parsing uses the enum names directly.
    /// </summary>
    public enum IfcTankTypeEnum { BASIN, BREAKPRESSUREDROP, EXPANSION, SETTLINGTANK, STORAGE, WATERTREATMENT, NOTDEFINED }
}
