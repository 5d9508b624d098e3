// Stand-in for the host API (Rhino.Geometry points), written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Rhino.Geometry
{
	[Serializable]
	public partial struct Point3d : IEquatable<Point3d>, IComparable<Point3d>
	{
		public double X, Y, Z;

		public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
		public Point3d(Point3d p) { X = p.X; Y = p.Y; Z = p.Z; }
		public Point3d(Vector3d v) { X = v.X; Y = v.Y; Z = v.Z; }
		public Point3d(Point3f p) { X = p.X; Y = p.Y; Z = p.Z; }
		public Point3d(Point4d p) { double w = p.W != 0 ? 1.0 / p.W : 1.0; X = p.X * w; Y = p.Y * w; Z = p.Z * w; }

		public static Point3d Origin { get { return new Point3d(0, 0, 0); } }
		public static Point3d Unset { get { return new Point3d(RhinoMath.UnsetValue, RhinoMath.UnsetValue, RhinoMath.UnsetValue); } }
		public bool IsValid { get { return RhinoMath.IsValidDouble(X) && RhinoMath.IsValidDouble(Y) && RhinoMath.IsValidDouble(Z); } }

		public double this[int i]
		{
			// Any index other than 0 or 1 reads or writes Z in this stub. RhinoCommon's Point3d
			// indexer throws IndexOutOfRangeException for an index outside 0 to 2.
			get { return i == 0 ? X : (i == 1 ? Y : Z); }
			set { if (i == 0) X = value; else if (i == 1) Y = value; else Z = value; }
		}

		public double DistanceTo(Point3d other) { return (this - other).Length; }

		public void Transform(Transform xform)
		{
			double w = xform.M30 * X + xform.M31 * Y + xform.M32 * Z + xform.M33;
			if (w == 0) w = 1;
			double x = (xform.M00 * X + xform.M01 * Y + xform.M02 * Z + xform.M03) / w;
			double y = (xform.M10 * X + xform.M11 * Y + xform.M12 * Z + xform.M13) / w;
			double z = (xform.M20 * X + xform.M21 * Y + xform.M22 * Z + xform.M23) / w;
			X = x; Y = y; Z = z;
		}

		/// <summary>Drops points lying within tolerance of an earlier point, after sorting them by x, y, z.</summary>
		public static Point3d[] SortAndCullPointList(IEnumerable<Point3d> points, double minimumDistance)
		{
			if (points == null) return null;
			var list = new List<Point3d>(points);
			list.Sort();
			var res = new List<Point3d>();
			foreach (var p in list)
			{
				bool dup = false;
				foreach (var q in res) if (q.DistanceTo(p) <= minimumDistance) { dup = true; break; }
				if (!dup) res.Add(p);
			}
			return res.ToArray();
		}

		public static Point3d operator +(Point3d a, Point3d b) { return new Point3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Point3d operator +(Point3d a, Vector3d b) { return new Point3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Point3d operator +(Vector3d a, Point3d b) { return new Point3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Point3d operator -(Point3d a, Vector3d b) { return new Point3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Vector3d operator -(Point3d a, Point3d b) { return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Point3d operator -(Point3d a) { return new Point3d(-a.X, -a.Y, -a.Z); }
		public static Point3d operator *(Point3d a, double t) { return new Point3d(a.X * t, a.Y * t, a.Z * t); }
		public static Point3d operator *(double t, Point3d a) { return new Point3d(a.X * t, a.Y * t, a.Z * t); }
		public static Point3d operator /(Point3d a, double t) { return new Point3d(a.X / t, a.Y / t, a.Z / t); }
		public static Point3d operator *(Transform m, Point3d p) { p.Transform(m); return p; }
		public static bool operator ==(Point3d a, Point3d b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
		public static bool operator !=(Point3d a, Point3d b) { return !(a == b); }
		public static implicit operator Point3d(Point3f p) { return new Point3d(p); }
		public static explicit operator Vector3d(Point3d p) { return new Vector3d(p.X, p.Y, p.Z); }
		public static explicit operator Point3d(Vector3d v) { return new Point3d(v.X, v.Y, v.Z); }
		public static implicit operator Point3d(ControlPoint p) { return p.Location; }

		public static Point3d Add(Point3d a, Vector3d b) { return a + b; }
		public static Point3d Add(Point3d a, Point3d b) { return a + b; }
		public static Point3d Multiply(Point3d a, double t) { return a * t; }
		public static Point3d Divide(Point3d a, double t) { return a / t; }

		public int CompareTo(Point3d o)
		{
			if (X != o.X) return X < o.X ? -1 : 1;
			if (Y != o.Y) return Y < o.Y ? -1 : 1;
			if (Z != o.Z) return Z < o.Z ? -1 : 1;
			return 0;
		}
		public bool Equals(Point3d o) { return this == o; }
		public override bool Equals(object obj) { return obj is Point3d && this == (Point3d)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z); }
		public string ToString(string format, IFormatProvider provider) { return X.ToString(format, provider) + "," + Y.ToString(format, provider) + "," + Z.ToString(format, provider); }

		public static bool TryParse(string input, out Point3d result)
		{
			result = Unset;
			if (input == null) return false;
			var s = input.Split(',');
			double x, y, z = 0;
			if (s.Length < 2 || s.Length > 3) return false;
			if (!double.TryParse(s[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)) return false;
			if (!double.TryParse(s[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) return false;
			if (s.Length == 3 && !double.TryParse(s[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z)) return false;
			result = new Point3d(x, y, z);
			return true;
		}
	}

	[Serializable]
	public partial struct Vector3d : IEquatable<Vector3d>, IComparable<Vector3d>
	{
		public double X, Y, Z;

		public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
		public Vector3d(Vector3d v) { X = v.X; Y = v.Y; Z = v.Z; }
		public Vector3d(Point3d p) { X = p.X; Y = p.Y; Z = p.Z; }
		public Vector3d(Vector3f v) { X = v.X; Y = v.Y; Z = v.Z; }

		public static Vector3d XAxis { get { return new Vector3d(1, 0, 0); } }
		public static Vector3d YAxis { get { return new Vector3d(0, 1, 0); } }
		public static Vector3d ZAxis { get { return new Vector3d(0, 0, 1); } }
		public static Vector3d Zero { get { return new Vector3d(0, 0, 0); } }
		public static Vector3d Unset { get { return new Vector3d(RhinoMath.UnsetValue, RhinoMath.UnsetValue, RhinoMath.UnsetValue); } }

		public bool IsValid { get { return RhinoMath.IsValidDouble(X) && RhinoMath.IsValidDouble(Y) && RhinoMath.IsValidDouble(Z); } }
		public double Length { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }
		public double SquareLength { get { return X * X + Y * Y + Z * Z; } }
		public bool IsZero { get { return X == 0 && Y == 0 && Z == 0; } }

		public double this[int i]
		{
			// Any index other than 0 or 1 reads or writes Z in this stub. RhinoCommon's Vector3d
			// indexer throws IndexOutOfRangeException for an index outside 0 to 2.
			get { return i == 0 ? X : (i == 1 ? Y : Z); }
			set { if (i == 0) X = value; else if (i == 1) Y = value; else Z = value; }
		}

		public bool IsTiny() { return IsTiny(RhinoMath.ZeroTolerance); }
		public bool IsTiny(double tolerance) { return Math.Abs(X) <= tolerance && Math.Abs(Y) <= tolerance && Math.Abs(Z) <= tolerance; }

		public bool Unitize()
		{
			double l = Length;
			if (!(l > 0) || !IsValid) return false;
			X /= l; Y /= l; Z /= l;
			return true;
		}

		public bool Reverse()
		{
			X = -X; Y = -Y; Z = -Z;
			return true;
		}

		public void Transform(Transform xform)
		{
			double x = xform.M00 * X + xform.M01 * Y + xform.M02 * Z;
			double y = xform.M10 * X + xform.M11 * Y + xform.M12 * Z;
			double z = xform.M20 * X + xform.M21 * Y + xform.M22 * Z;
			X = x; Y = y; Z = z;
		}

		public bool Rotate(double angleRadians, Vector3d rotationAxis)
		{
			var x = Geometry.Transform.Rotation(angleRadians, rotationAxis, Point3d.Origin);
			Transform(x);
			return true;
		}

		/// <summary>1 parallel, -1 anti-parallel, 0 not parallel.</summary>
		public int IsParallelTo(Vector3d other) { return IsParallelTo(other, RhinoMath.DefaultAngleTolerance); }
		public int IsParallelTo(Vector3d other, double angleTolerance)
		{
			double l = Length * other.Length;
			if (!(l > 0)) return 0;
			double c = (this * other) / l;
			double ct = Math.Cos(angleTolerance);
			if (c >= ct) return 1;
			if (c <= -ct) return -1;
			return 0;
		}

		public bool IsPerpendicularTo(Vector3d other) { return IsPerpendicularTo(other, RhinoMath.DefaultAngleTolerance); }
		public bool IsPerpendicularTo(Vector3d other, double angleTolerance)
		{
			double l = Length * other.Length;
			if (!(l > 0)) return false;
			return Math.Abs((this * other) / l) <= Math.Sin(angleTolerance);
		}

		/// <summary>
		/// Sets this to a unit vector at right angles to v, turned from v's largest axis to the next
		/// one: world Z gives world X (a plane made from a Z normal lies as WorldXY), X gives Y, Y gives Z.
		/// </summary>
		public bool PerpendicularTo(Vector3d v)
		{
			double[] c = { v.X, v.Y, v.Z }, d = new double[3];
			int i = Math.Abs(c[0]) >= Math.Abs(c[1]) ? (Math.Abs(c[0]) >= Math.Abs(c[2]) ? 0 : 2) : (Math.Abs(c[1]) >= Math.Abs(c[2]) ? 1 : 2);
			d[(i + 1) % 3] = c[i];
			d[i] = -c[(i + 1) % 3];
			Vector3d r = new Vector3d(d[0], d[1], d[2]);
			if (!r.Unitize()) return false;
			this = r;
			return true;
		}

		public static Vector3d CrossProduct(Vector3d a, Vector3d b) { return new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }
		public static double Multiply(Vector3d a, Vector3d b) { return a * b; }
		public static Vector3d Multiply(Vector3d a, double t) { return a * t; }
		public static Vector3d Multiply(double t, Vector3d a) { return a * t; }
		public static Vector3d Add(Vector3d a, Vector3d b) { return a + b; }
		public static Vector3d Divide(Vector3d a, double t) { return a / t; }

		public static double VectorAngle(Vector3d a, Vector3d b)
		{
			if (!a.Unitize() || !b.Unitize()) return RhinoMath.UnsetValue;
			double d = RhinoMath.Clamp(a * b, -1.0, 1.0);
			return Math.Acos(d);
		}

		/// <summary>Angle from a to b seen in plane, 0 to 2 pi.</summary>
		public static double VectorAngle(Vector3d a, Vector3d b, Plane plane)
		{
			double ax = a * plane.XAxis, ay = a * plane.YAxis, bx = b * plane.XAxis, by = b * plane.YAxis;
			double r = Math.Atan2(by, bx) - Math.Atan2(ay, ax);
			if (r < 0) r += 2 * Math.PI;
			return r;
		}

		public static double VectorAngle(Vector3d a, Vector3d b, Vector3d vNormal)
		{
			var pl = new Plane(Point3d.Origin, vNormal);
			return VectorAngle(a, b, pl);
		}

		public static Vector3d operator +(Vector3d a, Vector3d b) { return new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Vector3d operator -(Vector3d a, Vector3d b) { return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Vector3d operator -(Vector3d a) { return new Vector3d(-a.X, -a.Y, -a.Z); }
		public static Vector3d operator *(Vector3d a, double t) { return new Vector3d(a.X * t, a.Y * t, a.Z * t); }
		public static Vector3d operator *(double t, Vector3d a) { return new Vector3d(a.X * t, a.Y * t, a.Z * t); }
		public static Vector3d operator /(Vector3d a, double t) { return new Vector3d(a.X / t, a.Y / t, a.Z / t); }
		public static double operator *(Vector3d a, Vector3d b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
		public static Vector3d operator *(Transform m, Vector3d v) { v.Transform(m); return v; }
		public static bool operator ==(Vector3d a, Vector3d b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
		public static bool operator !=(Vector3d a, Vector3d b) { return !(a == b); }
		public static implicit operator Vector3d(Vector3f v) { return new Vector3d(v); }

		public int CompareTo(Vector3d o)
		{
			if (X != o.X) return X < o.X ? -1 : 1;
			if (Y != o.Y) return Y < o.Y ? -1 : 1;
			if (Z != o.Z) return Z < o.Z ? -1 : 1;
			return 0;
		}
		public bool Equals(Vector3d o) { return this == o; }
		public override bool Equals(object obj) { return obj is Vector3d && this == (Vector3d)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z); }
	}

	[Serializable]
	public partial struct Point2d : IEquatable<Point2d>
	{
		public double X, Y;
		public Point2d(double x, double y) { X = x; Y = y; }
		public Point2d(Point3d p) { X = p.X; Y = p.Y; }
		public static Point2d Origin { get { return new Point2d(0, 0); } }
		public static Point2d Unset { get { return new Point2d(RhinoMath.UnsetValue, RhinoMath.UnsetValue); } }
		public bool IsValid { get { return RhinoMath.IsValidDouble(X) && RhinoMath.IsValidDouble(Y); } }
		public double DistanceTo(Point2d o) { double dx = X - o.X, dy = Y - o.Y; return Math.Sqrt(dx * dx + dy * dy); }
		public static Point2d operator +(Point2d a, Vector2d b) { return new Point2d(a.X + b.X, a.Y + b.Y); }
		public static Point2d operator +(Point2d a, Point2d b) { return new Point2d(a.X + b.X, a.Y + b.Y); }
		public static Point2d operator -(Point2d a, Vector2d b) { return new Point2d(a.X - b.X, a.Y - b.Y); }
		public static Vector2d operator -(Point2d a, Point2d b) { return new Vector2d(a.X - b.X, a.Y - b.Y); }
		public static Point2d operator *(Point2d a, double t) { return new Point2d(a.X * t, a.Y * t); }
		public static Point2d operator /(Point2d a, double t) { return new Point2d(a.X / t, a.Y / t); }
		public static bool operator ==(Point2d a, Point2d b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Point2d a, Point2d b) { return !(a == b); }
		public bool Equals(Point2d o) { return this == o; }
		public override bool Equals(object obj) { return obj is Point2d && this == (Point2d)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 31); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1}", X, Y); }
	}

	[Serializable]
	public partial struct Vector2d : IEquatable<Vector2d>
	{
		public double X, Y;
		public Vector2d(double x, double y) { X = x; Y = y; }
		public static Vector2d Unset { get { return new Vector2d(RhinoMath.UnsetValue, RhinoMath.UnsetValue); } }
		public static Vector2d Zero { get { return new Vector2d(0, 0); } }
		public bool IsValid { get { return RhinoMath.IsValidDouble(X) && RhinoMath.IsValidDouble(Y); } }
		public double Length { get { return Math.Sqrt(X * X + Y * Y); } }
		public bool Unitize() { double l = Length; if (!(l > 0)) return false; X /= l; Y /= l; return true; }
		public static Vector2d operator +(Vector2d a, Vector2d b) { return new Vector2d(a.X + b.X, a.Y + b.Y); }
		public static Vector2d operator -(Vector2d a, Vector2d b) { return new Vector2d(a.X - b.X, a.Y - b.Y); }
		public static Vector2d operator -(Vector2d a) { return new Vector2d(-a.X, -a.Y); }
		public static Vector2d operator *(Vector2d a, double t) { return new Vector2d(a.X * t, a.Y * t); }
		public static Vector2d operator *(double t, Vector2d a) { return new Vector2d(a.X * t, a.Y * t); }
		public static double operator *(Vector2d a, Vector2d b) { return a.X * b.X + a.Y * b.Y; }
		public static Vector2d operator /(Vector2d a, double t) { return new Vector2d(a.X / t, a.Y / t); }
		public static bool operator ==(Vector2d a, Vector2d b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Vector2d a, Vector2d b) { return !(a == b); }
		public bool Equals(Vector2d o) { return this == o; }
		public override bool Equals(object obj) { return obj is Vector2d && this == (Vector2d)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 31); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1}", X, Y); }
	}

	[Serializable]
	public partial struct Point3f
	{
		public float X, Y, Z;
		public Point3f(float x, float y, float z) { X = x; Y = y; Z = z; }
		public static Point3f Origin { get { return new Point3f(0, 0, 0); } }
		public static Point3f Unset { get { return new Point3f(RhinoMath.UnsetSingle, RhinoMath.UnsetSingle, RhinoMath.UnsetSingle); } }
		public bool IsValid { get { return RhinoMath.IsValidSingle(X) && RhinoMath.IsValidSingle(Y) && RhinoMath.IsValidSingle(Z); } }
		public double DistanceTo(Point3f o) { return new Point3d(this).DistanceTo(new Point3d(o)); }
		public static explicit operator Point3f(Point3d p) { return new Point3f((float)p.X, (float)p.Y, (float)p.Z); }
		public override string ToString() { return new Point3d(this).ToString(); }
	}

	[Serializable]
	public partial struct Vector3f
	{
		public float X, Y, Z;
		public Vector3f(float x, float y, float z) { X = x; Y = y; Z = z; }
		public static Vector3f Zero { get { return new Vector3f(0, 0, 0); } }
		public double Length { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }
		public bool Unitize() { double l = Length; if (!(l > 0)) return false; X = (float)(X / l); Y = (float)(Y / l); Z = (float)(Z / l); return true; }
		public static explicit operator Vector3f(Vector3d v) { return new Vector3f((float)v.X, (float)v.Y, (float)v.Z); }
		public override string ToString() { return new Vector3d(this).ToString(); }
	}

	[Serializable]
	public partial struct Point4d
	{
		public double X, Y, Z, W;
		public Point4d(double x, double y, double z, double w) { X = x; Y = y; Z = z; W = w; }
		public static Point4d Unset { get { return new Point4d(RhinoMath.UnsetValue, RhinoMath.UnsetValue, RhinoMath.UnsetValue, RhinoMath.UnsetValue); } }
	}
}
