// Stand-in for the host API (Rhino.Geometry.Extrusion), written from the callers in this tree:
// closed planar profiles (outer first, then holes) in world XY, moved along a straight path.
// Profile coordinates are taken in the path plane: origin on the path, z along it, y the up direction.
// Mitred ends are kept as data; ToBrep builds square ends.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
	[Serializable]
	public partial class Extrusion : Surface
	{
		List<Curve> m_profiles = new List<Curve>();
		Point3d m_start = Point3d.Origin, m_end = new Point3d(0, 0, 1);
		Vector3d m_up = Vector3d.YAxis;
		bool m_capped;

		public Extrusion() { }

		public override Rhino.DocObjects.ObjectType ObjectType { get { return Rhino.DocObjects.ObjectType.Extrusion; } }
		public Point3d PathStart { get { return m_start; } }
		public Point3d PathEnd { get { return m_end; } }
		public Vector3d PathTangent { get { var d = m_end - m_start; d.Unitize(); return d; } }
		public Vector3d MiterPlaneNormalAtStart { get; set; } = Vector3d.ZAxis;
		public Vector3d MiterPlaneNormalAtEnd { get; set; } = Vector3d.ZAxis;
		public int ProfileCount { get { return m_profiles.Count; } }
		public bool IsSolid { get { return m_capped && m_profiles.Count > 0; } }
		public override bool IsValid { get { return m_profiles.Count > 0 && m_start != m_end; } }

		public bool SetOuterProfile(Curve outerProfile, bool cap)
		{
			if (outerProfile == null) return false;
			m_capped = cap && outerProfile.IsClosed;
			if (m_profiles.Count == 0) m_profiles.Add(outerProfile.DuplicateCurve()); else m_profiles[0] = outerProfile.DuplicateCurve();
			return true;
		}

		public bool AddInnerProfile(Curve innerProfile)
		{
			if (innerProfile == null || m_profiles.Count == 0 || !innerProfile.IsClosed) return false;
			m_profiles.Add(innerProfile.DuplicateCurve());
			return true;
		}

		public bool SetPathAndUp(Point3d a, Point3d b, Vector3d up)
		{
			if (a.DistanceTo(b) <= RhinoMath.ZeroTolerance) return false;
			var d = b - a;
			var u = up - ((up * d) / d.SquareLength) * d;
			if (!u.Unitize()) return false;
			m_start = a; m_end = b; m_up = u;
			return true;
		}

		/// <summary>Plane at normalized path parameter s: origin on the path, x = up × path, y = up, z = path.</summary>
		public Plane GetPathPlane(double s)
		{
			var z = PathTangent;
			var x = Vector3d.CrossProduct(m_up, z);
			return new Plane(m_start + (m_end - m_start) * s, x, m_up);
		}

		public Plane GetProfilePlane(double s) { return GetPathPlane(s); }

		Transform ProfileTransform(double s) { return Geometry.Transform.ChangeBasis(GetPathPlane(s), Plane.WorldXY); }

		public Curve Profile3d(int profileIndex, double s)
		{
			if (profileIndex < 0 || profileIndex >= m_profiles.Count) return null;
			var c = m_profiles[profileIndex].DuplicateCurve();
			c.Transform(ProfileTransform(s));
			return c;
		}

		public Curve Profile3d(ComponentIndex ci) { return Profile3d(ci.Index, 0.0); }

		public override Interval Domain(int direction) { return direction == 0 ? (m_profiles.Count > 0 ? m_profiles[0].Domain : new Interval(0, 1)) : new Interval(0, m_start.DistanceTo(m_end)); }
		public override Point3d PointAt(double u, double v)
		{
			if (m_profiles.Count == 0) return Point3d.Unset;
			var p = m_profiles[0].PointAt(u);
			p.Transform(ProfileTransform(Domain(1).NormalizedParameterAt(v)));
			return p;
		}

		public override bool Transform(Transform xform)
		{
			var a = GetPathPlane(0);
			var tip = m_start + m_up;
			m_start.Transform(xform); m_end.Transform(xform); tip.Transform(xform);
			// profile coordinates: old path plane -> world -> moved -> new path plane
			var local = Geometry.Transform.ChangeBasis(Plane.WorldXY, GetPathPlaneFor(m_start, m_end, tip - m_start)) * xform * Geometry.Transform.ChangeBasis(a, Plane.WorldXY);
			foreach (var c in m_profiles) c.Transform(local);
			m_up = tip - m_start;
			var d = m_end - m_start;
			m_up = m_up - ((m_up * d) / d.SquareLength) * d;
			m_up.Unitize();
			return true;
		}

		static Plane GetPathPlaneFor(Point3d a, Point3d b, Vector3d up)
		{
			var z = b - a; z.Unitize();
			var u = up - (up * z) * z; u.Unitize();
			return new Plane(a, Vector3d.CrossProduct(u, z), u);
		}

		public override GeometryBase Duplicate()
		{
			var e = (Extrusion)base.Duplicate();
			e.m_profiles = m_profiles.Select(c => c.DuplicateCurve()).ToList();
			return e;
		}

		public override BoundingBox GetBoundingBox(bool accurate)
		{
			var bb = BoundingBox.Empty;
			for (int i = 0; i < m_profiles.Count; i++) { bb.Union(Profile3d(i, 0).GetBoundingBox(accurate)); bb.Union(Profile3d(i, 1).GetBoundingBox(accurate)); }
			return bb;
		}

		/// <summary>Side faces from the profile segments and, when capped, planar end faces.</summary>
		public override Brep ToBrep() { return ToBrep(false); }
		/// <summary>
		/// This stub ignores splitKinkyFaces and builds the same faces either way, whereas
		/// RhinoCommon splits faces at profile kinks when it is true.
		/// </summary>
		public Brep ToBrep(bool splitKinkyFaces)
		{
			if (!IsValid) return null;
			var b = new Brep();
			var path = m_end - m_start;
			for (int i = 0; i < m_profiles.Count; i++)
			{
				var p0 = Profile3d(i, 0);
				foreach (var seg in p0.DuplicateSegments())
				{
					Polyline pl;
					if (seg.TryGetPolyline(out pl) && pl.Count == 2)
					{
						var f = Brep.PlanarFace(new PolylineCurve(new[] { pl[0], pl[1], pl[1] + path, pl[0] + path, pl[0] }), null);
						if (f != null) b.AddFace(f);
						continue;
					}
					var s = CreateExtrusion(seg, path);
					var loop = new List<Curve> { seg.DuplicateCurve() };
					var top = seg.DuplicateCurve(); top.Transform(Geometry.Transform.Translation(path)); top.Reverse();
					var joined = Curve.JoinCurves(new Curve[] { seg, new LineCurve(seg.PointAtEnd, seg.PointAtEnd + path), top, new LineCurve(seg.PointAtStart + path, seg.PointAtStart) }, RhinoMath.SqrtEpsilon);
					b.AddFace(new BrepFace(s, joined.ToList()));
				}
			}
			if (m_capped)
			{
				foreach (double s in new[] { 0.0, 1.0 })
				{
					var caps = Brep.CreatePlanarBreps(Enumerable.Range(0, m_profiles.Count).Select(i => Profile3d(i, s)), RhinoMath.SqrtEpsilon);
					if (caps != null) foreach (var c in caps) foreach (var f in c.m_faces) b.AddFace(f.Copy());
				}
			}
			b.OrientFaces();
			if (b.IsSolid && b.SolidOrientation == BrepSolidOrientation.Inward) b.Flip();
			return b;
		}

		/// <summary>Extrusion of a closed planar curve along its plane's normal.</summary>
		public static Extrusion Create(Curve planarCurve, double height, bool cap)
		{
			Plane pl;
			if (planarCurve == null || !planarCurve.TryGetPlane(out pl) || height == 0) return null;
			var e = new Extrusion();
			var local = planarCurve.DuplicateCurve();
			var pathPlane = new Plane(pl.Origin, pl.XAxis, pl.YAxis);
			local.Transform(Geometry.Transform.ChangeBasis(Plane.WorldXY, pathPlane));
			e.SetOuterProfile(local, cap);
			e.SetPathAndUp(pl.Origin, pl.Origin + pl.ZAxis * height, pl.YAxis);
			if (height < 0) e.m_profiles[0].Transform(Geometry.Transform.Mirror(Plane.WorldYZ));
			return e;
		}
	}
}
