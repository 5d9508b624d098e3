namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSpaceHeaterTypeEnum
  {
    /// <summary>
    /// SECTIONALRADIATOR is the default because it is declared first.
    /// </summary>
    SECTIONALRADIATOR,
    PANELRADIATOR,
    TUBULARRADIATOR,
    CONVECTOR,
    BASEBOARDHEATER,
    FINNEDTUBEUNIT,
    UNITHEATER,
    USERDEFINED,
    NOTDEFINED,
  }
}
