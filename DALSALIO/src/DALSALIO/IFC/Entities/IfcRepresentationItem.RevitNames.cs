namespace DALSALIO.IFC {
  public abstract partial class IfcRepresentationItem {
    // Other name used by the Revit-target components: the id of the document object the item came from.
    internal System.Guid ExternalGeometryID { get { return RhinoObjectId; } set { RhinoObjectId = value; } }
  }
}
