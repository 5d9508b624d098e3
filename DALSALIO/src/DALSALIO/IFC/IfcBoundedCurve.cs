/*
 * Turns a Rhino curve into the closest matching IFC bounded curve entity. Every Create entry point
 * funnels into CreateWithTolerance, which rejects curves shorter than the tolerance, turns
 * straight ones into polylines and decides whether the curve lies in the world XY plane and can be
 * written in 2D. It then hands over to BuildCurve with a fresh point octree. BuildCurve tries
 * line, arc, polyline, polycurve, NURBS and finally a simplified curve, in that order, and the
 * model's ExportFlag decides which entity types are allowed.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using DALSALIO.Geometry;

namespace DALSALIO.IFC
{
	public abstract class IfcBoundedCurve : IfcCurve
	{
		#region Constructors

		protected IfcBoundedCurve() { }

		protected IfcBoundedCurve(IfcBoundedCurve pl) : base(pl) { }

		protected IfcBoundedCurve(STPModelData m, List<int> genData) : base(m, genData) { }

		#endregion

		#region Methods

		protected static void parseFields(IfcBoundedCurve c, List<string> arrFields, ref int ipos)
		{
			IfcCurve.parseFields(c, arrFields, ref ipos);
		}

		public static IfcBoundedCurve ConvertCurve(STPModelData m, Curve crv)
		{
			return CreateWithDefaultTolerance(m, crv, new List<int>());
		}

		internal static IfcBoundedCurve Create(STPModelData m, Curve curve, List<int> genData) { return CreateWithDefaultTolerance(m, curve, genData); }
		internal static IfcBoundedCurve Create(STPModelData m, Curve curve, double tol, List<int> genData) { return CreateWithTolerance(m, curve, tol, genData); }
		internal static IfcBoundedCurve CreateWithDefaultTolerance(STPModelData m, Curve curve, List<int> genData)
		{
			return CreateWithTolerance(m, curve, m.Tolerance, genData);
		}

		internal static IfcBoundedCurve CreateWithTolerance(STPModelData m, Curve curve, double tol, List<int> genData)
		{
			double angleTol = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
			// A curve shorter than the tolerance yields null, so callers must handle a missing
			// result.
			if (curve.GetLength() < tol)
				return null;
			if (curve.IsLinear(tol))
				return new IfcPolyline(m, new Line(curve.PointAtStart, curve.PointAtEnd), genData);
			Plane plane;
			// 2D is chosen only when the curve's plane has an origin Z within tolerance of zero
			// and a normal parallel or antiparallel to world Z; IsParallelTo returns nonzero for
			// both.
			if (curve.TryGetPlane(out plane, tol) && Math.Abs(plane.Origin.Z) < tol && plane.ZAxis.IsParallelTo(Vector3d.ZAxis, angleTol) != 0)
				return CreateWithNodeTree(m, curve, true, tol, genData);
			return CreateWithNodeTree(m, curve, false, tol, genData);
		}

		internal static IfcBoundedCurve CreateWithNodeTree(STPModelData m, Curve curve, bool twoD, double tol, List<int> genData)
		{
			IfcCartesianPoint endPoint = null;
			// The octree uses the model tolerance even when a different tol is passed, and the end
			// point produced here is discarded.
			return BuildCurve(m, curve, null, twoD, tol, new NodeOctTree(m.Tolerance), genData, out endPoint);
		}

		internal static IfcBoundedCurve BuildCurve(STPModelData m, Curve curve, IfcCartesianPoint startPoint, bool twoD, double tol, NodeOctTree nodeTree, List<int> genData, out IfcCartesianPoint endPoint)
		{
			endPoint = null;
			Curve c = curve.DuplicateCurve();
			TreeNode node = null;
			if (c.IsLinear(tol))
			{
				// Finding points by position in the octree lets segments that meet share one point
				// entity. A point not found is created, in 2D or 3D to match the curve, and
				// registered under its id.
				node = nodeTree.FindNode(c.PointAtEnd);
				if (node == null)
				{
					if (twoD)
						endPoint = new IfcCartesianPoint(m, new Point2d(c.PointAtEnd.X, c.PointAtEnd.Y), genData);
					else
						endPoint = new IfcCartesianPoint(m, c.PointAtEnd, genData);
					nodeTree.AddNode(endPoint.StepId, c.PointAtEnd);
				}
				else
					endPoint = m.Entities[node.Id] as IfcCartesianPoint;

				// A supplied start point is used as it is, so a caller joining segments can pass
				// the previous endPoint back to share the joint.
				if (startPoint == null)
				{
					node = nodeTree.FindNode(c.PointAtStart);
					if (node == null)
					{
						if (twoD)
							startPoint = new IfcCartesianPoint(m, new Point2d(c.PointAtStart.X, c.PointAtStart.Y), genData);
						else
							startPoint = new IfcCartesianPoint(m, c.PointAtStart, genData);
						nodeTree.AddNode(startPoint.StepId, c.PointAtStart);
					}
					else
						startPoint = m.Entities[node.Id] as IfcCartesianPoint;
				}
				return new IfcPolyline(startPoint, endPoint, genData);
			}

			ArcCurve arcCurve = c as ArcCurve;
			if (arcCurve != null)
				return new TrimmedCurve2(m, arcCurve.Arc, twoD, startPoint, nodeTree, genData, out endPoint);

			Arc arc = Arc.Unset;
			if (c.TryGetArc(out arc, tol))
				return new TrimmedCurve2(m, arc, twoD, startPoint, nodeTree, genData, out endPoint);

			Polyline polyline = new Polyline();
			if (c.TryGetPolyline(out polyline))
			{
				// Schemas other than IFC2x and IFC4 get an indexed poly curve over a point list;
				// those two fall through to a polyline of separate point entities.
				if (m.ExportFlag != Schema.IFC2x && m.ExportFlag != Schema.IFC4)
				{
					if (twoD)
					{
						Point2d[] points2d = new Point2d[polyline.Count];
						for (int i = 0; i < polyline.Count; i++)
							points2d[i] = new Point2d(polyline[i].X, polyline[i].Y);
						return new IfcIndexedPolyCurve(new IfcCartesianPointList2D(m, points2d, genData), null, IfcLogicalEnum.UNKNOWN, genData);
					}
					return new IfcIndexedPolyCurve(new IfcCartesianPointList3D(m, polyline.ToArray(), genData), null, IfcLogicalEnum.UNKNOWN, genData);
				}

				List<IfcCartesianPoint> points = new List<IfcCartesianPoint>();
				if (twoD)
				{
					Point2d last = new Point2d(polyline[0].X, polyline[0].Y);
					points.Add(new IfcCartesianPoint(m, last, genData));
					// The 2D loop stops before the last vertex and skips any vertex within tol of
					// the last kept one. The end vertex is handled below so a closed polyline can
					// reuse its first entity. Example: a closed square P0,P1,P2,P3,P0 gives four
					// entities and five references, the last one P0's.
					for (int i = 1; i < polyline.Count - 1; i++)
					{
						Point2d p = new Point2d(polyline[i].X, polyline[i].Y);
						if (p.DistanceTo(last) > tol)
						{
							points.Add(new IfcCartesianPoint(m, p, genData));
							last = p;
						}
					}
					Point2d end = new Point2d(polyline[polyline.Count - 1].X, polyline[polyline.Count - 1].Y);
					// An end vertex within tol of the last kept point is dropped.
					if (end.DistanceTo(last) > tol)
					{
						if (polyline.IsClosed)
							points.Add(points[0]);
						else
							points.Add(new IfcCartesianPoint(m, end, genData));
					}
				}
				else
				{
					Point3d last = polyline[0];
					points.Add(new IfcCartesianPoint(m, last, genData));
					// The 3D loop includes the final vertex, so a closed polyline ends with a new
					// entity at its start position rather than a shared one.
					for (int i = 1; i < polyline.Count; i++)
					{
						Point3d p = polyline[i];
						if (p.DistanceTo(last) > tol)
						{
							points.Add(new IfcCartesianPoint(m, p, genData));
							last = p;
						}
					}
				}
				return new IfcPolyline(points, genData);
			}

			PolyCurve polyCurve = c as PolyCurve;
			if (polyCurve != null)
			{
				// Indexed poly curves are tried only for the newer schemas. When FromPolyCurve
				// returns null, a composite curve is built instead.
				if (m.ExportFlag != Schema.IFC2x && m.ExportFlag != Schema.IFC4)
				{
					IfcIndexedPolyCurve indexedPolyCurve = IfcIndexedPolyCurve.FromPolyCurve(m, polyCurve, twoD, genData);
					if (indexedPolyCurve != null)
						return indexedPolyCurve;
				}
				return new IfcCompositeCurve(m, polyCurve, twoD, tol, genData);
			}

			// NURBS entities are not written for IFC2x, so such curves fall through to
			// simplification.
			if (m.ExportFlag != Schema.IFC2x)
			{
				NurbsCurve nurbsCurve = c as NurbsCurve;
				if (nurbsCurve != null)
				{
					if (nurbsCurve.IsRational)
						return new RationalBSplineCurveWithKnots(m, nurbsCurve, twoD, genData);
					return new IfcBSplineCurveWithKnots(m, nurbsCurve, twoD, genData);
				}
			}

			double angleTol = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
			// As a last resort, the simplified curve may become an arc, a composite curve or a
			// polyline; anything else returns null.
			Curve simplified = CurveUtilities.SimplifyCurve(c, tol, angleTol, false);
			arcCurve = simplified as ArcCurve;
			if (arcCurve != null)
				return new TrimmedCurve2(m, arcCurve.Arc, twoD, startPoint, nodeTree, genData, out endPoint);
			PolyCurve simplifiedPolyCurve = simplified as PolyCurve;
			if (simplifiedPolyCurve != null)
				return new IfcCompositeCurve(m, simplifiedPolyCurve, twoD, tol, genData);
			if (simplified.TryGetPolyline(out polyline))
				return new IfcPolyline(m, polyline, genData);
			return null;
		}

		#endregion // Methods
	}
}
