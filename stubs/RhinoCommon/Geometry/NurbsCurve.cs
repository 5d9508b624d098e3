// Stand-in for the host API (Rhino.Geometry.NurbsCurve and its knot and point lists), written from the callers in this tree.
// Knots follow the usual host convention: order + point count - 2 knots (no end knots beyond the clamped ones).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry.Collections;

namespace Rhino.Geometry
{
	[Serializable]
	public partial class NurbsCurve : Curve
	{
		internal int m_order;
		internal bool m_rational;
		internal Point4d[] m_cv;
		internal double[] m_knots;

		public NurbsCurve(int degree, int pointCount) : this(3, false, degree + 1, pointCount) { }
		/// <summary>
		/// The dimension argument is ignored in this stub: control points are always stored in
		/// three dimensions. RhinoCommon builds a curve of the given dimension.
		/// </summary>
		public NurbsCurve(int dimension, bool rational, int order, int pointCount)
		{
			m_order = Math.Max(2, order);
			m_rational = rational;
			m_cv = new Point4d[Math.Max(0, pointCount)];
			for (int i = 0; i < m_cv.Length; i++) m_cv[i] = new Point4d(0, 0, 0, 1);
			m_knots = new double[Math.Max(0, m_order + pointCount - 2)];
			for (int i = 0; i < m_knots.Length; i++) m_knots[i] = i;
		}
		public NurbsCurve(NurbsCurve other) { CopyFrom(other); }

		void CopyFrom(NurbsCurve o) { m_order = o.m_order; m_rational = o.m_rational; m_cv = (Point4d[])o.m_cv.Clone(); m_knots = (double[])o.m_knots.Clone(); }

		public int Order { get { return m_order; } }
		public override int Degree { get { return m_order - 1; } }
		public bool IsRational { get { return m_rational; } }
		public NurbsCurveKnotList Knots { get { return new NurbsCurveKnotList(this); } }
		public NurbsCurvePointList Points { get { return new NurbsCurvePointList(this); } }
		public override int SpanCount { get { int n = 0; for (int i = m_order - 2; i < m_cv.Length - 1; i++) if (m_knots[i + 1] > m_knots[i]) n++; return n; } }
		public override bool IsValid { get { return m_cv.Length >= m_order && m_knots.Length == m_order + m_cv.Length - 2 && Domain.Length > 0; } }

		public override Interval Domain
		{
			get { return m_knots.Length == 0 ? new Interval(0, 0) : new Interval(m_knots[m_order - 2], m_knots[m_cv.Length - 1]); }
			set
			{
				var d = Domain;
				if (d.Length == 0) return;
				for (int i = 0; i < m_knots.Length; i++) m_knots[i] = value.ParameterAt(d.NormalizedParameterAt(m_knots[i]));
			}
		}

		/// <summary>De Boor evaluation on homogeneous points.</summary>
		public override Point3d PointAt(double t)
		{
			int p = Degree, n = m_cv.Length;
			if (n < m_order) return Point3d.Unset;
			var d = Domain;
			t = RhinoMath.Clamp(t, d.Min, d.Max);
			int k;
			var u = FullKnots(t, out k);
			var w = new Point4d[p + 1];
			for (int j = 0; j <= p; j++)
			{
				var c = m_cv[k - p + j];
				w[j] = m_rational ? c : new Point4d(c.X, c.Y, c.Z, 1.0);
			}
			for (int r = 1; r <= p; r++)
				for (int j = p; j >= r; j--)
				{
					int i = k - p + j;
					double den = u[i + p - r + 1] - u[i];
					double a = den == 0 ? 0 : (t - u[i]) / den;
					w[j] = new Point4d((1 - a) * w[j - 1].X + a * w[j].X, (1 - a) * w[j - 1].Y + a * w[j].Y, (1 - a) * w[j - 1].Z + a * w[j].Z, (1 - a) * w[j - 1].W + a * w[j].W);
				}
			var q = w[p];
			double ww = q.W == 0 ? 1 : q.W;
			return new Point3d(q.X / ww, q.Y / ww, q.Z / ww);
		}

		/// <summary>The full knot vector u[0..n+p] and the span k of t in it.</summary>
		double[] FullKnots(double t, out int k)
		{
			int p = Degree, n = m_cv.Length;
			var u = new double[n + p + 1];
			u[0] = m_knots[0];
			for (int i = 0; i < m_knots.Length; i++) u[i + 1] = m_knots[i];
			u[n + p] = m_knots[m_knots.Length - 1];
			k = p;
			while (k < n - 1 && t >= u[k + 1]) k++;
			return u;
		}

		internal override IEnumerable<double> SampleParameters()
		{
			var d = Domain;
			if (Degree == 1)
			{
				for (int i = Degree - 1; i < m_cv.Length; i++) yield return m_knots[i];
				yield break;
			}
			int per = 16;
			for (int i = m_order - 2; i < m_cv.Length - 1; i++)
			{
				double a = m_knots[i], b = m_knots[i + 1];
				if (b <= a) continue;
				for (int j = (i == m_order - 2 ? 0 : 1); j <= per; j++) yield return a + (b - a) * j / per;
			}
		}

		public override bool Transform(Transform xform)
		{
			for (int i = 0; i < m_cv.Length; i++)
			{
				var c = new ControlPoint(m_cv[i]);
				double w = m_rational ? c.Weight : 1.0;
				var p = c.Location; p.Transform(xform);
				m_cv[i] = m_rational ? new ControlPoint(p, w).Homogeneous : new Point4d(p.X, p.Y, p.Z, 1.0);
			}
			return true;
		}

		public override bool Reverse()
		{
			Array.Reverse(m_cv);
			var d = Domain;
			var k = m_knots.Select(x => d.T0 + d.T1 - x).Reverse().ToArray();
			m_knots = k;
			return true;
		}

		public override GeometryBase Duplicate() { var c = (NurbsCurve)base.Duplicate(); c.CopyFrom(this); return c; }
		public override NurbsCurve ToNurbsCurve() { return (NurbsCurve)Duplicate(); }
		public override bool SetStartPoint(Point3d point) { if (m_cv.Length == 0) return false; Points.SetPoint(0, point); return true; }
		public override bool SetEndPoint(Point3d point) { if (m_cv.Length == 0) return false; Points.SetPoint(m_cv.Length - 1, point); return true; }

		public override bool TryGetPolyline(out Polyline polyline)
		{
			polyline = null;
			if (Degree != 1) return false;
			polyline = new Polyline(Points.Select(c => c.Location));
			return true;
		}

		/// <summary>The piece between t0 and t1, cut out after raising both knots to full multiplicity.</summary>
		protected override Curve TrimIncreasing(double t0, double t1)
		{
			var c = (NurbsCurve)Duplicate();
			c.InsertKnot(t0);
			c.InsertKnot(t1);
			int p = c.Degree;
			int s = Array.IndexOf(c.m_knots, t0), e = Array.IndexOf(c.m_knots, t1);
			if (s < 0 || e <= s) return null;
			var r = new NurbsCurve(3, m_rational, m_order, e - s + 1);
			Array.Copy(c.m_cv, s, r.m_cv, 0, e - s + 1);
			Array.Copy(c.m_knots, s, r.m_knots, 0, e - s + p);
			return r;
		}

		/// <summary>Inserts knot t (Boehm) until it has multiplicity degree.</summary>
		void InsertKnot(double t)
		{
			int p = Degree;
			while (m_knots.Count(x => x == t) < p)
			{
				int n = m_cv.Length, k;
				var u = FullKnots(t, out k);
				var q = new Point4d[n + 1];
				for (int i = 0; i <= n; i++)
				{
					if (i <= k - p) q[i] = m_cv[i];
					else if (i >= k + 1) q[i] = m_cv[i - 1];
					else
					{
						double den = u[i + p] - u[i], a = den == 0 ? 0 : (t - u[i]) / den;
						Point4d a0 = m_cv[i - 1], a1 = m_cv[i];
						q[i] = new Point4d((1 - a) * a0.X + a * a1.X, (1 - a) * a0.Y + a * a1.Y, (1 - a) * a0.Z + a * a1.Z, (1 - a) * a0.W + a * a1.W);
					}
				}
				var kn = new List<double>(m_knots);
				kn.Insert(k, t);
				m_cv = q;
				m_knots = kn.ToArray();
			}
		}

		/// <summary>Knots of full multiplicity where the tangents differ.</summary>
		public override bool GetNextDiscontinuity(Continuity continuityType, double t0, double t1, out double t)
		{
			t = RhinoMath.UnsetValue;
			var knots = Knots;
			// Only knots of multiplicity at least the degree are examined. Every continuity type
			// other than C0 is treated as a tangent-direction test. RhinoCommon tells apart the
			// C1, C2, G1, G2 and curvature cases, and for C2 it also finds knots of lower
			// multiplicity.
			for (int i = m_order - 1; i < m_cv.Length - 1; i++)
			{
				double k = m_knots[i];
				if (k <= t0 || k > t1 || (i > 0 && m_knots[i - 1] == k)) continue;
				int m = knots.KnotMultiplicity(i);
				if (m < Degree) continue;
				var a = PointAt(k - 1e-9 * Math.Max(1, Math.Abs(Domain.Length)));
				var b = PointAt(k + 1e-9 * Math.Max(1, Math.Abs(Domain.Length)));
				if (continuityType == Continuity.C0_continuous) { if (m > Degree) { t = k; return true; } continue; }
				var ta = TangentAt(k - 1e-7 * Domain.Length); var tb = TangentAt(k + 1e-7 * Domain.Length);
				if (ta.IsParallelTo(tb, 1e-4) != 1) { t = k; return true; }
			}
			return false;
		}

		/// <summary>Clamped curve with the points as control points.</summary>
		public static NurbsCurve Create(bool periodic, int degree, IEnumerable<Point3d> points)
		{
			// The periodic flag is ignored in this stub, so the result is always a clamped curve.
			// RhinoCommon builds a periodic curve when the flag is true.
			var pts = points.ToList();
			if (pts.Count < degree + 1) return null;
			var c = new NurbsCurve(degree, pts.Count);
			for (int i = 0; i < pts.Count; i++) c.Points.SetPoint(i, pts[i]);
			c.Knots.CreateUniformKnots(1.0);
			return c;
		}

		/// <summary>Exact rational quadratic arc, one span per quarter turn or less.</summary>
		public static NurbsCurve CreateFromArc(Arc arc)
		{
			double ang = arc.Angle;
			int spans = Math.Max(1, (int)Math.Ceiling(Math.Abs(ang) / (Math.PI / 2) - 1e-9));
			double da = ang / spans;
			double w = Math.Cos(da / 2);
			var c = new NurbsCurve(3, true, 3, 2 * spans + 1);
			for (int i = 0; i <= spans; i++)
			{
				double a = arc.StartAngle + i * da;
				c.m_cv[2 * i] = new ControlPoint(arc.PointAt(a), 1.0).Homogeneous;
				if (i < spans)
				{
					double m = a + da / 2;
					var p = arc.Plane.PointAt(arc.Radius / w * Math.Cos(m), arc.Radius / w * Math.Sin(m));
					c.m_cv[2 * i + 1] = new ControlPoint(p, w).Homogeneous;
				}
			}
			var d = arc.AngleDomain;
			for (int i = 0; i < spans; i++)
			{
				c.m_knots[2 * i] = c.m_knots[2 * i + 1] = d.ParameterAt((double)i / spans);
			}
			c.m_knots[2 * spans] = c.m_knots[2 * spans + 1] = d.T1;
			return c;
		}

		internal static NurbsCurve CreateFromPolyline(IList<Point3d> points, Interval domain, IList<double> t = null)
		{
			var c = new NurbsCurve(1, points.Count);
			for (int i = 0; i < points.Count; i++)
			{
				c.Points.SetPoint(i, points[i]);
				c.m_knots[i] = t != null ? t[i] : domain.ParameterAt(points.Count > 1 ? (double)i / (points.Count - 1) : 0);
			}
			return c;
		}

		/// <summary>Degree-1 NURBS through the curve's sample points (for curves without an exact NURBS form here).</summary>
		internal static NurbsCurve CreateFromSamples(Curve curve)
		{
			var t = curve.SampleParameters().ToList();
			return CreateFromPolyline(t.Select(curve.PointAt).ToList(), curve.Domain, t);
		}
	}
}

namespace Rhino.Geometry.Collections
{
	public partial class NurbsCurveKnotList : IEnumerable<double>
	{
		readonly NurbsCurve m_curve;
		internal NurbsCurveKnotList(NurbsCurve curve) { m_curve = curve; }
		public int Count { get { return m_curve.m_knots.Length; } }
		public double this[int index] { get { return m_curve.m_knots[index]; } set { m_curve.m_knots[index] = value; } }

		public int KnotMultiplicity(int index)
		{
			double k = m_curve.m_knots[index];
			int m = 0;
			foreach (var x in m_curve.m_knots) if (x == k) m++;
			return m;
		}

		/// <summary>Clamped ends (degree-fold), equally spaced inside.</summary>
		public bool CreateUniformKnots(double knotSpacing)
		{
			if (!(knotSpacing > 0)) return false;
			int deg = m_curve.Degree, n = Count;
			for (int i = 0; i < n; i++)
			{
				int j = Math.Max(0, Math.Min(i - deg + 1, n - 2 * deg + 1));
				m_curve.m_knots[i] = j * knotSpacing;
			}
			return true;
		}

		public IEnumerator<double> GetEnumerator() { return ((IEnumerable<double>)m_curve.m_knots).GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public partial class NurbsCurvePointList : IEnumerable<ControlPoint>
	{
		readonly NurbsCurve m_curve;
		internal NurbsCurvePointList(NurbsCurve curve) { m_curve = curve; }
		public int Count { get { return m_curve.m_cv.Length; } }
		public ControlPoint this[int index]
		{
			get { return new ControlPoint(m_curve.m_cv[index]); }
			set { m_curve.m_cv[index] = value.Homogeneous; if (value.Weight != 1.0) m_curve.m_rational = true; }
		}

		public bool SetPoint(int index, Point3d point) { return SetPoint(index, point, m_curve.m_rational ? this[index].Weight : 1.0); }
		public bool SetPoint(int index, double x, double y, double z) { return SetPoint(index, new Point3d(x, y, z)); }
		/// <summary>x, y, z are the Euclidean location; w the weight.</summary>
		public bool SetPoint(int index, double x, double y, double z, double weight) { return SetPoint(index, new Point3d(x, y, z), weight); }
		public bool SetPoint(int index, Point3d point, double weight)
		{
			if (index < 0 || index >= Count) return false;
			this[index] = new ControlPoint(point, weight);
			return true;
		}
		public bool SetPoint(int index, Point4d point) { if (index < 0 || index >= Count) return false; this[index] = new ControlPoint(point); return true; }
		/// <summary>
		/// An index outside the control-point range throws here, because the array is indexed
		/// directly. RhinoCommon returns false in that case.
		/// </summary>
		public bool GetPoint(int index, out Point3d point) { point = this[index].Location; return true; }

		public IEnumerator<ControlPoint> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
