// Stand-in for the host API (Rhino.Runtime.Interop): converts to and from the old SDK's types, written from the callers in this tree.
using System;
using RMA.OpenNURBS;
using Rhino.Geometry;

namespace Rhino.Runtime
{
	public static partial class Interop
	{
		public static object ToOnCurve(Curve curve) { return curve == null ? null : new OnWrappedCurve(curve.DuplicateCurve()); }

		public static Curve FromOnCurve(IOnCurve curve)
		{
			if (curve is OnLineCurve) { OnLineCurve l = (OnLineCurve)curve; return new LineCurve(P(l.PointAtStart()), P(l.PointAtEnd())); }
			if (curve is OnPolylineCurve)
			{
				OnPolyline pl = ((OnPolylineCurve)curve).m_pline;
				Point3d[] pts = new Point3d[pl.Count()];
				for (int i = 0; i < pts.Length; i++) pts[i] = P(pl[i]);
				return new PolylineCurve(pts);
			}
			OnWrappedCurve w = curve as OnWrappedCurve;
			// Any other curve type gives null in this stub, and FromOnSurface below likewise
			// converts only wrapped and plane surfaces; the host's conversion copies any curve or
			// surface.
			if (w == null) return null;
			Curve c = ((Curve)w.m_curve).DuplicateCurve();
			if (w.m_reversed) c.Reverse();
			return c;
		}

		public static object ToOnSurface(Surface surface) { return surface == null ? null : new OnWrappedSurface(surface.Duplicate()); }

		public static Surface FromOnSurface(IOnSurface surface)
		{
			OnWrappedSurface w = surface as OnWrappedSurface;
			if (w != null) return (Surface)((Surface)w.m_surface).Duplicate();
			OnPlaneSurface p = surface as OnPlaneSurface;
			if (p != null) return new PlaneSurface(Pl(p.m_plane), new Interval(p.Extents(0).m_t0, p.Extents(0).m_t1), new Interval(p.Extents(1).m_t0, p.Extents(1).m_t1));
			return null;
		}

		public static object ToOnMesh(Mesh mesh)
		{
			if (mesh == null) return null;
			OnMesh m = new OnMesh();
			for (int i = 0; i < mesh.Vertices.Count; i++) { Point3f v = mesh.Vertices[i]; m.m_V.Add(new On3fPoint(v.X, v.Y, v.Z)); }
			for (int i = 0; i < mesh.Faces.Count; i++) { MeshFace f = mesh.Faces[i]; m.m_F.Add(new int[] { f.A, f.B, f.C, f.D }); }
			return m;
		}

		public static Mesh FromOnMesh(IOnMesh mesh)
		{
			if (mesh == null) return null;
			Mesh m = new Mesh();
			foreach (On3fPoint v in mesh.m_V) m.Vertices.Add(v.x, v.y, v.z);
			foreach (int[] f in mesh.m_F)
			{
				if (f[2] == f[3]) m.Faces.AddFace(f[0], f[1], f[2]);
				else m.Faces.AddFace(f[0], f[1], f[2], f[3]);
			}
			return m;
		}

		internal static Point3d P(IOn3dPoint p) { return new Point3d(p.x, p.y, p.z); }
		internal static On3dPoint On(Point3d p) { return new On3dPoint(p.X, p.Y, p.Z); }
		internal static Vector3d V(IOn3dVector v) { return new Vector3d(v.x, v.y, v.z); }
		internal static Plane Pl(IOnPlane p) { return new Plane(P(p.origin), V(p.xaxis), V(p.yaxis)); }
	}
}
