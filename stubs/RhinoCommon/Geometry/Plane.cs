// Stand-in for the host API (Rhino.Geometry.Plane), written from the callers in this tree.
using System;
using System.Collections.Generic;

namespace Rhino.Geometry
{
	public enum PlaneFitResult { Failure = -1, Success = 0, Inconclusive = 1 }

	[Serializable]
	public partial struct Plane : IEquatable<Plane>
	{
		Point3d m_origin;
		Vector3d m_x, m_y, m_z;

		public Plane(Plane other) { this = other; }

		public Plane(Point3d origin, Vector3d normal)
		{
			m_origin = origin;
			m_z = normal; m_z.Unitize();
			m_x = new Vector3d();
			m_x.PerpendicularTo(m_z);
			m_y = Vector3d.CrossProduct(m_z, m_x); m_y.Unitize();
		}

		public Plane(Point3d origin, Vector3d xDirection, Vector3d yDirection)
		{
			m_origin = origin;
			m_x = xDirection; m_x.Unitize();
			m_y = yDirection - (yDirection * m_x) * m_x; m_y.Unitize();
			m_z = Vector3d.CrossProduct(m_x, m_y); m_z.Unitize();
		}

		public Plane(Point3d origin, Point3d xPoint, Point3d yPoint) : this(origin, xPoint - origin, yPoint - origin) { }

		public Plane(double a, double b, double c, double d)
		{
			var n = new Vector3d(a, b, c);
			double l = n.SquareLength;
			this = new Plane(new Point3d(-a * d / l, -b * d / l, -c * d / l), n);
		}

		public static Plane WorldXY { get { return Make(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis); } }
		public static Plane WorldYZ { get { return Make(Point3d.Origin, Vector3d.YAxis, Vector3d.ZAxis, Vector3d.XAxis); } }
		public static Plane WorldZX { get { return Make(Point3d.Origin, Vector3d.ZAxis, Vector3d.XAxis, Vector3d.YAxis); } }
		public static Plane Unset { get { return Make(Point3d.Unset, Vector3d.Unset, Vector3d.Unset, Vector3d.Unset); } }

		static Plane Make(Point3d o, Vector3d x, Vector3d y, Vector3d z)
		{
			var p = new Plane();
			p.m_origin = o; p.m_x = x; p.m_y = y; p.m_z = z;
			return p;
		}

		public Point3d Origin { get { return m_origin; } set { m_origin = value; } }
		public double OriginX { get { return m_origin.X; } set { m_origin.X = value; } }
		public double OriginY { get { return m_origin.Y; } set { m_origin.Y = value; } }
		public double OriginZ { get { return m_origin.Z; } set { m_origin.Z = value; } }
		public Vector3d XAxis { get { return m_x; } set { m_x = value; } }
		public Vector3d YAxis { get { return m_y; } set { m_y = value; } }
		public Vector3d ZAxis { get { return m_z; } set { m_z = value; } }
		public Vector3d Normal { get { return m_z; } }

		public bool IsValid
		{
			get
			{
				if (!m_origin.IsValid || !m_x.IsValid || !m_y.IsValid || !m_z.IsValid) return false;
				double t = RhinoMath.SqrtEpsilon * 10;
				return Math.Abs(m_x.Length - 1) < t && Math.Abs(m_y.Length - 1) < t && Math.Abs(m_z.Length - 1) < t
					&& Math.Abs(m_x * m_y) < t && Math.Abs(m_y * m_z) < t && Math.Abs(m_z * m_x) < t;
			}
		}

		public Point3d PointAt(double u, double v) { return m_origin + u * m_x + v * m_y; }
		public Point3d PointAt(double u, double v, double w) { return m_origin + u * m_x + v * m_y + w * m_z; }

		public Point3d ClosestPoint(Point3d p)
		{
			double s, t;
			ClosestParameter(p, out s, out t);
			return PointAt(s, t);
		}

		public bool ClosestParameter(Point3d p, out double s, out double t)
		{
			var v = p - m_origin;
			s = v * m_x; t = v * m_y;
			return true;
		}

		public double DistanceTo(Point3d p) { return (p - m_origin) * m_z; }

		public bool RemapToPlaneSpace(Point3d ptSample, out Point3d ptPlane)
		{
			var v = ptSample - m_origin;
			ptPlane = new Point3d(v * m_x, v * m_y, v * m_z);
			return true;
		}

		public bool Transform(Transform xform)
		{
			var o = m_origin; o.Transform(xform);
			var px = m_origin + m_x; px.Transform(xform);
			var py = m_origin + m_y; py.Transform(xform);
			var np = new Plane(o, px - o, py - o);
			if (!np.IsValid) return false;
			this = np;
			return true;
		}

		public bool Rotate(double angle, Vector3d axis) { return Rotate(angle, axis, m_origin); }
		public bool Rotate(double angle, Vector3d axis, Point3d centerOfRotation)
		{
			return Transform(Geometry.Transform.Rotation(angle, axis, centerOfRotation));
		}

		public bool Translate(Vector3d delta) { m_origin += delta; return true; }

		public void Flip()
		{
			var x = m_x; m_x = m_y; m_y = x; m_z = -m_z;
		}

		/// <summary>Least-squares plane through the points (normal from the smallest eigenvector of the covariance).</summary>
		public static PlaneFitResult FitPlaneToPoints(IEnumerable<Point3d> points, out Plane plane)
		{
			double dev;
			return FitPlaneToPoints(points, out plane, out dev);
		}

		public static PlaneFitResult FitPlaneToPoints(IEnumerable<Point3d> points, out Plane plane, out double maximumDeviation)
		{
			plane = Unset; maximumDeviation = 0;
			var pts = new List<Point3d>(points ?? new Point3d[0]);
			if (pts.Count < 2) return PlaneFitResult.Failure;
			var c = new Point3d();
			foreach (var p in pts) c += p;
			c /= pts.Count;
			var m = new double[3, 3];
			foreach (var p in pts)
			{
				var d = p - c;
				for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) m[i, j] += d[i] * d[j];
			}
			Vector3d[] ev; double[] ew;
			Eigen3(m, out ew, out ev);
			int lo = 0;
			for (int i = 1; i < 3; i++) if (ew[i] < ew[lo]) lo = i;
			var n = ev[lo];
			if (!n.Unitize()) return PlaneFitResult.Failure;
			plane = new Plane(c, n);
			foreach (var p in pts) maximumDeviation = Math.Max(maximumDeviation, Math.Abs(plane.DistanceTo(p)));
			return pts.Count == 2 ? PlaneFitResult.Inconclusive : PlaneFitResult.Success;
		}

		// Jacobi iteration on a symmetric 3x3 matrix
		static void Eigen3(double[,] a, out double[] w, out Vector3d[] v)
		{
			var m = (double[,])a.Clone();
			var q = new double[3, 3] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
			for (int sweep = 0; sweep < 50; sweep++)
			{
				double off = Math.Abs(m[0, 1]) + Math.Abs(m[0, 2]) + Math.Abs(m[1, 2]);
				if (off < 1e-15) break;
				for (int p = 0; p < 2; p++)
					for (int r = p + 1; r < 3; r++)
					{
						if (Math.Abs(m[p, r]) < 1e-300) continue;
						double th = (m[r, r] - m[p, p]) / (2 * m[p, r]);
						double t = Math.Sign(th) / (Math.Abs(th) + Math.Sqrt(th * th + 1));
						if (th == 0) t = 1;
						double c = 1 / Math.Sqrt(t * t + 1), s = t * c;
						for (int k = 0; k < 3; k++)
						{
							double mkp = m[k, p], mkr = m[k, r];
							m[k, p] = c * mkp - s * mkr; m[k, r] = s * mkp + c * mkr;
						}
						for (int k = 0; k < 3; k++)
						{
							double mpk = m[p, k], mrk = m[r, k];
							m[p, k] = c * mpk - s * mrk; m[r, k] = s * mpk + c * mrk;
						}
						for (int k = 0; k < 3; k++)
						{
							double qkp = q[k, p], qkr = q[k, r];
							q[k, p] = c * qkp - s * qkr; q[k, r] = s * qkp + c * qkr;
						}
					}
			}
			w = new[] { m[0, 0], m[1, 1], m[2, 2] };
			v = new Vector3d[3];
			for (int i = 0; i < 3; i++) v[i] = new Vector3d(q[0, i], q[1, i], q[2, i]);
		}

		public static bool operator ==(Plane a, Plane b) { return a.m_origin == b.m_origin && a.m_x == b.m_x && a.m_y == b.m_y && a.m_z == b.m_z; }
		public static bool operator !=(Plane a, Plane b) { return !(a == b); }
		public bool Equals(Plane o) { return this == o; }
		public override bool Equals(object obj) { return obj is Plane && this == (Plane)obj; }
		public override int GetHashCode() { return m_origin.GetHashCode() ^ m_z.GetHashCode(); }
		public override string ToString() { return "Origin=" + m_origin + " XAxis=" + m_x + " YAxis=" + m_y + " ZAxis=" + m_z; }
	}
}
