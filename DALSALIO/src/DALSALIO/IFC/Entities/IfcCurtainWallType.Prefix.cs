namespace DALSALIO.IFC
{
  public partial class IfcCurtainWallType
  {
    // Menu items starting with this name are taken as the type name without their group.
    internal const string Prefix = "IfcCurtainWall";
  }
}
