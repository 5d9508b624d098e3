// Stand-in for the host API (Rhino.Geometry lines, polylines, rectangles, boxes), written from the callers in this tree.
using System;
using System.Collections.Generic;
using Rhino.Collections;

namespace Rhino.Geometry
{
	[Serializable]
	public partial struct Line : IEquatable<Line>
	{
		public Point3d From, To;

		public Line(Point3d from, Point3d to) { From = from; To = to; }
		public Line(Point3d start, Vector3d span) { From = start; To = start + span; }
		public Line(Point3d start, Vector3d direction, double length)
		{
			var d = direction; d.Unitize();
			From = start; To = start + d * length;
		}
		public Line(double x0, double y0, double z0, double x1, double y1, double z1) { From = new Point3d(x0, y0, z0); To = new Point3d(x1, y1, z1); }

		public static Line Unset { get { return new Line(Point3d.Unset, Point3d.Unset); } }
		public bool IsValid { get { return From.IsValid && To.IsValid && From != To; } }
		public double FromX { get { return From.X; } set { From.X = value; } }
		public double FromY { get { return From.Y; } set { From.Y = value; } }
		public double ToX { get { return To.X; } set { To.X = value; } }
		public double ToY { get { return To.Y; } set { To.Y = value; } }
		public double Length { get { return From.DistanceTo(To); } set { var d = UnitTangent; To = From + d * value; } }
		public Vector3d Direction { get { return To - From; } }
		public Vector3d UnitTangent { get { var d = To - From; d.Unitize(); return d; } }
		public BoundingBox BoundingBox { get { return new BoundingBox(new[] { From, To }); } }

		public Point3d PointAt(double t) { return From + (To - From) * t; }

		public double ClosestParameter(Point3d testPoint)
		{
			var d = To - From;
			double l = d.SquareLength;
			return l > 0 ? ((testPoint - From) * d) / l : 0.0;
		}

		public Point3d ClosestPoint(Point3d testPoint, bool limitToFiniteSegment)
		{
			double t = ClosestParameter(testPoint);
			if (limitToFiniteSegment) t = RhinoMath.Clamp(t, 0.0, 1.0);
			return PointAt(t);
		}

		public double DistanceTo(Point3d testPoint, bool limitToFiniteSegment) { return ClosestPoint(testPoint, limitToFiniteSegment).DistanceTo(testPoint); }

		public bool Transform(Transform xform) { From.Transform(xform); To.Transform(xform); return true; }
		public void Flip() { var p = From; From = To; To = p; }

		public bool Extend(double distanceFrom, double distanceTo)
		{
			var d = UnitTangent;
			if (d.IsZero) return false;
			From = From - d * distanceFrom;
			To = To + d * distanceTo;
			return true;
		}

		public NurbsCurve ToNurbsCurve() { return new LineCurve(this).ToNurbsCurve(); }

		public static bool operator ==(Line a, Line b) { return a.From == b.From && a.To == b.To; }
		public static bool operator !=(Line a, Line b) { return !(a == b); }
		public bool Equals(Line o) { return this == o; }
		public override bool Equals(object obj) { return obj is Line && this == (Line)obj; }
		public override int GetHashCode() { return From.GetHashCode() ^ (To.GetHashCode() * 7); }
		public override string ToString() { return From + "," + To; }
	}

	[Serializable]
	public partial class Polyline : Point3dList
	{
		public Polyline() { }
		public Polyline(int initialCapacity) : base(initialCapacity) { }
		public Polyline(IEnumerable<Point3d> collection) : base(collection) { }

		/// <summary>
		/// Only the point count is checked here, whereas RhinoCommon also rejects invalid points
		/// and zero-length segments.
		/// </summary>
		public bool IsValid { get { return Count >= 2; } }
		public bool IsClosed { get { return Count >= 4 && this[0] == this[Count - 1]; } }
		public bool IsClosedWithinTolerance(double tolerance) { return Count >= 4 && this[0].DistanceTo(this[Count - 1]) <= tolerance; }
		public int SegmentCount { get { return Math.Max(0, Count - 1); } }

		public double Length
		{
			get
			{
				double l = 0;
				for (int i = 1; i < Count; i++) l += this[i - 1].DistanceTo(this[i]);
				return l;
			}
		}

		public Line SegmentAt(int index) { return new Line(this[index], this[index + 1]); }

		public Line[] GetSegments()
		{
			if (Count < 2) return null;
			var r = new Line[Count - 1];
			for (int i = 0; i < r.Length; i++) r[i] = SegmentAt(i);
			return r;
		}

		/// <summary>Parameter i+s lies on segment i.</summary>
		public Point3d PointAt(double t)
		{
			if (Count == 0) return Point3d.Unset;
			if (Count == 1) return this[0];
			int i = (int)Math.Floor(t);
			if (i < 0) i = 0;
			if (i > Count - 2) i = Count - 2;
			return SegmentAt(i).PointAt(t - i);
		}

		public double ClosestParameter(Point3d testPoint)
		{
			if (Count < 2) return 0;
			double best = double.MaxValue, bt = 0;
			for (int i = 0; i < Count - 1; i++)
			{
				var s = SegmentAt(i);
				double t = RhinoMath.Clamp(s.ClosestParameter(testPoint), 0, 1);
				double d = s.PointAt(t).DistanceTo(testPoint);
				if (d < best) { best = d; bt = i + t; }
			}
			return bt;
		}

		public Point3d ClosestPoint(Point3d testPoint) { return Count == 1 ? this[0] : PointAt(ClosestParameter(testPoint)); }

		public Polyline Duplicate() { return new Polyline(this); }
		public PolylineCurve ToPolylineCurve() { return new PolylineCurve(this); }
		public NurbsCurve ToNurbsCurve() { return ToPolylineCurve().ToNurbsCurve(); }
	}

	[Serializable]
	public partial struct Rectangle3d
	{
		Plane m_plane;
		Interval m_x, m_y;

		public Rectangle3d(Plane plane, double width, double height) : this(plane, new Interval(0, width), new Interval(0, height)) { }
		public Rectangle3d(Plane plane, Interval width, Interval height) { m_plane = plane; m_x = width; m_y = height; }
		public Rectangle3d(Plane plane, Point3d cornerA, Point3d cornerB)
		{
			m_plane = plane;
			double s0, t0, s1, t1;
			plane.ClosestParameter(cornerA, out s0, out t0);
			plane.ClosestParameter(cornerB, out s1, out t1);
			m_x = new Interval(s0, s1); m_y = new Interval(t0, t1);
		}

		public static Rectangle3d Unset { get { return new Rectangle3d(Plane.Unset, Interval.Unset, Interval.Unset); } }
		public Plane Plane { get { return m_plane; } set { m_plane = value; } }
		public Interval X { get { return m_x; } set { m_x = value; } }
		public Interval Y { get { return m_y; } set { m_y = value; } }
		public double Width { get { return Math.Abs(m_x.Length); } }
		public double Height { get { return Math.Abs(m_y.Length); } }
		public double Area { get { return Width * Height; } }
		public bool IsValid { get { return m_plane.IsValid && m_x.IsValid && m_y.IsValid; } }
		public Point3d Center { get { return m_plane.PointAt(m_x.Mid, m_y.Mid); } }
		public BoundingBox BoundingBox { get { return new BoundingBox(new[] { Corner(0), Corner(1), Corner(2), Corner(3) }); } }

		/// <summary>Corners counter-clockwise from (x.T0, y.T0).</summary>
		public Point3d Corner(int index)
		{
			switch (index)
			{
				case 0: return m_plane.PointAt(m_x.T0, m_y.T0);
				case 1: return m_plane.PointAt(m_x.T1, m_y.T0);
				case 2: return m_plane.PointAt(m_x.T1, m_y.T1);
				case 3: return m_plane.PointAt(m_x.T0, m_y.T1);
				default: return Point3d.Unset;
			}
		}

		public bool Transform(Transform xform) { return m_plane.Transform(xform); }
		public Polyline ToPolyline() { return new Polyline(new[] { Corner(0), Corner(1), Corner(2), Corner(3), Corner(0) }); }
		public NurbsCurve ToNurbsCurve() { return ToPolyline().ToNurbsCurve(); }

		/// <summary>Rectangle from a closed 4-sided polyline; deviations tell how far the points are from it.</summary>
		public static Rectangle3d CreateFromPolyline(IEnumerable<Point3d> polyline, out double deviation, out double angleDeviation)
		{
			deviation = 0; angleDeviation = 0;
			var p = new List<Point3d>(polyline ?? new Point3d[0]);
			if (p.Count == 5 && p[0].DistanceTo(p[4]) < RhinoMath.SqrtEpsilon) p.RemoveAt(4);
			if (p.Count != 4) return Unset;
			var pl = new Plane(p[0], p[1] - p[0], p[3] - p[0]);
			if (!pl.IsValid) return Unset;
			var r = new Rectangle3d(pl, new Interval(0, p[0].DistanceTo(p[1])), new Interval(0, p[0].DistanceTo(p[3])));
			for (int i = 0; i < 4; i++)
			{
				deviation = Math.Max(deviation, r.Corner(i).DistanceTo(p[i]));
				var a = p[(i + 1) % 4] - p[i]; var b = p[(i + 3) % 4] - p[i];
				angleDeviation = Math.Max(angleDeviation, Math.Abs(Vector3d.VectorAngle(a, b) - Math.PI / 2));
			}
			return r;
		}

		public static Rectangle3d CreateFromPolyline(IEnumerable<Point3d> polyline)
		{
			double d, a;
			return CreateFromPolyline(polyline, out d, out a);
		}
	}

	[Serializable]
	public partial struct Box
	{
		Plane m_plane;
		Interval m_x, m_y, m_z;

		public Box(Plane basePlane, Interval xSize, Interval ySize, Interval zSize) { m_plane = basePlane; m_x = xSize; m_y = ySize; m_z = zSize; }
		public Box(BoundingBox bbox) : this(Plane.WorldXY, new Interval(bbox.Min.X, bbox.Max.X), new Interval(bbox.Min.Y, bbox.Max.Y), new Interval(bbox.Min.Z, bbox.Max.Z)) { }
		public Box(Plane basePlane, IEnumerable<Point3d> points)
		{
			m_plane = basePlane;
			var bb = BoundingBox.Empty;
			foreach (var p in points) { Point3d q; basePlane.RemapToPlaneSpace(p, out q); bb.Union(q); }
			m_x = new Interval(bb.Min.X, bb.Max.X); m_y = new Interval(bb.Min.Y, bb.Max.Y); m_z = new Interval(bb.Min.Z, bb.Max.Z);
		}
		public Box(Plane basePlane, BoundingBox boundingbox) : this(basePlane, boundingbox.GetCorners() ?? new Point3d[0]) { }

		public static Box Empty { get { return new Box(Plane.WorldXY, new Interval(0, 0), new Interval(0, 0), new Interval(0, 0)); } }
		public static Box Unset { get { return new Box(Plane.Unset, Interval.Unset, Interval.Unset, Interval.Unset); } }
		public Plane Plane { get { return m_plane; } set { m_plane = value; } }
		public Interval X { get { return m_x; } set { m_x = value; } }
		public Interval Y { get { return m_y; } set { m_y = value; } }
		public Interval Z { get { return m_z; } set { m_z = value; } }
		public bool IsValid { get { return m_plane.IsValid && m_x.IsValid && m_y.IsValid && m_z.IsValid; } }
		public Point3d Center { get { return m_plane.PointAt(m_x.Mid, m_y.Mid, m_z.Mid); } }
		public double Volume { get { return Math.Abs(m_x.Length * m_y.Length * m_z.Length); } }
		public double Area { get { double a = Math.Abs(m_x.Length), b = Math.Abs(m_y.Length), c = Math.Abs(m_z.Length); return 2 * (a * b + b * c + c * a); } }
		public BoundingBox BoundingBox { get { return new BoundingBox(GetCorners()); } }

		public Point3d PointAt(double x, double y, double z) { return m_plane.PointAt(m_x.ParameterAt(x), m_y.ParameterAt(y), m_z.ParameterAt(z)); }

		/// <summary>Bottom four corners counter-clockwise, then the top four.</summary>
		public Point3d[] GetCorners()
		{
			return new[]
			{
				m_plane.PointAt(m_x.T0, m_y.T0, m_z.T0), m_plane.PointAt(m_x.T1, m_y.T0, m_z.T0), m_plane.PointAt(m_x.T1, m_y.T1, m_z.T0), m_plane.PointAt(m_x.T0, m_y.T1, m_z.T0),
				m_plane.PointAt(m_x.T0, m_y.T0, m_z.T1), m_plane.PointAt(m_x.T1, m_y.T0, m_z.T1), m_plane.PointAt(m_x.T1, m_y.T1, m_z.T1), m_plane.PointAt(m_x.T0, m_y.T1, m_z.T1)
			};
		}

		public bool Transform(Transform xform) { return m_plane.Transform(xform); }

		public Brep ToBrep()
		{
			if (!IsValid) return null;
			var c = GetCorners();
			return Brep.CreateFromBoxCorners(c);
		}
	}
}
