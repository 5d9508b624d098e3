using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC {
  public partial class IfcRepresentationMap {
    // Other names used by the Grasshopper plug-in: the map's own geometry and bounds, before any
    // outer transform.
    internal List<GeometryBase> getGeom() { return GetTransformedGeometry(); }
    internal BoundingBox CalculateBB_Untransformed(bool deep) { return GetBoundingBox(deep); }
  }
}
