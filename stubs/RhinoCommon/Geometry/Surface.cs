// Stand-in for the host API (Rhino.Geometry surfaces: plane, NURBS, revolution, extrusion of a curve), written from the callers in this tree.
// Surfaces evaluate points exactly; pulling curves back onto surfaces other than planes is kernel work and gives null.
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry.Collections;

namespace Rhino.Geometry
{
	[Serializable]
	public partial class Surface : GeometryBase
	{
		protected Interval m_u = new Interval(0, 1), m_v = new Interval(0, 1);

		public override Rhino.DocObjects.ObjectType ObjectType { get { return Rhino.DocObjects.ObjectType.Surface; } }
		public virtual Interval Domain(int direction) { return direction == 0 ? m_u : m_v; }
		public virtual bool SetDomain(int direction, Interval domain)
		{
			if (!domain.IsValid || domain.Length == 0) return false;
			if (direction == 0) m_u = domain; else m_v = domain;
			return true;
		}
		public bool SetDomain(int direction, double t0, double t1) { return SetDomain(direction, new Interval(t0, t1)); }
		public virtual int Degree(int direction) { return 1; }
		public virtual bool IsClosed(int direction) { return false; }
		public virtual bool IsPeriodic(int direction) { return false; }
		public virtual Point3d PointAt(double u, double v) { return Point3d.Unset; }

		/// <summary>
		/// The normal is estimated from central differences a millionth of the domain wide, which
		/// become one-sided at the domain edges, unlike Rhino, which evaluates the surface
		/// derivatives exactly, so results here differ slightly near edges and on strongly curved
		/// spans.
		/// </summary>
		public virtual Vector3d NormalAt(double u, double v)
		{
			double hu = Math.Abs(m_u.Length) * 1e-6, hv = Math.Abs(m_v.Length) * 1e-6;
			double u0 = Math.Max(Domain(0).Min, u - hu), u1 = Math.Min(Domain(0).Max, u + hu);
			double v0 = Math.Max(Domain(1).Min, v - hv), v1 = Math.Min(Domain(1).Max, v + hv);
			var n = Vector3d.CrossProduct(PointAt(u1, v) - PointAt(u0, v), PointAt(u, v1) - PointAt(u, v0));
			n.Unitize();
			return n;
		}

		/// <summary>Grid of points over the domain (used for bounding boxes and closest points).</summary>
		internal Point3d[,] Grid(int n)
		{
			var g = new Point3d[n + 1, n + 1];
			for (int i = 0; i <= n; i++)
				for (int j = 0; j <= n; j++)
					g[i, j] = PointAt(Domain(0).ParameterAt((double)i / n), Domain(1).ParameterAt((double)j / n));
			return g;
		}

		/// <summary>
		/// The accurate flag is ignored, and the box comes from a 17 by 17 grid of evaluated
		/// points. Unlike Rhino's box, which always encloses the surface, it can miss bulges that
		/// fall between samples.
		/// </summary>
		public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(Grid(16).Cast<Point3d>()); }

		/// <summary>
		/// This picks the nearest of 33 by 33 sample parameters with no refinement and always
		/// returns true. Rhino solves for the actual closest point, so results here can be off by
		/// up to a grid cell.
		/// </summary>
		public virtual bool ClosestPoint(Point3d testPoint, out double u, out double v)
		{
			int n = 32;
			double best = double.MaxValue; u = Domain(0).T0; v = Domain(1).T0;
			for (int i = 0; i <= n; i++)
				for (int j = 0; j <= n; j++)
				{
					double a = Domain(0).ParameterAt((double)i / n), b = Domain(1).ParameterAt((double)j / n);
					double d = PointAt(a, b).DistanceTo(testPoint);
					if (d < best) { best = d; u = a; v = b; }
				}
			return true;
		}

		public bool IsPlanar() { return IsPlanar(RhinoMath.ZeroTolerance); }
		public bool IsPlanar(double tolerance) { Plane p; return TryGetPlane(out p, tolerance); }
		public bool TryGetPlane(out Plane plane) { return TryGetPlane(out plane, RhinoMath.ZeroTolerance); }
		public virtual bool TryGetPlane(out Plane plane, double tolerance)
		{
			var pts = Grid(8).Cast<Point3d>().ToList();
			double dev;
			if (Plane.FitPlaneToPoints(pts, out plane, out dev) == PlaneFitResult.Failure || dev > Math.Max(tolerance, RhinoMath.SqrtEpsilon)) { plane = Plane.Unset; return false; }
			var n = NormalAt(Domain(0).Mid, Domain(1).Mid);
			if (n * plane.ZAxis < 0) plane.Flip();
			plane.Origin = PointAt(Domain(0).T0, Domain(1).T0);
			return true;
		}

		/// <summary>Curve in the surface's parameter space: exact for planes, kernel work (null) otherwise.</summary>
		public virtual Curve Pullback(Curve curve3d, double tolerance) { return null; }

		/// <summary>
		/// No conversion happens here, so a RevSurface also gives null, unlike Rhino, which returns
		/// the NURBS form of a revolution surface.
		/// </summary>
		public virtual NurbsSurface ToNurbsSurface() { return null; }
		public virtual Brep ToBrep() { return Brep.CreateFromSurface(this); }

		/// <summary>Surface swept by moving the profile along the direction.</summary>
		public static Surface CreateExtrusion(Curve profile, Vector3d direction)
		{
			if (profile == null || direction.IsTiny()) return null;
			var n = profile.ToNurbsCurve();
			if (n == null) return null;
			var s = NurbsSurface.Create(3, n.IsRational, n.Order, 2, n.Points.Count, 2);
			for (int i = 0; i < n.Points.Count; i++)
			{
				var c = n.Points[i];
				s.Points.SetControlPoint(i, 0, c);
				s.Points.SetControlPoint(i, 1, new ControlPoint(c.Location + direction, c.Weight));
			}
			for (int i = 0; i < n.Knots.Count; i++) s.KnotsU[i] = n.Knots[i];
			s.KnotsV[0] = 0; s.KnotsV[1] = direction.Length;
			s.m_profile = profile.DuplicateCurve();
			return s;
		}
	}

	[Serializable]
	public partial class PlaneSurface : Surface
	{
		Plane m_plane;

		/// <summary>
		/// The extents double as the parameter domain, because both live in m_u and m_v. SetDomain
		/// on a plane surface here therefore moves and resizes it, whereas in Rhino it only
		/// reparameterizes the same rectangle.
		/// </summary>
		public PlaneSurface(Plane plane, Interval xExtents, Interval yExtents) { m_plane = plane; m_u = xExtents; m_v = yExtents; }
		internal PlaneSurface(Plane plane, Interval xExtents, Interval yExtents, Interval u, Interval v) : this(plane, xExtents, yExtents) { }

		public Plane Plane { get { return m_plane; } }
		public override Point3d PointAt(double u, double v) { return m_plane.PointAt(u, v); }
		public override Vector3d NormalAt(double u, double v) { return m_plane.ZAxis; }
		public override bool TryGetPlane(out Plane plane, double tolerance) { plane = m_plane; return true; }
		public override bool Transform(Transform xform) { return m_plane.Transform(xform); }
		public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(new[] { PointAt(m_u.T0, m_v.T0), PointAt(m_u.T1, m_v.T0), PointAt(m_u.T1, m_v.T1), PointAt(m_u.T0, m_v.T1) }); }
		public override bool ClosestPoint(Point3d testPoint, out double u, out double v)
		{
			m_plane.ClosestParameter(testPoint, out u, out v);
			u = RhinoMath.Clamp(u, m_u.Min, m_u.Max); v = RhinoMath.Clamp(v, m_v.Min, m_v.Max);
			return true;
		}

		public override Curve Pullback(Curve curve3d, double tolerance)
		{
			if (curve3d == null) return null;
			var c = curve3d.DuplicateCurve();
			c.Transform(Geometry.Transform.PlanarProjection(Plane.WorldXY) * Geometry.Transform.ChangeBasis(Plane.WorldXY, m_plane));
			return c;
		}

		public override NurbsSurface ToNurbsSurface()
		{
			var s = NurbsSurface.Create(3, false, 2, 2, 2, 2);
			s.Points.SetControlPoint(0, 0, new ControlPoint(PointAt(m_u.T0, m_v.T0)));
			s.Points.SetControlPoint(1, 0, new ControlPoint(PointAt(m_u.T1, m_v.T0)));
			s.Points.SetControlPoint(0, 1, new ControlPoint(PointAt(m_u.T0, m_v.T1)));
			s.Points.SetControlPoint(1, 1, new ControlPoint(PointAt(m_u.T1, m_v.T1)));
			s.KnotsU[0] = m_u.T0; s.KnotsU[1] = m_u.T1; s.KnotsV[0] = m_v.T0; s.KnotsV[1] = m_v.T1;
			return s;
		}

		/// <summary>Plane surface covering the box as seen in the plane (a little larger).</summary>
		public static PlaneSurface CreateThroughBox(Plane plane, BoundingBox box)
		{
			if (!plane.IsValid || !box.IsValid) return null;
			var bb = BoundingBox.Empty;
			foreach (var c in box.GetCorners()) { Point3d q; plane.RemapToPlaneSpace(c, out q); bb.Union(q); }
			double gx = 0.0625 * (bb.Max.X - bb.Min.X) + RhinoMath.SqrtEpsilon, gy = 0.0625 * (bb.Max.Y - bb.Min.Y) + RhinoMath.SqrtEpsilon;
			return new PlaneSurface(plane, new Interval(bb.Min.X - gx, bb.Max.X + gx), new Interval(bb.Min.Y - gy, bb.Max.Y + gy));
		}

		public static PlaneSurface CreateThroughBox(Line lineInPlane, Vector3d vectorInPlane, BoundingBox box)
		{
			return CreateThroughBox(new Plane(lineInPlane.From, lineInPlane.Direction, vectorInPlane), box);
		}
	}

	[Serializable]
	public partial class RevSurface : Surface
	{
		Curve m_curve;
		Line m_axis;
		Interval m_angle;

		RevSurface() { }

		public Curve Curve { get { return m_curve; } }
		public Line Axis { get { return m_axis; } }
		public Interval Angle { get { return m_angle; } }

		public static RevSurface Create(Curve revoluteCurve, Line axisOfRevolution) { return Create(revoluteCurve, axisOfRevolution, 0.0, 2 * Math.PI); }
		public static RevSurface Create(Curve revoluteCurve, Line axisOfRevolution, double startAngleRadians, double endAngleRadians)
		{
			if (revoluteCurve == null || !axisOfRevolution.IsValid) return null;
			var s = new RevSurface();
			s.m_curve = revoluteCurve.DuplicateCurve();
			s.m_axis = axisOfRevolution;
			s.m_angle = new Interval(startAngleRadians, endAngleRadians);
			s.m_u = s.m_angle;
			s.m_v = revoluteCurve.Domain;
			return s;
		}

		public override Point3d PointAt(double u, double v)
		{
			var p = m_curve.PointAt(m_curve.Domain.ParameterAt(m_v.NormalizedParameterAt(v)));
			double a = m_angle.ParameterAt(m_u.NormalizedParameterAt(u));
			p.Transform(Geometry.Transform.Rotation(a, m_axis.Direction, m_axis.From));
			return p;
		}

		public override bool IsClosed(int direction) { return direction == 0 ? Math.Abs(m_angle.Length - 2 * Math.PI) < RhinoMath.ZeroTolerance : m_curve.IsClosed; }
		public override int Degree(int direction) { return direction == 0 ? 2 : m_curve.Degree; }
		public override bool Transform(Transform xform) { m_curve.Transform(xform); return m_axis.Transform(xform); }
		public override GeometryBase Duplicate() { var s = (RevSurface)base.Duplicate(); s.m_curve = m_curve.DuplicateCurve(); return s; }
	}

	[Serializable]
	public partial class NurbsSurface : Surface
	{
		internal int m_orderU, m_orderV, m_countU, m_countV;
		internal bool m_rational;
		internal Point4d[,] m_cv;
		internal double[] m_knotsU, m_knotsV;
		/// <summary>The curve CreateExtrusion moved along Path to make this surface (its edge at v start); null otherwise.</summary>
		internal Curve m_profile;

		NurbsSurface() { }

		internal Vector3d Path { get { return Points.GetControlPoint(0, 1).Location - Points.GetControlPoint(0, 0).Location; } }

		public static NurbsSurface Create(int dimension, bool isRational, int order0, int order1, int controlPointCount0, int controlPointCount1)
		{
			if (order0 < 2 || order1 < 2 || controlPointCount0 < order0 || controlPointCount1 < order1) return null;
			var s = new NurbsSurface();
			s.m_orderU = order0; s.m_orderV = order1; s.m_countU = controlPointCount0; s.m_countV = controlPointCount1;
			s.m_rational = isRational;
			s.m_cv = new Point4d[controlPointCount0, controlPointCount1];
			for (int i = 0; i < controlPointCount0; i++) for (int j = 0; j < controlPointCount1; j++) s.m_cv[i, j] = new Point4d(0, 0, 0, 1);
			s.m_knotsU = Uniform(order0, controlPointCount0);
			s.m_knotsV = Uniform(order1, controlPointCount1);
			return s;
		}

		static double[] Uniform(int order, int count)
		{
			int deg = order - 1, n = order + count - 2;
			var k = new double[n];
			for (int i = 0; i < n; i++) k[i] = Math.Max(0, Math.Min(i - deg + 1, n - 2 * deg + 1));
			return k;
		}

		public bool IsRational { get { return m_rational; } }
		public override int Degree(int direction) { return (direction == 0 ? m_orderU : m_orderV) - 1; }
		public NurbsSurfaceKnotList KnotsU { get { return new NurbsSurfaceKnotList(this, 0); } }
		public NurbsSurfaceKnotList KnotsV { get { return new NurbsSurfaceKnotList(this, 1); } }
		public NurbsSurfacePointList Points { get { return new NurbsSurfacePointList(this); } }
		public override bool IsValid { get { return m_cv != null; } }

		public override Interval Domain(int direction)
		{
			var k = direction == 0 ? m_knotsU : m_knotsV;
			int o = direction == 0 ? m_orderU : m_orderV, n = direction == 0 ? m_countU : m_countV;
			return new Interval(k[o - 2], k[n - 1]);
		}

		public override bool SetDomain(int direction, Interval domain)
		{
			if (!domain.IsValid || domain.Length == 0) return false;
			var d = Domain(direction);
			var k = direction == 0 ? m_knotsU : m_knotsV;
			for (int i = 0; i < k.Length; i++) k[i] = domain.ParameterAt(d.NormalizedParameterAt(k[i]));
			return true;
		}

		static double[] Basis(double[] knots, int order, int count, double t)
		{
			int p = order - 1;
			var u = new double[count + p + 1];
			u[0] = knots[0];
			for (int i = 0; i < knots.Length; i++) u[i + 1] = knots[i];
			u[count + p] = knots[knots.Length - 1];
			// Parameters outside the domain are clamped to its ends, so PointAt returns the edge
			// point. Rhino instead evaluates the end span's polynomial beyond the domain.
			t = RhinoMath.Clamp(t, u[p], u[count]);
			var n = new double[count + p];
			for (int i = 0; i < count + p; i++)
			{
				bool last = t == u[count] && u[i + 1] == u[count] && u[i] < u[i + 1];
				n[i] = (t >= u[i] && t < u[i + 1]) || last ? 1 : 0;
			}
			for (int k = 1; k <= p; k++)
				for (int i = 0; i < count + p - k; i++)
				{
					double a = u[i + k] - u[i], b = u[i + k + 1] - u[i + 1];
					n[i] = (a > 0 ? (t - u[i]) / a * n[i] : 0) + (b > 0 ? (u[i + k + 1] - t) / b * n[i + 1] : 0);
				}
			return n.Take(count).ToArray();
		}

		public override Point3d PointAt(double u, double v)
		{
			var bu = Basis(m_knotsU, m_orderU, m_countU, u);
			var bv = Basis(m_knotsV, m_orderV, m_countV, v);
			double x = 0, y = 0, z = 0, w = 0;
			for (int i = 0; i < m_countU; i++)
				for (int j = 0; j < m_countV; j++)
				{
					double b = bu[i] * bv[j];
					if (b == 0) continue;
					var c = m_cv[i, j];
					double cw = m_rational ? c.W : 1.0;
					x += b * c.X; y += b * c.Y; z += b * c.Z; w += b * cw;
				}
			if (w == 0) w = 1;
			return new Point3d(x / w, y / w, z / w);
		}

		public override bool Transform(Transform xform)
		{
			for (int i = 0; i < m_countU; i++)
				for (int j = 0; j < m_countV; j++)
				{
					var c = Points.GetControlPoint(i, j);
					var p = c.Location; p.Transform(xform);
					Points.SetControlPoint(i, j, new ControlPoint(p, m_rational ? c.Weight : 1.0));
				}
			if (m_profile != null) m_profile.Transform(xform);
			return true;
		}

		public override GeometryBase Duplicate()
		{
			var s = (NurbsSurface)base.Duplicate();
			s.m_cv = (Point4d[,])m_cv.Clone(); s.m_knotsU = (double[])m_knotsU.Clone(); s.m_knotsV = (double[])m_knotsV.Clone();
			if (m_profile != null) s.m_profile = m_profile.DuplicateCurve();
			return s;
		}

		public override NurbsSurface ToNurbsSurface() { return (NurbsSurface)Duplicate(); }
	}
}

namespace Rhino.Geometry.Collections
{
	public partial class NurbsSurfaceKnotList
	{
		readonly NurbsSurface m_s;
		readonly int m_dir;
		internal NurbsSurfaceKnotList(NurbsSurface s, int direction) { m_s = s; m_dir = direction; }
		double[] K { get { return m_dir == 0 ? m_s.m_knotsU : m_s.m_knotsV; } }
		public int Count { get { return K.Length; } }
		public double this[int index] { get { return K[index]; } set { K[index] = value; } }
		public int KnotMultiplicity(int index) { double k = K[index]; return K.Count(x => x == k); }
	}

	public partial class NurbsSurfacePointList
	{
		readonly NurbsSurface m_s;
		internal NurbsSurfacePointList(NurbsSurface s) { m_s = s; }
		public int CountU { get { return m_s.m_countU; } }
		public int CountV { get { return m_s.m_countV; } }
		public int Count { get { return CountU * CountV; } }
		public ControlPoint GetControlPoint(int u, int v) { return new ControlPoint(m_s.m_cv[u, v]); }
		public bool SetControlPoint(int u, int v, ControlPoint cp)
		{
			if (u < 0 || v < 0 || u >= CountU || v >= CountV) return false;
			m_s.m_cv[u, v] = cp.Homogeneous;
			return true;
		}
		public bool SetControlPoint(int u, int v, Point3d cp) { return SetControlPoint(u, v, new ControlPoint(cp)); }
		public bool SetPoint(int u, int v, Point3d point) { return SetControlPoint(u, v, new ControlPoint(point)); }
		public bool SetPoint(int u, int v, Point3d point, double weight) { return SetControlPoint(u, v, new ControlPoint(point, weight)); }
		public bool SetPoint(int u, int v, double x, double y, double z, double weight) { return SetControlPoint(u, v, new ControlPoint(new Point3d(x, y, z), weight)); }
	}
}
