using System;
using System.Collections.Generic;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace DALSALIO.IFC {
  public abstract partial class IfcProduct {
    // Other names used by the Grasshopper plug-in.
    internal List<Guid> Register(double scale, Layer layer, bool medial, ref int err) { return BakeIntoDocument(scale, layer, medial, ref err); }
  }
}
