// Stand-in for the host API (Rhino.Geometry area and volume mass properties), written from the callers in this tree.
// Exact for closed planar curves, planar-faced breps, meshes, boxes and extrusions; other faces by a surface grid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
	public partial class AreaMassProperties
	{
		public double Area { get; private set; }
		public Point3d Centroid { get; private set; }

		AreaMassProperties(double area, Point3d centroid) { Area = area; Centroid = centroid; }

		/// <summary>Area enclosed by a closed planar curve; null for an open or non-planar one.</summary>
		public static AreaMassProperties Compute(Curve closedPlanarCurve) { return Compute(closedPlanarCurve, RhinoMath.SqrtEpsilon); }
		public static AreaMassProperties Compute(Curve closedPlanarCurve, double planarTolerance)
		{
			Plane pl;
			if (closedPlanarCurve == null || !closedPlanarCurve.IsClosed || !closedPlanarCurve.TryGetPlane(out pl, Math.Max(planarTolerance, RhinoMath.SqrtEpsilon))) return null;
			var f = Brep.PlanarFace(closedPlanarCurve, null, Math.Max(planarTolerance, RhinoMath.SqrtEpsilon));
			return f == null ? null : FromFaces(new[] { f });
		}

		public static AreaMassProperties Compute(IEnumerable<Curve> curves) { return Sum(curves.Select(c => Compute(c))); }

		public static AreaMassProperties Compute(Brep brep)
		{
			if (brep == null || brep.m_faces.Count == 0) return null;
			return FromFaces(brep.m_faces);
		}

		public static AreaMassProperties Compute(Surface surface)
		{
			var b = surface as BrepFace;
			return b != null ? Compute(b.DuplicateFace(false)) : Compute(Brep.CreateFromSurface(surface));
		}

		public static AreaMassProperties Compute(Extrusion extrusion) { return extrusion == null ? null : Compute(extrusion.ToBrep()); }
		public static AreaMassProperties Compute(IEnumerable<Brep> breps) { return Sum(breps.Select(b => Compute(b))); }

		public static AreaMassProperties Compute(Mesh mesh)
		{
			if (mesh == null) return null;
			double area = 0; var c = new Vector3d();
			foreach (var t in mesh.Triangles())
			{
				double a = Vector3d.CrossProduct(t[1] - t[0], t[2] - t[0]).Length * 0.5;
				area += a;
				c += new Vector3d(t[0] + t[1] + t[2]) * (a / 3);
			}
			return new AreaMassProperties(area, area > 0 ? new Point3d(c / area) : Point3d.Origin);
		}

		static AreaMassProperties FromFaces(IEnumerable<BrepFace> faces)
		{
			double area = 0; var m = new Vector3d();
			foreach (var f in faces)
			{
				double a, v; Vector3d am, vm;
				f.Integrals(out a, out am, out v, out vm);
				area += a; m += am;
			}
			return new AreaMassProperties(Math.Abs(area), area != 0 ? new Point3d(m / area) : Point3d.Origin);
		}

		static AreaMassProperties Sum(IEnumerable<AreaMassProperties> parts)
		{
			double area = 0; var c = new Vector3d(); bool any = false;
			foreach (var p in parts)
			{
				if (p == null) continue;
				any = true;
				area += p.Area;
				c += new Vector3d(p.Centroid) * p.Area;
			}
			return any ? new AreaMassProperties(area, area > 0 ? new Point3d(c / area) : Point3d.Origin) : null;
		}
	}

	public partial class VolumeMassProperties
	{
		public double Volume { get; private set; }
		public Point3d Centroid { get; private set; }

		VolumeMassProperties(double volume, Point3d centroid) { Volume = volume; Centroid = centroid; }

		/// <summary>Volume of a closed brep; null for an open one.</summary>
		public static VolumeMassProperties Compute(Brep brep)
		{
			if (brep == null || !brep.IsSolid) return null;
			return FromFaces(brep.m_faces);
		}

		public static VolumeMassProperties Compute(Extrusion extrusion) { return extrusion == null ? null : Compute(extrusion.ToBrep()); }
		public static VolumeMassProperties Compute(Box box) { return Compute(box.ToBrep()); }
		/// <summary>
		/// Any surface that is not an Extrusion gives null in this stub. RhinoCommon computes the
		/// volume of other surfaces too, such as a closed sphere.
		/// </summary>
		public static VolumeMassProperties Compute(Surface surface) { return surface is Extrusion ? Compute((Extrusion)surface) : null; }
		public static VolumeMassProperties Compute(Mesh mesh) { return mesh == null || !mesh.IsClosed ? null : FromTriangles(mesh.Triangles()); }

		public static VolumeMassProperties Compute(IEnumerable<Brep> breps)
		{
			double v = 0; var c = new Vector3d(); bool any = false;
			foreach (var b in breps)
			{
				var p = Compute(b);
				if (p == null) continue;
				any = true; v += p.Volume; c += new Vector3d(p.Centroid) * p.Volume;
			}
			return any ? new VolumeMassProperties(v, v > 0 ? new Point3d(c / v) : Point3d.Origin) : null;
		}

		static VolumeMassProperties FromFaces(IEnumerable<BrepFace> faces)
		{
			double vol = 0; var m = new Vector3d();
			foreach (var f in faces)
			{
				double a, v; Vector3d am, vm;
				f.Integrals(out a, out am, out v, out vm);
				vol += v; m += vm;
			}
			return new VolumeMassProperties(Math.Abs(vol), vol != 0 ? new Point3d(m / vol) : Point3d.Origin);
		}

		static VolumeMassProperties FromTriangles(IEnumerable<Point3d[]> triangles)
		{
			double v = 0; var c = new Vector3d();
			foreach (var t in triangles)
			{
				double dv = new Vector3d(t[0]) * Vector3d.CrossProduct(new Vector3d(t[1]), new Vector3d(t[2])) / 6.0;
				v += dv;
				c += new Vector3d(t[0] + t[1] + t[2]) * (dv / 4);
			}
			if (v == 0) return new VolumeMassProperties(0, Point3d.Origin);
			return new VolumeMassProperties(Math.Abs(v), new Point3d(c / v));
		}
	}
}
