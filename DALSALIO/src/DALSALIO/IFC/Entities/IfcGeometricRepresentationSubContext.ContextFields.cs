using Rhino.Geometry;
using DALSALIO.IFC;
using System.Collections.Generic;

partial class IfcGeometricRepresentationSubContext
{
  /// <summary>
  /// Built from the same fields as a full context (identifier, type, dimension, placement, true north, precision).
  /// </summary>
  internal IfcGeometricRepresentationSubContext(STPModelData model, string name, string type, int cDim, Plane worldCoordSystem, Vector2d trueNorth, double precision, List<int> genData) : base(model, name, type, cDim, worldCoordSystem, trueNorth, precision, genData) { }
}
