// Stand-in for the host API (Rhino.Geometry.Intersect), written from the callers in this tree.
// Line/plane and line/line are exact; curve/curve works on the curves' sample polylines (exact for lines
// and polylines). Self, brep/brep, brep/plane intersections and projecting onto breps are kernel work
// no served package does and give a plain answer (empty or false).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry.Intersect
{
	public enum IntersectionEventType { Point = 1, Overlap = 2 }

	public partial class IntersectionEvent
	{
		public Point3d PointA { get; internal set; }
		public Point3d PointA2 { get; internal set; }
		public Point3d PointB { get; internal set; }
		public Point3d PointB2 { get; internal set; }
		public double ParameterA { get; internal set; }
		public double ParameterB { get; internal set; }
		public Interval OverlapA { get; internal set; }
		public Interval OverlapB { get; internal set; }
		internal bool m_overlap;
		public bool IsPoint { get { return !m_overlap; } }
	}

	public partial class CurveIntersections : IEnumerable<IntersectionEvent>
	{
		readonly List<IntersectionEvent> m_events;
		internal CurveIntersections(List<IntersectionEvent> events) { m_events = events; }
		public int Count { get { return m_events.Count; } }
		public IntersectionEvent this[int index] { get { return m_events[index]; } }
		public IEnumerator<IntersectionEvent> GetEnumerator() { return m_events.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public static partial class Intersection
	{
		public static bool LinePlane(Line line, Plane plane, out double lineParameter)
		{
			lineParameter = RhinoMath.UnsetValue;
			var d = line.Direction;
			double den = d * plane.ZAxis;
			if (Math.Abs(den) <= RhinoMath.ZeroTolerance * Math.Max(1, d.Length)) return false;
			lineParameter = ((plane.Origin - line.From) * plane.ZAxis) / den;
			return true;
		}

		/// <summary>Parameters of the closest points of two lines (clamped to the segments when finite).</summary>
		public static bool LineLine(Line lineA, Line lineB, out double a, out double b)
		{
			a = b = RhinoMath.UnsetValue;
			var u = lineA.Direction; var v = lineB.Direction; var w = lineA.From - lineB.From;
			double uu = u * u, uv = u * v, vv = v * v, uw = u * w, vw = v * w;
			double den = uu * vv - uv * uv;
			if (Math.Abs(den) <= 1e-14 * uu * vv) return false;
			a = (uv * vw - vv * uw) / den;
			b = (uu * vw - uv * uw) / den;
			return true;
		}

		public static bool LineLine(Line lineA, Line lineB, out double a, out double b, double tolerance, bool finiteSegments)
		{
			if (!LineLine(lineA, lineB, out a, out b)) return false;
			if (finiteSegments)
			{
				a = RhinoMath.Clamp(a, 0, 1);
				b = RhinoMath.Clamp(lineB.ClosestParameter(lineA.PointAt(a)), 0, 1);
				a = RhinoMath.Clamp(lineA.ClosestParameter(lineB.PointAt(b)), 0, 1);
			}
			return tolerance <= 0 || lineA.PointAt(a).DistanceTo(lineB.PointAt(b)) <= tolerance;
		}

		/// <summary>Crossings of the two curves' sample polylines, refined to curve parameters.</summary>
		public static CurveIntersections CurveCurve(Curve curveA, Curve curveB, double tolerance, double overlapTolerance)
		{
			var events = new List<IntersectionEvent>();
			if (curveA == null || curveB == null) return new CurveIntersections(events);
			double tol = Math.Max(tolerance, RhinoMath.SqrtEpsilon);
			var ta = curveA.SampleParameters().ToArray();
			var tb = curveB.SampleParameters().ToArray();
			var pa = ta.Select(curveA.PointAt).ToArray();
			var pb = tb.Select(curveB.PointAt).ToArray();
			for (int i = 0; i + 1 < pa.Length; i++)
				for (int j = 0; j + 1 < pb.Length; j++)
				{
					var la = new Line(pa[i], pa[i + 1]); var lb = new Line(pb[j], pb[j + 1]);
					double a, b;
					if (!LineLine(la, lb, out a, out b, tol, true))
					{
						// parallel segments: an overlap when they lie on each other
						if (la.DistanceTo(lb.From, false) > tol || la.Direction.IsParallelTo(lb.Direction) == 0) continue;
						double s0 = la.ClosestParameter(lb.From), s1 = la.ClosestParameter(lb.To);
						double lo = Math.Max(0, Math.Min(s0, s1)), hi = Math.Min(1, Math.Max(s0, s1));
						if (hi < lo) continue;
						var e = new IntersectionEvent { m_overlap = hi - lo > 1e-9 };
						e.PointA = la.PointAt(lo); e.PointA2 = la.PointAt(hi);
						e.ParameterA = ta[i] + (ta[i + 1] - ta[i]) * lo;
						e.OverlapA = new Interval(e.ParameterA, ta[i] + (ta[i + 1] - ta[i]) * hi);
						double pb0, pb1;
						curveB.ClosestPoint(e.PointA, out pb0); curveB.ClosestPoint(e.PointA2, out pb1);
						e.ParameterB = pb0; e.OverlapB = new Interval(Math.Min(pb0, pb1), Math.Max(pb0, pb1));
						e.PointB = curveB.PointAt(pb0); e.PointB2 = curveB.PointAt(pb1);
						Add(events, e, tol);
						continue;
					}
					var ev = new IntersectionEvent();
					ev.ParameterA = ta[i] + (ta[i + 1] - ta[i]) * a;
					ev.ParameterB = tb[j] + (tb[j + 1] - tb[j]) * b;
					ev.PointA = curveA.PointAt(ev.ParameterA); ev.PointB = curveB.PointAt(ev.ParameterB);
					ev.PointA2 = ev.PointA; ev.PointB2 = ev.PointB;
					ev.OverlapA = new Interval(ev.ParameterA, ev.ParameterA); ev.OverlapB = new Interval(ev.ParameterB, ev.ParameterB);
					Add(events, ev, tol);
				}
			return new CurveIntersections(events.OrderBy(e => e.ParameterA).ToList());
		}

		static void Add(List<IntersectionEvent> events, IntersectionEvent e, double tol)
		{
			if (events.Any(x => x.PointA.DistanceTo(e.PointA) <= tol && x.PointA2.DistanceTo(e.PointA2) <= tol)) return;
			events.Add(e);
		}

		/// <summary>Self intersections: kernel work, not done here (none).</summary>
		public static CurveIntersections CurveSelf(Curve curve, double tolerance) { return new CurveIntersections(new List<IntersectionEvent>()); }

		/// <summary>Brep/brep intersections: kernel work, not done here (false).</summary>
		public static bool BrepBrep(Brep brepA, Brep brepB, double tolerance, out Curve[] intersectionCurves, out Point3d[] intersectionPoints)
		{
			// Unlike RhinoCommon, which computes the curves and points where the two breps meet,
			// this stub ignores both breps and the tolerance.
			intersectionCurves = new Curve[0]; intersectionPoints = new Point3d[0];
			return false;
		}

		/// <summary>Brep/plane sections: kernel work, not done here (false).</summary>
		public static bool BrepPlane(Brep brep, Plane plane, double tolerance, out Curve[] intersectionCurves, out Point3d[] intersectionPoints)
		{
			// Unlike RhinoCommon, which computes the section curves and points of the brep on the
			// plane, this stub ignores the brep, the plane and the tolerance.
			intersectionCurves = new Curve[0]; intersectionPoints = new Point3d[0];
			return false;
		}

		/// <summary>Projecting onto breps: kernel work, not done here (empty).</summary>
		public static Point3d[] ProjectPointsToBreps(IEnumerable<Brep> breps, IEnumerable<Point3d> points, Vector3d direction, double tolerance) { return new Point3d[0]; }
	}
}
