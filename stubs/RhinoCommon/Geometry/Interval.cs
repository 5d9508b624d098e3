// Stand-in for the host API (Rhino.Geometry.Interval and BoundingBox), written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Rhino.Geometry
{
	[Serializable]
	public partial struct Interval : IEquatable<Interval>
	{
		public double T0, T1;
		public Interval(double t0, double t1) { T0 = t0; T1 = t1; }
		public Interval(Interval other) { T0 = other.T0; T1 = other.T1; }
		public static Interval Unset { get { return new Interval(RhinoMath.UnsetValue, RhinoMath.UnsetValue); } }
		/// <summary>
		/// Any index other than 0 reads or writes T1 in this stub. RhinoCommon throws
		/// IndexOutOfRangeException for an index other than 0 or 1.
		/// </summary>
		public double this[int i] { get { return i == 0 ? T0 : T1; } set { if (i == 0) T0 = value; else T1 = value; } }
		public double Min { get { return Math.Min(T0, T1); } }
		public double Max { get { return Math.Max(T0, T1); } }
		public double Mid { get { return 0.5 * (T0 + T1); } }
		public double Length { get { return T1 - T0; } }
		public bool IsValid { get { return RhinoMath.IsValidDouble(T0) && RhinoMath.IsValidDouble(T1); } }
		public double ParameterAt(double normalizedParameter) { return T0 + normalizedParameter * (T1 - T0); }
		public double NormalizedParameterAt(double intervalParameter) { return T1 == T0 ? 0 : (intervalParameter - T0) / (T1 - T0); }
		public static Interval operator +(Interval a, double t) { return new Interval(a.T0 + t, a.T1 + t); }
		public static Interval operator -(Interval a, double t) { return new Interval(a.T0 - t, a.T1 - t); }
		public static bool operator ==(Interval a, Interval b) { return a.T0 == b.T0 && a.T1 == b.T1; }
		public static bool operator !=(Interval a, Interval b) { return !(a == b); }
		public bool Equals(Interval o) { return this == o; }
		public override bool Equals(object obj) { return obj is Interval && this == (Interval)obj; }
		public override int GetHashCode() { return T0.GetHashCode() ^ (T1.GetHashCode() * 31); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1}", T0, T1); }
	}

	[Serializable]
	public partial struct BoundingBox
	{
		Point3d m_min, m_max;

		public BoundingBox(Point3d min, Point3d max) { m_min = min; m_max = max; }
		public BoundingBox(double minX, double minY, double minZ, double maxX, double maxY, double maxZ) { m_min = new Point3d(minX, minY, minZ); m_max = new Point3d(maxX, maxY, maxZ); }
		public BoundingBox(IEnumerable<Point3d> points)
		{
			this = Empty;
			if (points != null) foreach (var p in points) Union(p);
		}
		public BoundingBox(IEnumerable<Point3d> points, Transform xform)
		{
			this = Empty;
			if (points != null) foreach (var p in points) { var q = p; q.Transform(xform); Union(q); }
		}

		public static BoundingBox Empty { get { return new BoundingBox(new Point3d(1, 0, 0), new Point3d(-1, 0, 0)); } }
		public static BoundingBox Unset { get { return new BoundingBox(Point3d.Unset, Point3d.Unset); } }

		public Point3d Min { get { return m_min; } set { m_min = value; } }
		public Point3d Max { get { return m_max; } set { m_max = value; } }
		public bool IsValid { get { return m_min.IsValid && m_max.IsValid && m_min.X <= m_max.X && m_min.Y <= m_max.Y && m_min.Z <= m_max.Z; } }
		public Point3d Center { get { return 0.5 * (m_min + m_max); } }
		public Vector3d Diagonal { get { return m_max - m_min; } }
		public double Area { get { var d = Diagonal; return IsValid ? 2 * (d.X * d.Y + d.Y * d.Z + d.Z * d.X) : 0; } }
		public double Volume { get { var d = Diagonal; return IsValid ? d.X * d.Y * d.Z : 0; } }

		public Point3d Corner(bool minX, bool minY, bool minZ)
		{
			return new Point3d(minX ? m_min.X : m_max.X, minY ? m_min.Y : m_max.Y, minZ ? m_min.Z : m_max.Z);
		}

		/// <summary>The 8 corners: bottom (min z) counter-clockwise from min, then top.</summary>
		public Point3d[] GetCorners()
		{
			if (!IsValid) return null;
			return new[]
			{
				Corner(true, true, true), Corner(false, true, true), Corner(false, false, true), Corner(true, false, true),
				Corner(true, true, false), Corner(false, true, false), Corner(false, false, false), Corner(true, false, false)
			};
		}

		public void Union(Point3d p)
		{
			if (!p.IsValid) return;
			if (!IsValid) { m_min = p; m_max = p; return; }
			m_min = new Point3d(Math.Min(m_min.X, p.X), Math.Min(m_min.Y, p.Y), Math.Min(m_min.Z, p.Z));
			m_max = new Point3d(Math.Max(m_max.X, p.X), Math.Max(m_max.Y, p.Y), Math.Max(m_max.Z, p.Z));
		}

		public void Union(BoundingBox other)
		{
			if (!other.IsValid) return;
			Union(other.m_min);
			Union(other.m_max);
		}

		public static BoundingBox Union(BoundingBox a, BoundingBox b) { a.Union(b); return a; }
		public static BoundingBox Union(BoundingBox a, Point3d p) { a.Union(p); return a; }

		public static BoundingBox Intersection(BoundingBox a, BoundingBox b)
		{
			if (!a.IsValid || !b.IsValid) return Empty;
			var r = new BoundingBox(
				new Point3d(Math.Max(a.m_min.X, b.m_min.X), Math.Max(a.m_min.Y, b.m_min.Y), Math.Max(a.m_min.Z, b.m_min.Z)),
				new Point3d(Math.Min(a.m_max.X, b.m_max.X), Math.Min(a.m_max.Y, b.m_max.Y), Math.Min(a.m_max.Z, b.m_max.Z)));
			return r.IsValid ? r : Empty;
		}

		public void Inflate(double amount) { Inflate(amount, amount, amount); }
		public void Inflate(double xAmount, double yAmount, double zAmount)
		{
			if (!IsValid) return;
			m_min = new Point3d(m_min.X - xAmount, m_min.Y - yAmount, m_min.Z - zAmount);
			m_max = new Point3d(m_max.X + xAmount, m_max.Y + yAmount, m_max.Z + zAmount);
		}

		public bool Contains(Point3d point) { return Contains(point, false); }
		public bool Contains(Point3d p, bool strict)
		{
			if (!IsValid || !p.IsValid) return false;
			if (strict) return p.X > m_min.X && p.X < m_max.X && p.Y > m_min.Y && p.Y < m_max.Y && p.Z > m_min.Z && p.Z < m_max.Z;
			return p.X >= m_min.X && p.X <= m_max.X && p.Y >= m_min.Y && p.Y <= m_max.Y && p.Z >= m_min.Z && p.Z <= m_max.Z;
		}
		public bool Contains(BoundingBox box) { return Contains(box.m_min) && Contains(box.m_max); }

		public Point3d ClosestPoint(Point3d p)
		{
			return new Point3d(RhinoMath.Clamp(p.X, m_min.X, m_max.X), RhinoMath.Clamp(p.Y, m_min.Y, m_max.Y), RhinoMath.Clamp(p.Z, m_min.Z, m_max.Z));
		}

		public Point3d PointAt(double tx, double ty, double tz)
		{
			return new Point3d(m_min.X + tx * (m_max.X - m_min.X), m_min.Y + ty * (m_max.Y - m_min.Y), m_min.Z + tz * (m_max.Z - m_min.Z));
		}

		/// <summary>Bounding box of the transformed corners.</summary>
		public bool Transform(Transform xform)
		{
			var c = GetCorners();
			if (c == null) return false;
			this = new BoundingBox(c, xform);
			return IsValid;
		}

		public Brep ToBrep() { return IsValid ? new Box(this).ToBrep() : null; }

		public override string ToString() { return m_min + " - " + m_max; }
	}
}
