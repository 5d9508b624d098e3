// Stand-in for the host API (Rhino.Geometry.Mesh and its lists), written from the callers in this tree.
// Meshing breps is kernel work no served package does: Mesh.CreateFromBrep meshes planar faces and the sides
// of extrusions only, and gives an empty mesh for any other face.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rhino.Geometry.Collections;

namespace Rhino
{
	/// <summary>A pair of indices.</summary>
	[Serializable]
	public partial struct IndexPair
	{
		public int I, J;
		public IndexPair(int i, int j) { I = i; J = j; }
	}
}

namespace Rhino.Geometry
{
	[Serializable]
	public partial struct MeshFace
	{
		public int A, B, C, D;
		public MeshFace(int a, int b, int c) { A = a; B = b; C = c; D = c; }
		public MeshFace(int a, int b, int c, int d) { A = a; B = b; C = c; D = d; }
		public bool IsTriangle { get { return C == D; } }
		public bool IsQuad { get { return C != D; } }
		public bool IsValid() { return A >= 0 && B >= 0 && C >= 0 && D >= 0 && A != B && B != C && A != C && (IsTriangle || (D != A && D != B)); }
		public bool IsValid(int vertexCount) { return IsValid() && A < vertexCount && B < vertexCount && C < vertexCount && D < vertexCount; }
		public static MeshFace Unset { get { return new MeshFace(-1, -1, -1); } }
		public MeshFace Flip() { return IsQuad ? new MeshFace(A, D, C, B) : new MeshFace(A, C, B); }
		internal int[] Corners { get { return IsQuad ? new[] { A, B, C, D } : new[] { A, B, C }; } }
	}

	[Serializable]
	public partial class Mesh : GeometryBase
	{
		internal List<Point3f> m_v = new List<Point3f>();
		internal List<MeshFace> m_f = new List<MeshFace>();
		internal List<Vector3f> m_n = new List<Vector3f>();
		internal List<Vector3f> m_fn = new List<Vector3f>();
		internal List<Color> m_colors = new List<Color>();

		public Mesh() { }

		public override Rhino.DocObjects.ObjectType ObjectType { get { return Rhino.DocObjects.ObjectType.Mesh; } }
		public MeshVertexList Vertices { get { return new MeshVertexList(this); } }
		public MeshFaceList Faces { get { return new MeshFaceList(this); } }
		public MeshVertexNormalList Normals { get { return new MeshVertexNormalList(this); } }
		public MeshFaceNormalList FaceNormals { get { return new MeshFaceNormalList(this); } }
		public MeshVertexColorList VertexColors { get { return new MeshVertexColorList(this); } }
		public MeshTopologyEdgeList TopologyEdges { get { return new MeshTopologyEdgeList(this); } }
		public MeshTopologyVertexList TopologyVertices { get { return new MeshTopologyVertexList(this); } }
		public override bool IsValid { get { return m_v.Count > 0 && m_f.Count > 0 && m_f.All(f => f.IsValid(m_v.Count)); } }

		/// <summary>Closed when every topological edge has two faces.</summary>
		public bool IsClosed { get { var t = TopologyEdges; return t.Count > 0 && Enumerable.Range(0, t.Count).All(i => t.GetConnectedFaces(i).Length == 2); } }

		public Mesh DuplicateMesh() { return (Mesh)Duplicate(); }
		public override GeometryBase Duplicate()
		{
			var m = (Mesh)base.Duplicate();
			m.m_v = new List<Point3f>(m_v); m.m_f = new List<MeshFace>(m_f); m.m_n = new List<Vector3f>(m_n);
			m.m_fn = new List<Vector3f>(m_fn); m.m_colors = new List<Color>(m_colors);
			return m;
		}

		public override bool Transform(Transform xform)
		{
			for (int i = 0; i < m_v.Count; i++) { var p = new Point3d(m_v[i]); p.Transform(xform); m_v[i] = (Point3f)p; }
			for (int i = 0; i < m_n.Count; i++) { var n = new Vector3d(m_n[i]); n.Transform(xform); n.Unitize(); m_n[i] = (Vector3f)n; }
			m_fn.Clear();
			return true;
		}

		public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(m_v.Select(p => new Point3d(p))); }

		public void Append(Mesh other)
		{
			if (other == null) return;
			int o = m_v.Count;
			m_v.AddRange(other.m_v);
			m_f.AddRange(other.m_f.Select(f => new MeshFace(f.A + o, f.B + o, f.C + o, f.D + o)));
			if (m_n.Count == o && other.m_n.Count == other.m_v.Count) m_n.AddRange(other.m_n); else m_n.Clear();
			if (m_colors.Count == o && other.m_colors.Count == other.m_v.Count) m_colors.AddRange(other.m_colors); else m_colors.Clear();
			m_fn.Clear();
		}
		public void Append(IEnumerable<Mesh> meshes) { foreach (var m in meshes) Append(m); }

		/// <summary>Gives each face its own vertices where the faces meet at more than the angle.</summary>
		public void Unweld(double angleToleranceRadians, bool modifyNormals)
		{
			// The angle tolerance is ignored in this stub, so every face gets its own copies of
			// its corners. RhinoCommon splits vertices only along edges whose faces meet at more
			// than the angle. Vertex colours are also dropped here.
			var v = new List<Point3f>();
			var f = new List<MeshFace>();
			foreach (var face in m_f)
			{
				int o = v.Count;
				foreach (var c in face.Corners) v.Add(m_v[c]);
				f.Add(face.IsQuad ? new MeshFace(o, o + 1, o + 2, o + 3) : new MeshFace(o, o + 1, o + 2));
			}
			m_v = v; m_f = f; m_n.Clear(); m_fn.Clear(); m_colors.Clear();
			if (modifyNormals) Normals.ComputeNormals();
		}

		/// <summary>Drops invalid faces and unused vertices.</summary>
		public bool Compact()
		{
			m_f = m_f.Where(x => x.IsValid(m_v.Count)).ToList();
			var used = new int[m_v.Count];
			for (int i = 0; i < used.Length; i++) used[i] = -1;
			var nv = new List<Point3f>();
			foreach (var f in m_f) foreach (var c in f.Corners) if (used[c] < 0) { used[c] = nv.Count; nv.Add(m_v[c]); }
			bool keepN = m_n.Count == m_v.Count, keepC = m_colors.Count == m_v.Count;
			var nn = new List<Vector3f>(); var nc = new List<Color>();
			for (int i = 0; i < m_v.Count; i++) if (used[i] >= 0) { if (keepN) nn.Add(m_n[i]); if (keepC) nc.Add(m_colors[i]); }
			m_f = m_f.Select(f => new MeshFace(used[f.A], used[f.B], used[f.C], used[f.D])).ToList();
			m_v = nv; m_n = nn; m_colors = nc; m_fn.Clear();
			return true;
		}

		internal IEnumerable<Point3d[]> Triangles()
		{
			foreach (var f in m_f)
			{
				Point3d a = m_v[f.A], b = m_v[f.B], c = m_v[f.C];
				yield return new[] { a, b, c };
				if (f.IsQuad) yield return new[] { a, c, (Point3d)m_v[f.D] };
			}
		}

		public Point3d ClosestPoint(Point3d testPoint)
		{
			Point3d p;
			ClosestPoint(testPoint, out p, 0.0);
			return p;
		}

		/// <summary>Index of the face holding the closest point, -1 when none is within maximumDistance (0: any).</summary>
		public int ClosestPoint(Point3d testPoint, out Point3d pointOnMesh, double maximumDistance)
		{
			pointOnMesh = Point3d.Unset;
			int best = -1; double d = double.MaxValue;
			for (int i = 0; i < m_f.Count; i++)
			{
				var f = m_f[i];
				var tris = f.IsQuad ? new[] { new[] { f.A, f.B, f.C }, new[] { f.A, f.C, f.D } } : new[] { new[] { f.A, f.B, f.C } };
				foreach (var t in tris)
				{
					var q = ClosestOnTriangle(testPoint, m_v[t[0]], m_v[t[1]], m_v[t[2]]);
					double x = q.DistanceTo(testPoint);
					if (x < d) { d = x; best = i; pointOnMesh = q; }
				}
			}
			if (best >= 0 && maximumDistance > 0 && d > maximumDistance) { pointOnMesh = Point3d.Unset; return -1; }
			return best;
		}

		static Point3d ClosestOnTriangle(Point3d p, Point3d a, Point3d b, Point3d c)
		{
			var n = Vector3d.CrossProduct(b - a, c - a);
			if (n.Unitize())
			{
				var q = p - ((p - a) * n) * n;
				bool inside = Vector3d.CrossProduct(b - a, q - a) * n >= 0 && Vector3d.CrossProduct(c - b, q - b) * n >= 0 && Vector3d.CrossProduct(a - c, q - c) * n >= 0;
				if (inside) return q;
			}
			var best = new Line(a, b).ClosestPoint(p, true);
			foreach (var e in new[] { new Line(b, c), new Line(c, a) })
			{
				var x = e.ClosestPoint(p, true);
				if (x.DistanceTo(p) < best.DistanceTo(p)) best = x;
			}
			return best;
		}

		/// <summary>Volume enclosed by a closed mesh (signed by its face orientation).</summary>
		internal double SignedVolume()
		{
			double v = 0;
			foreach (var t in Triangles()) v += new Vector3d(t[0]) * Vector3d.CrossProduct(new Vector3d(t[1]), new Vector3d(t[2])) / 6.0;
			return v;
		}

		public double Volume() { return Math.Abs(SignedVolume()); }

		/// <summary>One mesh per face: planar faces are triangulated and extrusion sides cut in quads; other faces (kernel work) give empty meshes.</summary>
		public static Mesh[] CreateFromBrep(Brep brep) { return CreateFromBrep(brep, MeshingParameters.Default); }
		/// <summary>
		/// The meshing parameters are ignored in this stub, so Default, Minimal and every custom
		/// setting give the same meshes. RhinoCommon uses them to control density, tolerance and
		/// grid refinement.
		/// </summary>
		public static Mesh[] CreateFromBrep(Brep brep, MeshingParameters meshingParameters) { return brep == null ? null : brep.m_faces.Select(f => f.m_surface is NurbsSurface && ((NurbsSurface)f.m_surface).m_profile != null ? ExtrusionFaceMesh(f) : PlanarFaceMesh(f)).ToArray(); }

		/// <summary>Quads between the profile's sample points (those of caps made from it) and the same points moved along the path.</summary>
		static Mesh ExtrusionFaceMesh(BrepFace face)
		{
			var mesh = new Mesh();
			var s = (NurbsSurface)face.m_surface;
			var pts = new List<Point3d>();
			foreach (var p in s.m_profile.SamplePoints())
				if (pts.Count == 0 || pts[pts.Count - 1].DistanceTo(p) > RhinoMath.ZeroTolerance) pts.Add(p);
			foreach (var p in pts) { mesh.Vertices.Add(p); mesh.Vertices.Add(p + s.Path); }
			for (int i = 2; i < mesh.Vertices.Count; i += 2)
				if (face.m_reversed) mesh.Faces.AddFace(i - 2, i - 1, i + 1, i); else mesh.Faces.AddFace(i - 2, i, i + 1, i - 1);
			mesh.Normals.ComputeNormals();
			return mesh;
		}

		/// <summary>Ear clipping of a planar face's loops in the face's plane, each hole joined to the outer loop at their nearest corners, the triangles turned with the face's normal.</summary>
		static Mesh PlanarFaceMesh(BrepFace face)
		{
			var mesh = new Mesh();
			Plane pl;
			if (face.m_loops.Count == 0 || !face.m_surface.TryGetPlane(out pl, RhinoMath.SqrtEpsilon)) return mesh;
			var pts = new List<Point3d>();
			var loops = new List<List<int>>();
			foreach (var loop in face.m_loops)
			{
				var l = new List<int>();
				foreach (var p in loop.SamplePoints())
					if (l.Count == 0 || pts[pts.Count - 1].DistanceTo(p) > RhinoMath.ZeroTolerance) { l.Add(pts.Count); pts.Add(p); }
				if (l.Count > 1 && pts[l[0]].DistanceTo(pts[pts.Count - 1]) <= RhinoMath.ZeroTolerance) { l.RemoveAt(l.Count - 1); pts.RemoveAt(pts.Count - 1); }
				loops.Add(l);
			}
			var uv = pts.Select(p => { double u, v; pl.ClosestParameter(p, out u, out v); return new Point3d(u, v, 0); }).ToList();
			Func<int, int, int, double> cross = (a, b, c) => (uv[b].X - uv[a].X) * (uv[c].Y - uv[a].Y) - (uv[b].Y - uv[a].Y) * (uv[c].X - uv[a].X);
			Func<List<int>, double> area = l => Enumerable.Range(0, l.Count).Sum(i => cross(l[0], l[i], l[(i + 1) % l.Count]));
			var idx = loops[0];
			if (area(idx) < 0) idx.Reverse();
			double tol = Math.Abs(area(idx)) * 1e-12;
			foreach (var hole in loops.Skip(1))
			{
				if (area(hole) > 0) hole.Reverse();
				int bi = 0, bj = 0;
				for (int i = 0; i < idx.Count; i++)
					for (int j = 0; j < hole.Count; j++)
						if (uv[idx[i]].DistanceTo(uv[hole[j]]) < uv[idx[bi]].DistanceTo(uv[hole[bj]])) { bi = i; bj = j; }
				idx.InsertRange(bi + 1, hole.Skip(bj).Concat(hole.Take(bj + 1)).Concat(new[] { idx[bi] }).ToList());
			}
			// collinear corners are dropped, then ears (convex corners with no other corner inside) cut off
			for (int i = 0; i < idx.Count && idx.Count > 3; i++)
				if (Math.Abs(cross(idx[(i + idx.Count - 1) % idx.Count], idx[i], idx[(i + 1) % idx.Count])) <= tol) idx.RemoveAt(i--);
			foreach (var p in pts) mesh.Vertices.Add(p);
			while (idx.Count >= 3)
			{
				int ear = -1;
				for (int i = 0; i < idx.Count && ear < 0; i++)
				{
					int a = idx[(i + idx.Count - 1) % idx.Count], b = idx[i], c = idx[(i + 1) % idx.Count];
					if (cross(a, b, c) <= tol) continue;
					if (idx.Any(k => k != a && k != b && k != c && cross(a, b, k) > 0 && cross(b, c, k) > 0 && cross(c, a, k) > 0)) continue;
					ear = i;
				}
				if (ear < 0) break;
				int ea = idx[(ear + idx.Count - 1) % idx.Count], eb = idx[ear], ec = idx[(ear + 1) % idx.Count];
				if (face.m_reversed) mesh.Faces.AddFace(ea, ec, eb); else mesh.Faces.AddFace(ea, eb, ec);
				idx.RemoveAt(ear);
			}
			mesh.Normals.ComputeNormals();
			return mesh;
		}
	}
}

namespace Rhino.Geometry.Collections
{
	public partial class MeshVertexList : IEnumerable<Point3f>
	{
		readonly Mesh m;
		internal MeshVertexList(Mesh mesh) { m = mesh; }
		public int Count { get { return m.m_v.Count; } set { while (m.m_v.Count > value) m.m_v.RemoveAt(m.m_v.Count - 1); while (m.m_v.Count < value) m.m_v.Add(new Point3f()); } }
		public Point3f this[int index] { get { return m.m_v[index]; } set { m.m_v[index] = value; } }
		public int Add(float x, float y, float z) { m.m_v.Add(new Point3f(x, y, z)); return m.m_v.Count - 1; }
		public int Add(double x, double y, double z) { return Add((float)x, (float)y, (float)z); }
		public int Add(Point3d vertex) { return Add(vertex.X, vertex.Y, vertex.Z); }
		public int Add(Point3f vertex) { return Add(vertex.X, vertex.Y, vertex.Z); }
		public void AddVertices(IEnumerable<Point3d> vertices) { foreach (var p in vertices) Add(p); }
		public void AddVertices(IEnumerable<Point3f> vertices) { foreach (var p in vertices) Add(p); }
		public bool SetVertex(int index, double x, double y, double z) { if (index < 0 || index >= Count) return false; m.m_v[index] = new Point3f((float)x, (float)y, (float)z); return true; }
		public bool SetVertex(int index, float x, float y, float z) { return SetVertex(index, (double)x, y, z); }
		public bool SetVertex(int index, Point3d vertex) { return SetVertex(index, vertex.X, vertex.Y, vertex.Z); }
		public bool SetVertex(int index, Point3f vertex) { return SetVertex(index, vertex.X, vertex.Y, vertex.Z); }
		public void Clear() { m.m_v.Clear(); }
		public IEnumerator<Point3f> GetEnumerator() { return m.m_v.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public partial class MeshFaceList : IEnumerable<MeshFace>
	{
		readonly Mesh m;
		internal MeshFaceList(Mesh mesh) { m = mesh; }
		public int Count { get { return m.m_f.Count; } }
		public MeshFace this[int index] { get { return m.m_f[index]; } set { m.m_f[index] = value; } }
		public int AddFace(MeshFace face) { m.m_f.Add(face); m.m_fn.Clear(); return m.m_f.Count - 1; }
		public int AddFace(int vertex1, int vertex2, int vertex3) { return AddFace(new MeshFace(vertex1, vertex2, vertex3)); }
		public int AddFace(int vertex1, int vertex2, int vertex3, int vertex4) { return AddFace(new MeshFace(vertex1, vertex2, vertex3, vertex4)); }
		public bool SetFace(int index, MeshFace face) { if (index < 0 || index >= Count) return false; m.m_f[index] = face; m.m_fn.Clear(); return true; }
		public bool SetFace(int index, int vertex1, int vertex2, int vertex3) { return SetFace(index, new MeshFace(vertex1, vertex2, vertex3)); }
		public bool SetFace(int index, int vertex1, int vertex2, int vertex3, int vertex4) { return SetFace(index, new MeshFace(vertex1, vertex2, vertex3, vertex4)); }
		public MeshFace GetFace(int index) { return m.m_f[index]; }
		public void RemoveAt(int index) { m.m_f.RemoveAt(index); m.m_fn.Clear(); }
		public void Clear() { m.m_f.Clear(); m.m_fn.Clear(); }
		public IEnumerator<MeshFace> GetEnumerator() { return m.m_f.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public partial class MeshVertexNormalList : IEnumerable<Vector3f>
	{
		readonly Mesh m;
		internal MeshVertexNormalList(Mesh mesh) { m = mesh; }
		public int Count { get { return m.m_n.Count; } }
		public Vector3f this[int index] { get { return m.m_n[index]; } set { m.m_n[index] = value; } }
		/// <summary>Each vertex normal is the sum of the area normals of the faces around it.</summary>
		public bool ComputeNormals()
		{
			var n = new Vector3d[m.m_v.Count];
			foreach (var f in m.m_f)
			{
				var fn = FaceNormal(m, f);
				foreach (var c in f.Corners) n[c] += fn;
			}
			m.m_n = n.Select(v => { v.Unitize(); return (Vector3f)v; }).ToList();
			return true;
		}
		internal static Vector3d FaceNormal(Mesh m, MeshFace f)
		{
			Point3d a = m.m_v[f.A], b = m.m_v[f.B], c = m.m_v[f.C], d = m.m_v[f.D];
			return f.IsQuad ? Vector3d.CrossProduct(c - a, d - b) * 0.5 : Vector3d.CrossProduct(b - a, c - a) * 0.5;
		}
		public IEnumerator<Vector3f> GetEnumerator() { return m.m_n.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public partial class MeshFaceNormalList : IEnumerable<Vector3f>
	{
		readonly Mesh m;
		internal MeshFaceNormalList(Mesh mesh) { m = mesh; }
		public int Count { get { return m.m_fn.Count; } }
		public Vector3f this[int index] { get { return m.m_fn[index]; } }
		public bool ComputeFaceNormals()
		{
			m.m_fn = m.m_f.Select(f => { var n = MeshVertexNormalList.FaceNormal(m, f); n.Unitize(); return (Vector3f)n; }).ToList();
			return true;
		}
		public IEnumerator<Vector3f> GetEnumerator() { return m.m_fn.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public partial class MeshVertexColorList : IEnumerable<Color>
	{
		readonly Mesh m;
		internal MeshVertexColorList(Mesh mesh) { m = mesh; }
		public int Count { get { return m.m_colors.Count; } }
		public Color this[int index] { get { return m.m_colors[index]; } set { m.m_colors[index] = value; } }
		public int Add(Color color) { m.m_colors.Add(color); return m.m_colors.Count - 1; }
		public int Add(int red, int green, int blue) { return Add(Color.FromArgb(red, green, blue)); }
		/// <summary>Sets the colour of a vertex (the list grows to the vertex count first).</summary>
		public bool SetColor(int index, Color color)
		{
			if (index < 0 || index >= m.m_v.Count) return false;
			while (m.m_colors.Count < m.m_v.Count) m.m_colors.Add(Color.Empty);
			m.m_colors[index] = color;
			return true;
		}
		public bool SetColor(int index, int red, int green, int blue) { return SetColor(index, Color.FromArgb(red, green, blue)); }
		public void Clear() { m.m_colors.Clear(); }
		public IEnumerator<Color> GetEnumerator() { return m.m_colors.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>Topology: vertices at the same location are one topological vertex.</summary>
	public partial class MeshTopologyVertexList
	{
		readonly Mesh m;
		internal int[] m_map;
		internal List<Point3f> m_tv = new List<Point3f>();
		internal MeshTopologyVertexList(Mesh mesh)
		{
			m = mesh;
			m_map = new int[mesh.m_v.Count];
			var index = new Dictionary<Point3f, int>();
			for (int i = 0; i < mesh.m_v.Count; i++)
			{
				int t;
				if (!index.TryGetValue(mesh.m_v[i], out t)) { t = m_tv.Count; index[mesh.m_v[i]] = t; m_tv.Add(mesh.m_v[i]); }
				m_map[i] = t;
			}
		}
		public int Count { get { return m_tv.Count; } }
		public Point3f this[int topologyVertexIndex] { get { return m_tv[topologyVertexIndex]; } }
		public int[] ConnectedTopologyVertices(int topologyVertexIndex)
		{
			var e = new MeshTopologyEdgeList(m);
			var r = new List<int>();
			for (int i = 0; i < e.Count; i++)
			{
				var p = e.GetTopologyVertices(i);
				if (p.I == topologyVertexIndex) r.Add(p.J); else if (p.J == topologyVertexIndex) r.Add(p.I);
			}
			return r.ToArray();
		}
	}

	public partial class MeshTopologyEdgeList
	{
		readonly Mesh m;
		readonly MeshTopologyVertexList m_tv;
		readonly List<IndexPair> m_edges = new List<IndexPair>();
		readonly List<List<int>> m_faces = new List<List<int>>();

		internal MeshTopologyEdgeList(Mesh mesh)
		{
			m = mesh;
			m_tv = new MeshTopologyVertexList(mesh);
			var index = new Dictionary<long, int>();
			for (int fi = 0; fi < mesh.m_f.Count; fi++)
			{
				var c = mesh.m_f[fi].Corners;
				for (int k = 0; k < c.Length; k++)
				{
					int a = m_tv.m_map[c[k]], b = m_tv.m_map[c[(k + 1) % c.Length]];
					if (a == b) continue;
					long key = (long)Math.Min(a, b) << 32 | (uint)Math.Max(a, b);
					int e;
					if (!index.TryGetValue(key, out e)) { e = m_edges.Count; index[key] = e; m_edges.Add(new IndexPair(Math.Min(a, b), Math.Max(a, b))); m_faces.Add(new List<int>()); }
					m_faces[e].Add(fi);
				}
			}
		}

		public int Count { get { return m_edges.Count; } }
		public IndexPair GetTopologyVertices(int topologyEdgeIndex) { return m_edges[topologyEdgeIndex]; }
		public int[] GetConnectedFaces(int topologyEdgeIndex) { return m_faces[topologyEdgeIndex].ToArray(); }
		public Line EdgeLine(int topologyEdgeIndex) { var p = m_edges[topologyEdgeIndex]; return new Line(m_tv[p.I], m_tv[p.J]); }
		public int GetEdgeIndex(int topologyVertex1, int topologyVertex2)
		{
			int a = Math.Min(topologyVertex1, topologyVertex2), b = Math.Max(topologyVertex1, topologyVertex2);
			return m_edges.FindIndex(e => e.I == a && e.J == b);
		}
	}
}

namespace Rhino.Geometry
{
	public partial class MeshingParameters
	{
		public MeshingParameters() { }
		/// <summary>
		/// The density argument is ignored in this stub, so this is the same as the empty
		/// constructor. RhinoCommon derives the grid and edge-length settings from the density.
		/// </summary>
		public MeshingParameters(double density) { }
		public static MeshingParameters Default { get { return new MeshingParameters(); } }
		public static MeshingParameters Minimal { get { return new MeshingParameters { JaggedSeams = true, SimplePlanes = true, GridMaxCount = 0, GridMinCount = 16, RefineGrid = false }; } }
		public bool ComputeCurvature { get; set; }
		public double GridAmplification { get; set; } = 1.0;
		public double GridAngle { get; set; } = RhinoMath.ToRadians(20);
		public double GridAspectRatio { get; set; } = 6.0;
		public int GridMaxCount { get; set; }
		public int GridMinCount { get; set; }
		public bool JaggedSeams { get; set; }
		public double MaximumEdgeLength { get; set; }
		public double MinimumEdgeLength { get; set; } = 0.0001;
		public double MinimumTolerance { get; set; }
		public bool RefineGrid { get; set; } = true;
		public bool SimplePlanes { get; set; }
		public double Tolerance { get; set; }
	}
}
