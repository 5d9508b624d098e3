using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC {
  public abstract partial class IfcElement {
    /// <summary>
    /// The element's curve members in its building's analysis model: one for each curve given
    /// (with none, the axis of the element's extruded body), split at the joints within tol of
    /// it. Null when the element has no analysis model or no axis.
    /// </summary>
    internal List<IfcStructuralCurveMember> CreateCurveMembers(IfcStructuralCurveTypeEnum type, double tol, int memberId, int nodeId,
      StructuralCurveMemberEndParams start, StructuralCurveMemberEndParams end, List<Point3d> joints, List<Curve> curves, List<int> genData) {
      IfcStructuralAnalysisModel sam = containedIn == null ? null : containedIn.GetOrCreateAnalysisModel();
      if (curves.Count == 0) {
        Plane pln = Plane.WorldXY;
        IfcSweptAreaSolid ss = null;
        FindBoundedCurve(ref pln, ref ss, new List<IfcBooleanOperand>());
        IfcExtrudedAreaSolid e = ss as IfcExtrudedAreaSolid;
        curves = e == null ? curves : new List<Curve> { new LineCurve(e.GetExtrusionLine(PlacementTransform)) };
      }
      if (sam == null || curves.Count == 0)
        return null;
      List<IfcStructuralCurveMember> members = new List<IfcStructuralCurveMember>();
      foreach (Curve c in curves) {
        List<double> splits = new List<double>();
        foreach (Point3d j in joints) {
          double t;
          if (c.ClosestPoint(j, out t, tol) && t > c.Domain.Min && t < c.Domain.Max)
            splits.Add(t);
        }
        Curve[] pieces = splits.Count == 0 ? new Curve[] { c } : c.Split(splits);
        for (int i = 0; i < pieces.Length; i++) {
          IfcStructuralCurveMember m = sam.CreateCurveMember(pieces[i], type, GetMaterialProfile(), Vector3d.Unset, tol, memberId, nodeId,
            i == 0 ? start : null, i == pieces.Length - 1 ? end : null, genData);
          LinkStructuralMember(m, genData);
          members.Add(m);
        }
      }
      return members;
    }

    /// <summary>
    /// The element's surface member in its building's analysis model: the outline of its extruded
    /// body at the body's base, a node at each corner, on a plane when planar; thick as its layer
    /// set, else as the body. The face condition, if any, connects the face. Edge settings (the
    /// parameter component gives none) are not applied. Null without an analysis model or such a
    /// body.
    /// </summary>
    internal IfcStructuralSurfaceMember CreateSurfaceMember(IfcStructuralSurfaceTypeEnum type, BoundaryFaceCondition condition, int index,
      List<StructuralSurfaceMemberEdgeParams> edges, bool planar, List<int> genData) {
      IfcStructuralAnalysisModel sam = containedIn == null ? null : containedIn.GetOrCreateAnalysisModel();
      Plane pln = Plane.WorldXY;
      IfcSweptAreaSolid ss = null;
      FindBoundedCurve(ref pln, ref ss, new List<IfcBooleanOperand>());
      IfcExtrudedAreaSolid e = ss as IfcExtrudedAreaSolid;
      Polyline outline = e == null ? null : e.Profile.getPolyline(true);
      if (sam == null || outline == null)
        return null;
      // The profile is flat in its position; pln is already in world coordinates.
      outline.Transform(PlacementTransform * e.PositionTransform * Transform.Scale(Plane.WorldXY, 1, 1, 0));
      if (outline.IsClosed)
        outline.RemoveAt(outline.Count - 1);
      List<IfcStructuralPointConnection> nodes = new List<IfcStructuralPointConnection>();
      List<IfcCartesianPoint> points = new List<IfcCartesianPoint>();
      foreach (Point3d p in outline) {
        nodes.Add(sam.CreatePointConnection(p, null, ModelContext.Tolerance, index, genData));
        points.Add(new IfcCartesianPoint(mModel, p, genData));
      }
      IfcFaceOuterBound bound = new IfcFaceOuterBound(new IfcPolyloop(points, genData), true, genData);
      IfcFace face = planar ? new IfcFaceSurface(bound, new IfcPlane(mModel, pln, genData), true, genData) : new IfcFace(bound, genData);
      MaterialLayerSetUsage usage = MaterialSelect as MaterialLayerSetUsage;
      IfcStructuralSurfaceMember m = usage != null ? new IfcStructuralSurfaceMember(sam, face, type, usage, index, genData)
        : new IfcStructuralSurfaceMember(sam, face, type, e.Depth, MaterialSelect as IfcMaterial, index, genData);
      foreach (IfcStructuralPointConnection n in nodes)
        new MemberConnection(m, n, genData);
      if (condition != null && face is IfcFaceSurface)
        new MemberConnection(m, new ConnectionItem(sam, (IfcFaceSurface)face, condition, genData), genData);
      LinkStructuralMember(m, genData);
      return m;
    }
  }
}
