namespace DALSALIO.IFC {
  internal partial class IfcHalfSpaceSolid {
    // Other name used by the Grasshopper plug-in.
    internal Rhino.Geometry.Plane BaseSurfacePlane() { return GetPlane(); }
  }
}
