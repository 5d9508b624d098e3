// Stand-in for the host API (Rhino.Geometry.Brep): a data holder of faces (a surface and its boundary loops as
// 3-D curves) whose edges are found by matching loop segments. Planar faces, capping, joining, volumes of
// closed planar-faced breps are done here; kernel work no served package does (booleans, lofts, sweeps,
// splitting, edge surfaces, merging coplanar faces) gives a plain answer (null, empty or false).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry.Collections;

namespace Rhino.Geometry
{
	[Serializable]
	public partial class Brep : GeometryBase
	{
		internal List<BrepFace> m_faces = new List<BrepFace>();
		List<BrepEdge> m_edges;
		internal double m_tolerance = 1e-6;

		public Brep() { }

		public override Rhino.DocObjects.ObjectType ObjectType { get { return Rhino.DocObjects.ObjectType.Brep; } }
		public BrepFaceList Faces { get { return new BrepFaceList(this); } }
		public BrepEdgeList Edges { get { return new BrepEdgeList(this); } }
		/// <summary>
		/// Any brep with at least one face counts as valid here, so broken or mismatched loops
		/// still pass; RhinoCommon checks the topology and geometry in full.
		/// </summary>
		public override bool IsValid { get { return m_faces.Count > 0; } }
		public bool IsSolid { get { var e = EdgeList; return e.Count > 0 && e.All(x => x.m_faces.Count == 2); } }

		/// <summary>Outward when the enclosed volume, with face normals as given, is positive.</summary>
		public BrepSolidOrientation SolidOrientation
		{
			get
			{
				if (!IsSolid) return BrepSolidOrientation.None;
				double v = SignedVolume();
				return v > 0 ? BrepSolidOrientation.Outward : (v < 0 ? BrepSolidOrientation.Inward : BrepSolidOrientation.Unknown);
			}
		}

		internal void AddFace(BrepFace face) { face.m_brep = this; m_faces.Add(face); m_edges = null; }

		internal List<BrepEdge> EdgeList
		{
			get
			{
				if (m_edges != null) return m_edges;
				m_edges = new List<BrepEdge>();
				var grid = new EdgeGrid(Math.Max(m_tolerance, RhinoMath.SqrtEpsilon));
				for (int f = 0; f < m_faces.Count; f++)
					foreach (var loop in m_faces[f].m_loops)
						foreach (var seg in loop.DuplicateSegments())
						{
							var hit = grid.Find(seg);
							if (hit == null) { hit = new BrepEdge(this, m_edges.Count, seg); m_edges.Add(hit); grid.Add(hit); }
							hit.m_faces.Add(f);
							var q = seg.PointAtNormalizedLength(0.25);
							hit.m_forward.Add(q.DistanceTo(hit.m_curve.PointAtNormalizedLength(0.25)) < q.DistanceTo(hit.m_curve.PointAtNormalizedLength(0.75)));
						}
				return m_edges;
			}
		}

		internal void Changed() { m_edges = null; }

		/// <summary>
		/// Turns faces so that two faces run along the edge they share in opposite directions, as a solid's
		/// faces do (a face's loops run counter-clockwise about its normal unless it is reversed).
		/// </summary>
		internal void OrientFaces()
		{
			var edges = EdgeList;
			var done = new bool[m_faces.Count];
			var byFace = Enumerable.Range(0, m_faces.Count).Select(f => edges.Where(e => e.m_faces.Contains(f)).ToList()).ToArray();
			for (int start = 0; start < m_faces.Count; start++)
			{
				if (done[start]) continue;
				done[start] = true;
				var queue = new Queue<int>(new[] { start });
				while (queue.Count > 0)
				{
					int f = queue.Dequeue();
					foreach (var e in byFace[f])
						for (int j = 0; j < e.m_faces.Count; j++)
						{
							int g = e.m_faces[j];
							if (done[g]) continue;
							bool along = e.m_forward[e.m_faces.IndexOf(f)] != m_faces[f].m_reversed;
							if (along == (e.m_forward[j] != m_faces[g].m_reversed)) m_faces[g].m_reversed = !m_faces[g].m_reversed;
							done[g] = true;
							queue.Enqueue(g);
						}
				}
			}
		}

		public Brep DuplicateBrep() { return (Brep)Duplicate(); }
		public override GeometryBase Duplicate()
		{
			var b = (Brep)base.Duplicate();
			b.m_faces = new List<BrepFace>();
			b.m_edges = null;
			foreach (var f in m_faces) b.AddFace(f.Copy());
			return b;
		}

		public override bool Transform(Transform xform)
		{
			foreach (var f in m_faces) f.TransformFace(xform);
			m_edges = null;
			return true;
		}

		public override BoundingBox GetBoundingBox(bool accurate)
		{
			var bb = BoundingBox.Empty;
			foreach (var f in m_faces) bb.Union(f.FaceBoundingBox());
			return bb;
		}

		public void Flip() { foreach (var f in m_faces) f.m_reversed = !f.m_reversed; }

		public Curve[] DuplicateEdgeCurves() { return DuplicateEdgeCurves(false); }
		public Curve[] DuplicateEdgeCurves(bool nakedOnly)
		{
			return EdgeList.Where(e => !nakedOnly || e.m_faces.Count == 1).Select(e => e.DuplicateCurve()).ToArray();
		}

		/// <summary>Caps open planar loops of naked edges with planar faces; null when nothing could be capped.</summary>
		public Brep CapPlanarHoles(double tolerance)
		{
			var naked = DuplicateEdgeCurves(true);
			if (naked.Length == 0) return null;
			var loops = Curve.JoinCurves(naked, Math.Max(tolerance, RhinoMath.SqrtEpsilon));
			var b = DuplicateBrep();
			int added = 0;
			foreach (var l in loops)
			{
				Plane pl;
				if (!l.IsClosed || !l.TryGetPlane(out pl, Math.Max(tolerance, RhinoMath.SqrtEpsilon))) continue;
				var caps = CreatePlanarBreps(l, tolerance);
				if (caps == null) continue;
				foreach (var c in caps) foreach (var f in c.m_faces) { b.AddFace(f.Copy()); added++; }
			}
			if (added == 0) return null;
			b.OrientFaces();
			if (b.IsSolid && b.SolidOrientation == BrepSolidOrientation.Inward) b.Flip();
			return b;
		}

		public Point3d ClosestPoint(Point3d testPoint)
		{
			Point3d best = Point3d.Unset;
			double d = double.MaxValue;
			foreach (var f in m_faces)
			{
				var p = f.ClosestFacePoint(testPoint);
				double x = p.DistanceTo(testPoint);
				if (x < d) { d = x; best = p; }
			}
			return best;
		}

		/// <summary>
		/// The component reported is always a face, even when the closest point lies on a face's
		/// loop; RhinoCommon can report an edge or a vertex instead.
		/// </summary>
		public bool ClosestPoint(Point3d testPoint, out Point3d closestPoint, out ComponentIndex ci, out double s, out double t, double maximumDistance, out Vector3d normal)
		{
			closestPoint = Point3d.Unset; ci = ComponentIndex.Unset; s = t = RhinoMath.UnsetValue; normal = Vector3d.Unset;
			double d = double.MaxValue;
			for (int i = 0; i < m_faces.Count; i++)
			{
				var p = m_faces[i].ClosestFacePoint(testPoint);
				double x = p.DistanceTo(testPoint);
				if (x < d)
				{
					d = x; closestPoint = p; ci = new ComponentIndex(ComponentIndexType.BrepFace, i);
					m_faces[i].ClosestPoint(p, out s, out t);
					normal = m_faces[i].NormalAt(s, t);
				}
			}
			return m_faces.Count > 0 && (maximumDistance <= 0 || d <= maximumDistance);
		}

		/// <summary>Volume by the divergence theorem over the faces' sampled loops (exact for planar faces).</summary>
		internal double SignedVolume()
		{
			double v = 0;
			foreach (var f in m_faces) v += f.VolumeTerm();
			return v;
		}

		/// <summary>
		/// This stub adds a whole face bounded by the surface's border and returns that face's
		/// index, whereas RhinoCommon's AddSurface only adds to the brep's surface table and
		/// returns the surface index without making a face.
		/// </summary>
		public int AddSurface(Surface surface)
		{
			if (surface == null) return -1;
			AddFace(new BrepFace(surface.Duplicate() as Surface, BrepFace.Border(surface)));
			return m_faces.Count - 1;
		}

		public bool MergeCoplanarFaces(double tolerance) { return false; }
		public bool MergeCoplanarFaces(double tolerance, double angleTolerance) { return false; }
		public void Compact() { }

		/// <summary>Splitting by other breps: kernel work, not done here (empty).</summary>
		public Brep[] Split(Brep cutter, double intersectionTolerance) { return new Brep[0]; }
		public Brep[] Split(IEnumerable<Brep> cutters, double intersectionTolerance) { return new Brep[0]; }
		public Brep[] Trim(Plane cutter, double intersectionTolerance) { return new Brep[0]; }

		// -- creation ------------------------------------------------------------------------

		public static Brep CreateFromSurface(Surface surface)
		{
			if (surface == null) return null;
			var b = new Brep();
			b.AddSurface(surface);
			return b;
		}

		/// <summary>Six planar faces from the 8 corners (bottom four, then top four), normals outward.</summary>
		internal static Brep CreateFromBoxCorners(Point3d[] c)
		{
			if (c == null || c.Length != 8) return null;
			var b = new Brep();
			int[][] quads = { new[] { 0, 3, 2, 1 }, new[] { 4, 5, 6, 7 }, new[] { 0, 1, 5, 4 }, new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 } };
			foreach (var q in quads)
			{
				var f = PlanarFace(new PolylineCurve(new[] { c[q[0]], c[q[1]], c[q[2]], c[q[3]], c[q[0]] }), null);
				if (f != null) b.AddFace(f);
			}
			if (b.IsSolid && b.SolidOrientation == BrepSolidOrientation.Inward) b.Flip();
			return b;
		}

		/// <summary>
		/// The tolerance argument is ignored; the triangle is always tested with the default
		/// planarity tolerance of PlanarFace.
		/// </summary>
		public static Brep CreateFromCornerPoints(Point3d corner1, Point3d corner2, Point3d corner3, double tolerance)
		{
			var f = PlanarFace(new PolylineCurve(new[] { corner1, corner2, corner3, corner1 }), null);
			if (f == null) return null;
			var b = new Brep(); b.AddFace(f);
			return b;
		}

		/// <summary>Planar face when the corners are coplanar, a bilinear surface otherwise.</summary>
		public static Brep CreateFromCornerPoints(Point3d corner1, Point3d corner2, Point3d corner3, Point3d corner4, double tolerance)
		{
			var loop = new PolylineCurve(new[] { corner1, corner2, corner3, corner4, corner1 });
			var f = PlanarFace(loop, null, tolerance);
			if (f == null)
			{
				var s = NurbsSurface.Create(3, false, 2, 2, 2, 2);
				s.Points.SetControlPoint(0, 0, corner1); s.Points.SetControlPoint(1, 0, corner2);
				s.Points.SetControlPoint(1, 1, corner3); s.Points.SetControlPoint(0, 1, corner4);
				f = new BrepFace(s, new List<Curve> { loop });
			}
			var b = new Brep(); b.AddFace(f);
			return b;
		}

		/// <summary>One planar face per outer closed planar curve, with the curves inside it as holes.</summary>
		public static Brep[] CreatePlanarBreps(Curve inputLoop) { return CreatePlanarBreps(new[] { inputLoop }, RhinoMath.SqrtEpsilon); }
		public static Brep[] CreatePlanarBreps(Curve inputLoop, double tolerance) { return CreatePlanarBreps(new[] { inputLoop }, tolerance); }
		public static Brep[] CreatePlanarBreps(IEnumerable<Curve> inputLoops) { return CreatePlanarBreps(inputLoops, RhinoMath.SqrtEpsilon); }
		public static Brep[] CreatePlanarBreps(IEnumerable<Curve> inputLoops, double tolerance)
		{
			if (inputLoops == null) return null;
			double tol = Math.Max(tolerance, RhinoMath.SqrtEpsilon);
			var loops = new List<Tuple<Curve, Plane>>();
			foreach (var c in inputLoops)
			{
				Plane pl;
				if (c == null || !c.IsClosed || !c.TryGetPlane(out pl, tol)) continue;
				loops.Add(Tuple.Create(c, pl));
			}
			if (loops.Count == 0) return null;
			// a loop is a hole when it lies inside an odd number of others in the same plane
			var depth = new int[loops.Count];
			var parent = new int[loops.Count];
			for (int i = 0; i < loops.Count; i++)
			{
				parent[i] = -1;
				double best = double.MaxValue;
				for (int j = 0; j < loops.Count; j++)
				{
					if (i == j || !SamePlane(loops[i].Item2, loops[j].Item2, tol)) continue;
					if (Curve.PlanarClosedCurveRelationship(loops[i].Item1, loops[j].Item1, loops[j].Item2, tol) != RegionContainment.AInsideB) continue;
					depth[i]++;
					double a = Math.Abs(loops[j].Item1.SignedArea(loops[j].Item2));
					if (a < best) { best = a; parent[i] = j; }
				}
			}
			var result = new List<Brep>();
			for (int i = 0; i < loops.Count; i++)
			{
				if (depth[i] % 2 == 1) continue;
				var holes = new List<Curve>();
				for (int j = 0; j < loops.Count; j++) if (parent[j] == i && depth[j] % 2 == 1) holes.Add(loops[j].Item1);
				var f = PlanarFace(loops[i].Item1, holes, tol);
				if (f == null) continue;
				var b = new Brep(); b.AddFace(f);
				result.Add(b);
			}
			return result.Count == 0 ? null : result.ToArray();
		}

		static bool SamePlane(Plane a, Plane b, double tol)
		{
			return a.ZAxis.IsParallelTo(b.ZAxis, 1e-6) != 0 && Math.Abs(a.DistanceTo(b.Origin)) <= tol;
		}

		/// <summary>Planar face bounded by an outer loop (counter-clockwise about the normal) and holes.</summary>
		internal static BrepFace PlanarFace(Curve outer, IEnumerable<Curve> holes, double tolerance = 1e-6)
		{
			Plane pl;
			if (!outer.TryGetPlane(out pl, Math.Max(tolerance, RhinoMath.SqrtEpsilon))) return null;
			if (Math.Abs(outer.SignedArea(pl)) <= RhinoMath.ZeroTolerance) return null;
			var loops = new List<Curve> { outer.DuplicateCurve() };
			if (loops[0].SignedArea(pl) < 0) loops[0].Reverse();
			if (holes != null)
				foreach (var h in holes)
				{
					var c = h.DuplicateCurve();
					if (c.SignedArea(pl) > 0) c.Reverse();
					loops.Add(c);
				}
			var bb = BoundingBox.Empty;
			foreach (var p in outer.SamplePoints()) { double u, v; pl.ClosestParameter(p, out u, out v); bb.Union(new Point3d(u, v, 0)); }
			var srf = new PlaneSurface(pl, new Interval(bb.Min.X, bb.Max.X), new Interval(bb.Min.Y, bb.Max.Y));
			return new BrepFace(srf, loops);
		}

		/// <summary>Joins breps that share edges into one brep each.</summary>
		public static Brep[] JoinBreps(IEnumerable<Brep> brepsToJoin, double tolerance)
		{
			if (brepsToJoin == null) return null;
			var list = brepsToJoin.Where(b => b != null).ToList();
			double tol = Math.Max(tolerance, RhinoMath.SqrtEpsilon);
			var group = Enumerable.Range(0, list.Count).ToArray();
			Func<int, int> find = null;
			find = i => group[i] == i ? i : (group[i] = find(group[i]));
			var grid = new EdgeGrid(tol);
			var index = new Dictionary<Brep, int>();
			for (int i = 0; i < list.Count; i++) index[list[i]] = i;
			for (int i = 0; i < list.Count; i++)
				foreach (var e in list[i].EdgeList)
				{
					var hit = grid.Find(e);
					if (hit == null) grid.Add(e);
					else group[find(index[hit.Brep])] = find(i);
				}
			var res = new List<Brep>();
			foreach (var g in Enumerable.Range(0, list.Count).GroupBy(find))
			{
				var b = MergeBreps(g.Select(i => list[i]), tol);
				b.OrientFaces();
				if (b.IsSolid && b.SolidOrientation == BrepSolidOrientation.Inward) b.Flip();
				res.Add(b);
			}
			return res.ToArray();
		}

		/// <summary>All faces of the breps in one brep.</summary>
		public static Brep MergeBreps(IEnumerable<Brep> brepsToMerge, double tolerance)
		{
			if (brepsToMerge == null) return null;
			var b = new Brep();
			b.m_tolerance = Math.Max(tolerance, RhinoMath.SqrtEpsilon);
			foreach (var x in brepsToMerge) if (x != null) foreach (var f in x.m_faces) b.AddFace(f.Copy());
			return b.m_faces.Count == 0 ? null : b;
		}

		/// <summary>Lofts: kernel work, not done here (null).</summary>
		public static Brep[] CreateFromLoft(IEnumerable<Curve> curves, Point3d start, Point3d end, LoftType loftType, bool closed) { return null; }
		public static Brep CreateEdgeSurface(IEnumerable<Curve> curves) { return null; }

		/// <summary>Solid booleans: kernel work, not done here (null).</summary>
		public static Brep[] CreateBooleanUnion(IEnumerable<Brep> breps, double tolerance) { return null; }
		public static Brep[] CreateBooleanUnion(IEnumerable<Brep> breps, double tolerance, bool manifoldOnly) { return null; }
		public static Brep[] CreateBooleanDifference(Brep firstBrep, Brep secondBrep, double tolerance) { return null; }
		public static Brep[] CreateBooleanDifference(Brep firstBrep, Brep secondBrep, double tolerance, bool manifoldOnly) { return null; }
		public static Brep[] CreateBooleanDifference(IEnumerable<Brep> firstSet, IEnumerable<Brep> secondSet, double tolerance) { return null; }
		public static Brep[] CreateBooleanDifference(IEnumerable<Brep> firstSet, IEnumerable<Brep> secondSet, double tolerance, bool manifoldOnly) { return null; }
		public static Brep[] CreateBooleanIntersection(Brep firstBrep, Brep secondBrep, double tolerance) { return null; }
		public static Brep[] CreateBooleanIntersection(IEnumerable<Brep> firstSet, IEnumerable<Brep> secondSet, double tolerance) { return null; }
	}

	[Serializable]
	public partial class BrepFace : Surface
	{
		internal Brep m_brep;
		internal Surface m_surface;
		internal List<Curve> m_loops;
		internal bool m_reversed;

		internal BrepFace(Surface surface, List<Curve> loops) { m_surface = surface; m_loops = loops ?? new List<Curve>(); }

		public override GeometryBase Duplicate() { return Copy(); }

		internal BrepFace Copy()
		{
			var f = new BrepFace((Surface)m_surface.Duplicate(), m_loops.Select(c => c.DuplicateCurve()).ToList());
			f.m_reversed = m_reversed;
			return f;
		}

		/// <summary>The four border curves of an untrimmed surface.</summary>
		internal static List<Curve> Border(Surface s)
		{
			var ns = s as NurbsSurface;
			if (ns != null && ns.m_profile != null)
			{
				// an extrusion's border: its profile's own segments, a side line, the moved profile back, so caps made from the profile share its edges
				var top = ns.m_profile.DuplicateCurve(); top.Translate(ns.Path); top.Reverse();
				var loop = new PolyCurve();
				foreach (var c in ns.m_profile.DuplicateSegments()) loop.Append(c);
				loop.Append(new LineCurve(ns.m_profile.PointAtEnd, top.PointAtStart));
				foreach (var c in top.DuplicateSegments()) loop.Append(c);
				loop.Append(new LineCurve(top.PointAtEnd, ns.m_profile.PointAtStart));
				return new List<Curve> { loop };
			}
			Interval u = s.Domain(0), v = s.Domain(1);
			var pts = new List<Point3d>();
			int n = s is PlaneSurface ? 1 : 16;
			for (int i = 0; i < n; i++) pts.Add(s.PointAt(u.ParameterAt((double)i / n), v.T0));
			for (int i = 0; i < n; i++) pts.Add(s.PointAt(u.T1, v.ParameterAt((double)i / n)));
			for (int i = 0; i < n; i++) pts.Add(s.PointAt(u.ParameterAt(1 - (double)i / n), v.T1));
			for (int i = 0; i < n; i++) pts.Add(s.PointAt(u.T0, v.ParameterAt(1 - (double)i / n)));
			pts.Add(pts[0]);
			var clean = new List<Point3d>();
			foreach (var p in pts) if (clean.Count == 0 || clean[clean.Count - 1].DistanceTo(p) > RhinoMath.ZeroTolerance) clean.Add(p);
			return new List<Curve> { new PolylineCurve(clean) };
		}

		public Brep Brep { get { return m_brep; } }
		public int FaceIndex { get { return m_brep == null ? -1 : m_brep.m_faces.IndexOf(this); } }
		public bool OrientationIsReversed { get { return m_reversed; } set { m_reversed = value; } }
		public override Interval Domain(int direction) { return m_surface.Domain(direction); }
		public override bool SetDomain(int direction, Interval domain) { return m_surface.SetDomain(direction, domain); }
		public override int Degree(int direction) { return m_surface.Degree(direction); }
		public override bool IsClosed(int direction) { return m_surface.IsClosed(direction); }
		public override Point3d PointAt(double u, double v) { return m_surface.PointAt(u, v); }
		public override Vector3d NormalAt(double u, double v) { var n = m_surface.NormalAt(u, v); return m_reversed ? -n : n; }
		public override bool ClosestPoint(Point3d testPoint, out double u, out double v) { return m_surface.ClosestPoint(testPoint, out u, out v); }
		public override Curve Pullback(Curve curve3d, double tolerance) { return m_surface.Pullback(curve3d, tolerance); }
		public override NurbsSurface ToNurbsSurface() { return m_surface.ToNurbsSurface(); }
		public override bool TryGetPlane(out Plane plane, double tolerance)
		{
			if (!m_surface.TryGetPlane(out plane, tolerance)) return false;
			if (m_reversed) plane = new Plane(plane.Origin, plane.XAxis, -plane.YAxis);
			return true;
		}
		public override bool Transform(Transform xform) { return false; }

		internal void TransformFace(Transform xform)
		{
			m_surface.Transform(xform);
			foreach (var c in m_loops) c.Transform(xform);
		}

		internal BoundingBox FaceBoundingBox()
		{
			var bb = BoundingBox.Empty;
			if (m_loops.Count > 0) foreach (var c in m_loops) bb.Union(c.GetBoundingBox(true));
			else bb = m_surface.GetBoundingBox(true);
			return bb;
		}

		public Surface DuplicateSurface() { return (Surface)m_surface.Duplicate(); }

		/// <summary>
		/// duplicateMeshes is ignored, since faces in this stub carry no render meshes.
		/// </summary>
		public Brep DuplicateFace(bool duplicateMeshes)
		{
			var b = new Brep();
			b.AddFace(Copy());
			return b;
		}

		public int[] AdjacentEdges()
		{
			if (m_brep == null) return new int[0];
			int me = FaceIndex;
			return m_brep.EdgeList.Where(e => e.m_faces.Contains(me)).Select(e => e.EdgeIndex).ToArray();
		}

		public int[] AdjacentFaces()
		{
			if (m_brep == null) return new int[0];
			int me = FaceIndex;
			return m_brep.EdgeList.Where(e => e.m_faces.Contains(me)).SelectMany(e => e.m_faces).Where(f => f != me).Distinct().ToArray();
		}

		/// <summary>Splitting a face by curves: kernel work, not done here (null).</summary>
		public Brep Split(IEnumerable<Curve> curves, double tolerance) { return null; }

		internal Point3d ClosestFacePoint(Point3d testPoint)
		{
			Plane pl;
			if (m_loops.Count > 0 && TryGetPlane(out pl, RhinoMath.SqrtEpsilon))
			{
				var p = pl.ClosestPoint(testPoint);
				bool inside = m_loops[0].Contains(p, pl, RhinoMath.SqrtEpsilon) != PointContainment.Outside
					&& m_loops.Skip(1).All(h => h.Contains(p, pl, RhinoMath.SqrtEpsilon) != PointContainment.Inside);
				if (inside) return p;
				Point3d best = Point3d.Unset; double d = double.MaxValue;
				foreach (var c in m_loops)
				{
					double t; c.ClosestPoint(testPoint, out t);
					var q = c.PointAt(t);
					if (q.DistanceTo(testPoint) < d) { d = q.DistanceTo(testPoint); best = q; }
				}
				return best;
			}
			double u, v;
			m_surface.ClosestPoint(testPoint, out u, out v);
			return m_surface.PointAt(u, v);
		}

		/// <summary>Triangles of the face: fans of the sampled loops about the plane origin for planar faces, a grid otherwise.</summary>
		internal IEnumerable<Point3d[]> Triangles(int level)
		{
			Plane pl;
			if (m_loops.Count > 0 && m_surface.TryGetPlane(out pl, RhinoMath.SqrtEpsilon))
			{
				foreach (var loop in m_loops)
				{
					var pts = loop.SamplePoints(level);
					for (int i = 0; i + 1 < pts.Length; i++)
						yield return m_reversed ? new[] { pl.Origin, pts[i + 1], pts[i] } : new[] { pl.Origin, pts[i], pts[i + 1] };
				}
				yield break;
			}
			int n = 32 * level;
			var g = m_surface.Grid(n);
			for (int i = 0; i < n; i++)
				for (int j = 0; j < n; j++)
				{
					if (m_reversed)
					{
						yield return new[] { g[i, j], g[i + 1, j + 1], g[i + 1, j] };
						yield return new[] { g[i, j], g[i, j + 1], g[i + 1, j + 1] };
					}
					else
					{
						yield return new[] { g[i, j], g[i + 1, j], g[i + 1, j + 1] };
						yield return new[] { g[i, j], g[i + 1, j + 1], g[i, j + 1] };
					}
				}
		}

		/// <summary>Area, area moment (area times centroid), volume share (x·n/3 over the face) and its moment, extrapolated from two samplings.</summary>
		internal void Integrals(out double area, out Vector3d areaMoment, out double volume, out Vector3d volumeMoment)
		{
			Plane pl = Plane.Unset;
			bool planar = m_loops.Count > 0 && m_surface.TryGetPlane(out pl, RhinoMath.SqrtEpsilon);
			var n = planar ? pl.ZAxis * (m_reversed ? -1 : 1) : Vector3d.Unset;
			var r = new double[2, 8];
			for (int level = 1; level <= 2; level++)
			{
				double a = 0, v = 0; var am = new Vector3d(); var vm = new Vector3d();
				foreach (var t in Triangles(level))
				{
					var x = Vector3d.CrossProduct(t[1] - t[0], t[2] - t[0]) * 0.5;
					double ta = planar ? x * n : x.Length;
					a += ta;
					am += new Vector3d(t[0] + t[1] + t[2]) * (ta / 3);
					double tv = new Vector3d(t[0]) * Vector3d.CrossProduct(new Vector3d(t[1]), new Vector3d(t[2])) / 6.0;
					v += tv;
					vm += new Vector3d(t[0] + t[1] + t[2]) * (tv / 4);
				}
				r[level - 1, 0] = a; r[level - 1, 1] = am.X; r[level - 1, 2] = am.Y; r[level - 1, 3] = am.Z;
				r[level - 1, 4] = v; r[level - 1, 5] = vm.X; r[level - 1, 6] = vm.Y; r[level - 1, 7] = vm.Z;
			}
			var e = new double[8];
			for (int k = 0; k < 8; k++) e[k] = Curve.Extrapolate(r[0, k], r[1, k]);
			area = e[0]; areaMoment = new Vector3d(e[1], e[2], e[3]);
			volume = e[4]; volumeMoment = new Vector3d(e[5], e[6], e[7]);
		}

		internal double FaceArea() { double a, v; Vector3d am, vm; Integrals(out a, out am, out v, out vm); return Math.Abs(a); }
		internal double VolumeTerm() { double a, v; Vector3d am, vm; Integrals(out a, out am, out v, out vm); return v; }
	}

	/// <summary>Edges filed by the midpoint of their chord, to find an edge with the same ends and middle quickly.</summary>
	class EdgeGrid
	{
		readonly double m_tol, m_cell;
		readonly Dictionary<Tuple<long, long, long>, List<BrepEdge>> m_cells = new Dictionary<Tuple<long, long, long>, List<BrepEdge>>();

		public EdgeGrid(double tolerance) { m_tol = tolerance; m_cell = 4 * tolerance; }

		Tuple<long, long, long> Key(Curve c, int dx, int dy, int dz)
		{
			var m = 0.5 * (c.PointAtStart + c.PointAtEnd);
			return Tuple.Create((long)Math.Floor(m.X / m_cell) + dx, (long)Math.Floor(m.Y / m_cell) + dy, (long)Math.Floor(m.Z / m_cell) + dz);
		}

		public void Add(BrepEdge e)
		{
			List<BrepEdge> l;
			var k = Key(e, 0, 0, 0);
			if (!m_cells.TryGetValue(k, out l)) m_cells[k] = l = new List<BrepEdge>();
			l.Add(e);
		}

		public BrepEdge Find(Curve c)
		{
			for (int dx = -1; dx <= 1; dx++)
				for (int dy = -1; dy <= 1; dy++)
					for (int dz = -1; dz <= 1; dz++)
					{
						List<BrepEdge> l;
						if (!m_cells.TryGetValue(Key(c, dx, dy, dz), out l)) continue;
						foreach (var e in l) if (e.SameAs(c, m_tol)) return e;
					}
			return null;
		}
	}

	[Serializable]
	public partial class BrepEdge : Curve
	{
		readonly Brep m_brep;
		readonly int m_index;
		internal Curve m_curve;
		internal List<int> m_faces = new List<int>();
		/// <summary>Per entry of m_faces: whether that face's loop runs along the edge curve's direction.</summary>
		internal List<bool> m_forward = new List<bool>();

		internal BrepEdge(Brep brep, int index, Curve curve) { m_brep = brep; m_index = index; m_curve = curve; m_domain = curve.Domain; }

		public Brep Brep { get { return m_brep; } }
		public int EdgeIndex { get { return m_index; } }
		public int TrimCount { get { return m_faces.Count; } }
		public int[] AdjacentFaces() { return m_faces.Distinct().ToArray(); }
		public Curve EdgeCurve { get { return m_curve; } }
		public override Point3d PointAt(double t) { return m_curve.PointAt(t); }
		public override Vector3d TangentAt(double t) { return m_curve.TangentAt(t); }
		public override double GetLength() { return m_curve.GetLength(); }
		public override bool LengthParameter(double segmentLength, out double t) { return m_curve.LengthParameter(segmentLength, out t); }
		internal override IEnumerable<double> SampleParameters() { return m_curve.SampleParameters(); }
		public override bool IsLinear(double tolerance) { return m_curve.IsLinear(tolerance); }
		public override bool TryGetPolyline(out Polyline polyline) { return m_curve.TryGetPolyline(out polyline); }
		public override bool TryGetArc(out Arc arc, double tolerance) { return m_curve.TryGetArc(out arc, tolerance); }
		public override Curve DuplicateCurve() { return m_curve.DuplicateCurve(); }
		public override NurbsCurve ToNurbsCurve() { return m_curve.ToNurbsCurve(); }
		public override int Degree { get { return m_curve.Degree; } }
		protected override Curve TrimIncreasing(double t0, double t1) { return m_curve.Trim(t0, t1); }

		/// <summary>Same ends (either way round) and same midpoint within tolerance.</summary>
		internal bool SameAs(Curve c, double tol)
		{
			var a0 = m_curve.PointAtStart; var a1 = m_curve.PointAtEnd;
			var b0 = c.PointAtStart; var b1 = c.PointAtEnd;
			bool same = (a0.DistanceTo(b0) <= tol && a1.DistanceTo(b1) <= tol) || (a0.DistanceTo(b1) <= tol && a1.DistanceTo(b0) <= tol);
			return same && m_curve.PointAtNormalizedLength(0.5).DistanceTo(c.PointAtNormalizedLength(0.5)) <= Math.Max(tol, 1e-6);
		}
	}

	public enum EdgeAdjacency { None = 0, Naked = 1, Interior = 2, NonManifold = 3 }
}

namespace Rhino.Geometry.Collections
{
	public partial class BrepFaceList : IEnumerable<BrepFace>
	{
		readonly Brep m_brep;
		internal BrepFaceList(Brep brep) { m_brep = brep; }
		public int Count { get { return m_brep.m_faces.Count; } }
		public BrepFace this[int index] { get { return m_brep.m_faces[index]; } }
		/// <summary>Faces here are never kinked (each face is one surface); nothing to split.</summary>
		public void SplitKinkyFaces() { }
		public bool SplitKinkyFaces(double kinkTolerance) { return true; }
		public bool SplitKinkyFaces(double kinkTolerance, bool compact) { return true; }
		/// <summary>Plane surfaces are already fitted to their loops; nothing to shrink.</summary>
		public bool ShrinkFaces() { return true; }
		public void Flip(bool onlyReversedFaces) { foreach (var f in m_brep.m_faces) if (!onlyReversedFaces || f.m_reversed) f.m_reversed = !f.m_reversed; }
		public void RemoveAt(int index) { m_brep.m_faces.RemoveAt(index); m_brep.Changed(); }
		public IEnumerator<BrepFace> GetEnumerator() { return m_brep.m_faces.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public partial class BrepEdgeList : IEnumerable<BrepEdge>
	{
		readonly Brep m_brep;
		internal BrepEdgeList(Brep brep) { m_brep = brep; }
		public int Count { get { return m_brep.EdgeList.Count; } }
		public BrepEdge this[int index] { get { return m_brep.EdgeList[index]; } }
		public IEnumerator<BrepEdge> GetEnumerator() { return m_brep.EdgeList.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
