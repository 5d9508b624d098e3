using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC {
  public abstract partial class IfcElement {
    /// <summary>
    /// The element's curve members in its building's analysis model: one for each curve given
    /// (with none, the axis of the element's extruded body), split at the joints within tol of
    /// it. Null when the element has no analysis model or no axis.
    /// </summary>
    internal List<IfcStructuralCurveMember> amm(IfcStructuralCurveTypeEnum type, double tol, int memberId, int nodeId,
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
          arv(m, genData);
          members.Add(m);
        }
      }
      return members;
    }
  }
}
