// Stand-in for the Rhino 4 .NET SDK (RMA.OpenNURBS): plain data holders, written from the callers in this tree.
// The "I" types are the read-only bases of the types without the "I".
using System;
using System.Collections;
using System.Collections.Generic;

namespace RMA.OpenNURBS
{
	/// <summary>A list with the SDK's method-style Count() and Last().</summary>
	public class OnArray<T> : IEnumerable<T>
	{
		internal readonly List<T> m_list = new List<T>();
		public int Count() { return m_list.Count; }
		public T Last() { return m_list[m_list.Count - 1]; }
		public T this[int index] { get { return m_list[index]; } set { m_list[index] = value; } }
		public void Append(T item) { m_list.Add(item); }
		public IEnumerator<T> GetEnumerator() { return m_list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class IOn3dPoint
	{
		public double x, y, z;
	}

	public class On3dPoint : IOn3dPoint
	{
		public On3dPoint() { }
		public On3dPoint(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
		public On3dPoint(IOn3dPoint p) : this(p.x, p.y, p.z) { }
		internal double DistanceTo(IOn3dPoint p) { return Math.Sqrt((x - p.x) * (x - p.x) + (y - p.y) * (y - p.y) + (z - p.z) * (z - p.z)); }
	}

	public class IOn3dVector
	{
		public double x, y, z;
	}

	public class On3dVector : IOn3dVector
	{
		public On3dVector() { }
		public On3dVector(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
		internal double Length() { return Math.Sqrt(x * x + y * y + z * z); }
		internal static On3dVector Cross(IOn3dVector a, IOn3dVector b) { return new On3dVector(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		internal static double Dot(IOn3dVector a, IOn3dVector b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		internal static On3dVector Sub(IOn3dPoint a, IOn3dPoint b) { return new On3dVector(a.x - b.x, a.y - b.y, a.z - b.z); }
		internal On3dVector Unit() { double l = Length(); return l > 0 ? new On3dVector(x / l, y / l, z / l) : new On3dVector(); }
	}

	public class On3fPoint
	{
		public float x, y, z;
		public On3fPoint(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class On3fVector
	{
		public float x, y, z;
		public On3fVector(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class OnInterval
	{
		public double m_t0, m_t1;
		public OnInterval(double t0, double t1) { m_t0 = t0; m_t1 = t1; }
	}

	/// <summary>A plane: origin and unit axes; zaxis is the normal.</summary>
	public class IOnPlane
	{
		public On3dPoint origin = new On3dPoint();
		public On3dVector xaxis = new On3dVector(1, 0, 0), yaxis = new On3dVector(0, 1, 0), zaxis = new On3dVector(0, 0, 1);
		public On3dVector Normal() { return new On3dVector(zaxis.x, zaxis.y, zaxis.z); }
		/// <summary>
		/// Checks only that the z and x axes have unit length; openNURBS also requires the three
		/// axes to be mutually perpendicular and the plane equation to match.
		/// </summary>
		public bool IsValid() { return Math.Abs(zaxis.Length() - 1) < 1e-9 && Math.Abs(xaxis.Length() - 1) < 1e-9; }
	}

	public class OnPlane : IOnPlane
	{
		public OnPlane() { }

		public OnPlane(IOnPlane p)
		{
			origin = new On3dPoint(p.origin);
			xaxis = new On3dVector(p.xaxis.x, p.xaxis.y, p.xaxis.z);
			yaxis = new On3dVector(p.yaxis.x, p.yaxis.y, p.yaxis.z);
			zaxis = new On3dVector(p.zaxis.x, p.zaxis.y, p.zaxis.z);
		}

		public OnPlane(IOn3dPoint origin, IOn3dVector normal) { Set(origin, normal, null); }

		/// <summary>Plane through three points, x axis towards the second; invalid when they are in a line.</summary>
		public OnPlane(IOn3dPoint p0, IOn3dPoint p1, IOn3dPoint p2)
		{
			On3dVector x = On3dVector.Sub(p1, p0);
			On3dVector n = On3dVector.Cross(x, On3dVector.Sub(p2, p0));
			if (n.Length() <= 1e-12 * Math.Max(1.0, x.Length() * x.Length())) { zaxis = new On3dVector(); xaxis = new On3dVector(); origin = new On3dPoint(p0); return; }
			Set(p0, n, x);
		}

		void Set(IOn3dPoint o, IOn3dVector normal, IOn3dVector xdir)
		{
			origin = new On3dPoint(o);
			zaxis = new On3dVector(normal.x, normal.y, normal.z).Unit();
			if (xdir == null) xdir = Math.Abs(zaxis.x) < 0.9 ? On3dVector.Cross(new On3dVector(0, 1, 0), zaxis) : On3dVector.Cross(new On3dVector(0, 0, 1), zaxis);
			On3dVector y = On3dVector.Cross(zaxis, xdir).Unit();
			yaxis = y;
			xaxis = On3dVector.Cross(y, zaxis).Unit();
		}
	}

	public class OnLine
	{
		public On3dPoint from, to;
		public OnLine(IOn3dPoint from, IOn3dPoint to) { this.from = new On3dPoint(from); this.to = new On3dPoint(to); }
	}

	public class OnBoundingBox
	{
		public On3dPoint m_min, m_max;
		public OnBoundingBox(IOn3dPoint min, IOn3dPoint max) { m_min = new On3dPoint(min); m_max = new On3dPoint(max); }
		public On3dPoint Min() { return m_min; }
		public On3dPoint Max() { return m_max; }
	}

	/// <summary>A 4x4 transformation, row by column.</summary>
	public class OnXform
	{
		public double[,] matrix = new double[4, 4];
		public OnXform() { for (int i = 0; i < 4; i++) matrix[i, i] = 1.0; }
	}

	public class OnPolyline
	{
		internal readonly List<On3dPoint> m_points = new List<On3dPoint>();
		public OnPolyline() { }
		public void Append(IOn3dPoint point) { m_points.Add(new On3dPoint(point)); }
		public int Count() { return m_points.Count; }
		public On3dPoint this[int index] { get { return m_points[index]; } set { m_points[index] = value; } }
	}

	public class IOnCurve
	{
	}

	public abstract class OnCurve : IOnCurve
	{
		public abstract bool Reverse();
	}

	public class OnLineCurve : OnCurve
	{
		public OnLine m_line;
		public OnLineCurve(IOn3dPoint from, IOn3dPoint to) { m_line = new OnLine(from, to); }
		public On3dPoint PointAtStart() { return m_line.from; }
		public On3dPoint PointAtEnd() { return m_line.to; }
		public override bool Reverse() { On3dPoint t = m_line.from; m_line.from = m_line.to; m_line.to = t; return true; }
	}

	public class OnPolylineCurve : OnCurve
	{
		public OnPolyline m_pline;
		/// <summary>
		/// Only the points are kept; there is no parameter array as openNURBS's polyline curve has.
		/// </summary>
		public OnPolylineCurve(OnPolyline polyline) { m_pline = new OnPolyline(); foreach (On3dPoint p in polyline.m_points) m_pline.Append(p); }
		public override bool Reverse() { m_pline.m_points.Reverse(); return true; }
	}

	/// <summary>Any other curve, kept as the host curve it came from.</summary>
	public class OnWrappedCurve : OnCurve
	{
		public object m_curve;
		public bool m_reversed;
		public OnWrappedCurve(object curve) { m_curve = curve; }
		public override bool Reverse() { m_reversed = !m_reversed; return true; }
	}

	public class IOnSurface
	{
	}

	public abstract class OnSurface : IOnSurface
	{
	}

	public class OnPlaneSurface : OnSurface
	{
		public OnPlane m_plane = new OnPlane();
		readonly OnInterval[] m_domain = { new OnInterval(0, 1), new OnInterval(0, 1) };
		readonly OnInterval[] m_extents = { new OnInterval(0, 1), new OnInterval(0, 1) };

		public OnPlaneSurface() { }
		public bool SetDomain(int dir, double t0, double t1) { if (t0 >= t1) return false; m_domain[dir] = new OnInterval(t0, t1); return true; }
		public OnInterval Domain(int dir) { return new OnInterval(m_domain[dir].m_t0, m_domain[dir].m_t1); }
		public bool SetExtents(int dir, OnInterval extents) { m_extents[dir] = new OnInterval(extents.m_t0, extents.m_t1); return true; }
		public OnInterval Extents(int dir) { return m_extents[dir]; }
	}

	/// <summary>
	/// An empty class in this stub, unlike openNURBS's NURBS surface, which holds degrees, knots
	/// and control points.
	/// </summary>
	public class OnNurbsSurface : OnSurface
	{
	}

	/// <summary>Any other surface, kept as the host surface it came from.</summary>
	public class OnWrappedSurface : OnSurface
	{
		public object m_surface;
		public OnWrappedSurface(object surface) { m_surface = surface; }
	}

	public class IOnMesh
	{
		/// <summary>
		/// Only vertices and faces are held in this stub; openNURBS meshes also carry normals,
		/// texture coordinates and colors.
		/// </summary>
		public readonly List<On3fPoint> m_V = new List<On3fPoint>();
		/// <summary>Four vertex indices a face; a triangle repeats its third.</summary>
		public readonly List<int[]> m_F = new List<int[]>();
	}

	public class OnMesh : IOnMesh
	{
	}
}
