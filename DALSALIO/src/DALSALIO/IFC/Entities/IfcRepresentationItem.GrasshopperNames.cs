namespace DALSALIO.IFC {
  public abstract partial class IfcRepresentationItem {
    // Other name used by the Grasshopper plug-in.
    internal Rhino.Geometry.Mesh getUnifiedRepresentation() { return GetDefaultMesh(); }
  }
}
