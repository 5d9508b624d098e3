/*
 * Select-type interface for IFC shells: it gives the face list, builds a Rhino brep limited by a
 * face count, and has brep and mesh setters that take an octree.
 */
namespace DALSALIO.IFC
{
  using DALSALIO.Geometry;
  using System.Collections.Generic;

  /// <summary>
  /// Select type
  /// </summary>
  public interface IfcShell : IfcInterface {
    List<IfcFace> CfsFaces { get; }
    void setBrep(ref RMA.OpenNURBS.OnBrep brep, NodeOctTree ocTree, List<List<ETopo>> edges, double tol);
    Rhino.Geometry.Brep getBrep(int maxFaces);
    void setMesh(ref Rhino.Geometry.Mesh mesh, NodeOctTree ocTree);
  }
}
