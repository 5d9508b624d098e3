namespace DALSALIO.IFC
{
  public abstract partial class IfcBuildingElementType
  {
    // Joins a menu group and an element class in a type name, as in "IfcBuildingElement.IfcWall".
    internal const string SubnearToNameSeperator = ".";
  }
}
