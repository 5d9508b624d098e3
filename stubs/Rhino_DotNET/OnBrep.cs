// Stand-in for the Rhino 4 .NET SDK (RMA.OpenNURBS.OnBrep): boundary topology as plain data, written
// from the callers in this tree. Faces are planar or wrapped host surfaces; loops are made of
// straight trims, one for each polyline segment.
using System;
using System.Collections.Generic;

namespace RMA.OpenNURBS
{
	public class OnBrepVertex
	{
		public int m_vertex_index;
		public On3dPoint point;
		public List<int> m_ei = new List<int>();
	}

	public class OnBrepEdge
	{
		public int m_edge_index;
		public int m_c3i;
		readonly int[] m_vi = { -1, -1 };
		public List<int> m_ti = new List<int>();
		internal OnBrep m_brep;

		public int get_m_vi(int i) { return m_vi[i]; }
		public void set_m_vi(int i, int vertexIndex) { m_vi[i] = vertexIndex; }
		public OnBrepVertex Vertex(int i) { return m_vi[i] < 0 ? null : m_brep.m_V[m_vi[i]]; }
	}

	public class OnBrepTrim
	{
		public int m_trim_index;
		public int m_ei;
		public int m_li;
		public bool m_bRev3d;
		internal OnBrep m_brep;

		/// <summary>Start (0) or end (1) vertex of the trim, following its direction.</summary>
		public OnBrepVertex Vertex(int i)
		{
			OnBrepEdge e = Edge();
			return e == null ? null : e.Vertex(m_bRev3d ? 1 - i : i);
		}

		public OnBrepEdge Edge() { return m_ei < 0 ? null : m_brep.m_E[m_ei]; }
	}

	public class IOnBrepLoop
	{
		public enum TYPE { unknown = 0, outer = 1, inner = 2, slit = 3, crvonsrf = 4 }

		public int m_loop_index;
		public int m_fi;
		public TYPE m_type;
		public OnArray<int> m_ti = new OnArray<int>();
		/// <summary>Box of the loop in the face's surface parameters.</summary>
		public OnBoundingBox m_pbox = new OnBoundingBox(new On3dPoint(), new On3dPoint());
		internal OnBrep m_brep;

		public int TrimCount() { return m_ti.Count(); }
		public OnBrepTrim Trim(int i) { return m_brep.m_T[m_ti[i]]; }
	}

	public class OnBrepLoop : IOnBrepLoop
	{
	}

	public class OnBrepFace
	{
		public int m_face_index;
		public int m_si;
		public bool m_bRev;
		public List<int> m_li = new List<int>();
		internal OnBrep m_brep;

		public int LoopCount() { return m_li.Count; }
		public OnBrepLoop Loop(int i) { return m_brep.m_L[m_li[i]]; }
		public OnBrepLoop OuterLoop()
		{
			foreach (int li in m_li)
				if (m_brep.m_L[li].m_type == IOnBrepLoop.TYPE.outer) return m_brep.m_L[li];
			return null;
		}
	}

	public class IOnBrep
	{
		public OnArray<OnBrepVertex> m_V = new OnArray<OnBrepVertex>();
		public OnArray<OnBrepEdge> m_E = new OnArray<OnBrepEdge>();
		public OnArray<OnBrepTrim> m_T = new OnArray<OnBrepTrim>();
		public OnArray<OnBrepLoop> m_L = new OnArray<OnBrepLoop>();
		public OnArray<OnBrepFace> m_F = new OnArray<OnBrepFace>();
		public OnArray<OnCurve> m_C3 = new OnArray<OnCurve>();
		public OnArray<OnSurface> m_S = new OnArray<OnSurface>();

		/// <summary>Every loop has trims, every trim an edge with two vertices, every face a loop.</summary>
		public bool IsValid()
		{
			// Only the topology is checked here, whereas openNURBS's IsValid also checks the
			// curves, surfaces, tolerances and trim geometry.
			if (m_F.Count() == 0) return false;
			foreach (OnBrepFace f in m_F)
				if (f.m_li.Count == 0) return false;
			foreach (OnBrepLoop l in m_L)
			{
				if (l.m_ti.Count() == 0) return false;
				foreach (int ti in l.m_ti)
				{
					OnBrepEdge e = m_T[ti].Edge();
					if (e == null || e.get_m_vi(0) < 0 || e.get_m_vi(1) < 0) return false;
				}
			}
			return true;
		}

		/// <summary>Closed: every edge in use is shared by exactly two trims.</summary>
		public bool IsSolid()
		{
			// Only the number of trims on each edge is counted here; openNURBS's IsSolid also
			// requires the faces to be consistently oriented.
			bool any = false;
			foreach (OnBrepEdge e in m_E)
			{
				if (e.m_ti.Count == 0) continue;
				if (e.m_ti.Count != 2) return false;
				any = true;
			}
			return any;
		}
	}

	public class OnBrep : IOnBrep
	{
		public OnBrep() { }

		public int AddSurface(OnSurface surface) { m_S.Append(surface); return m_S.Count() - 1; }

		public OnBrepFace NewFace(int si)
		{
			OnBrepFace f = new OnBrepFace();
			f.m_face_index = m_F.Count();
			f.m_si = si;
			f.m_brep = this;
			m_F.Append(f);
			return f;
		}

		/// <summary>
		/// Adds a loop to a face from closed polyline or line curves: a vertex for each corner, an
		/// edge and a trim for each segment. The parameter box comes from the face's plane.
		/// </summary>
		public bool NewPlanarFaceLoop(int faceIndex, IOnBrepLoop.TYPE loopType, OnCurve[] boundary)
		{
			if (faceIndex < 0 || faceIndex >= m_F.Count() || boundary == null) return false;
			List<On3dPoint> pts = new List<On3dPoint>();
			foreach (OnCurve c in boundary)
			{
				List<On3dPoint> cp = new List<On3dPoint>();
				// Only polyline and line curves are taken here, and any other curve makes the
				// method return false; openNURBS accepts general boundary curves.
				if (c is OnPolylineCurve) cp.AddRange(((OnPolylineCurve)c).m_pline.m_points);
				else if (c is OnLineCurve) { cp.Add(((OnLineCurve)c).PointAtStart()); cp.Add(((OnLineCurve)c).PointAtEnd()); }
				else return false;
				if (pts.Count > 0 && cp.Count > 0) cp.RemoveAt(0);
				pts.AddRange(cp);
			}
			if (pts.Count > 1 && pts[0].DistanceTo(pts[pts.Count - 1]) < 1e-12) pts.RemoveAt(pts.Count - 1);
			if (pts.Count < 3) return false;

			OnBrepFace f = m_F[faceIndex];
			OnBrepLoop l = new OnBrepLoop();
			l.m_loop_index = m_L.Count();
			l.m_fi = faceIndex;
			l.m_type = loopType;
			l.m_brep = this;
			int v0 = m_V.Count();
			for (int i = 0; i < pts.Count; i++)
			{
				OnBrepVertex v = new OnBrepVertex();
				v.m_vertex_index = m_V.Count();
				v.point = new On3dPoint(pts[i]);
				m_V.Append(v);
			}
			for (int i = 0; i < pts.Count; i++)
			{
				int a = v0 + i, b = v0 + (i + 1) % pts.Count;
				OnBrepEdge e = new OnBrepEdge();
				e.m_brep = this;
				e.m_edge_index = m_E.Count();
				m_C3.Append(new OnLineCurve(pts[i], pts[(i + 1) % pts.Count]));
				e.m_c3i = m_C3.Count() - 1;
				e.set_m_vi(0, a);
				e.set_m_vi(1, b);
				m_E.Append(e);
				m_V[a].m_ei.Add(e.m_edge_index);
				m_V[b].m_ei.Add(e.m_edge_index);
				OnBrepTrim t = new OnBrepTrim();
				t.m_brep = this;
				t.m_trim_index = m_T.Count();
				t.m_ei = e.m_edge_index;
				t.m_li = l.m_loop_index;
				e.m_ti.Add(t.m_trim_index);
				m_T.Append(t);
				l.m_ti.Append(t.m_trim_index);
			}
			OnPlaneSurface ps = f.m_si >= 0 && f.m_si < m_S.Count() ? m_S[f.m_si] as OnPlaneSurface : null;
			if (ps != null)
			{
				double u0 = double.MaxValue, v0p = double.MaxValue, u1 = double.MinValue, v1p = double.MinValue;
				foreach (On3dPoint p in pts)
				{
					On3dVector d = On3dVector.Sub(p, ps.m_plane.origin);
					double u = On3dVector.Dot(d, ps.m_plane.xaxis), v = On3dVector.Dot(d, ps.m_plane.yaxis);
					u0 = Math.Min(u0, u); u1 = Math.Max(u1, u); v0p = Math.Min(v0p, v); v1p = Math.Max(v1p, v);
				}
				l.m_pbox = new OnBoundingBox(new On3dPoint(u0, v0p, 0), new On3dPoint(u1, v1p, 0));
			}
			m_L.Append(l);
			f.m_li.Add(l.m_loop_index);
			return true;
		}

		/// <summary>Edges and trims of vertex1 move to vertex0; vertex1 is left unused.</summary>
		public bool CombineCoincidentVertices(ref OnBrepVertex vertex0, ref OnBrepVertex vertex1)
		{
			if (vertex0 == null || vertex1 == null || vertex0.m_vertex_index == vertex1.m_vertex_index) return false;
			foreach (int ei in vertex1.m_ei)
			{
				OnBrepEdge e = m_E[ei];
				for (int k = 0; k < 2; k++)
					if (e.get_m_vi(k) == vertex1.m_vertex_index) e.set_m_vi(k, vertex0.m_vertex_index);
				if (!vertex0.m_ei.Contains(ei)) vertex0.m_ei.Add(ei);
			}
			vertex1.m_ei.Clear();
			return true;
		}

		/// <summary>Trims of edge1 move to edge0; edge1 is left unused.</summary>
		public bool CombineCoincidentEdges(ref OnBrepEdge edge0, ref OnBrepEdge edge1)
		{
			if (edge0 == null || edge1 == null || edge0.m_edge_index == edge1.m_edge_index) return false;
			foreach (int ti in edge1.m_ti)
			{
				OnBrepTrim t = m_T[ti];
				t.m_ei = edge0.m_edge_index;
				edge0.m_ti.Add(ti);
			}
			edge1.m_ti.Clear();
			for (int k = 0; k < 2; k++)
			{
				int vi = edge1.get_m_vi(k);
				if (vi >= 0) m_V[vi].m_ei.Remove(edge1.m_edge_index);
				edge1.set_m_vi(k, -1);
			}
			return true;
		}

		/// <summary>Trims are straight segments here; nothing to flag.</summary>
		public bool SetTrimIsoFlags(ref OnBrepFace face) { return face != null; }

		/// <summary>
		/// Returns true without computing anything, unlike openNURBS, which sets the tolerances,
		/// bounding boxes and flags of the edges, trims, loops and faces.
		/// </summary>
		public bool SetTolerancesBoxesAndFlags() { return true; }

		/// <summary>Drops vertices, edges and curves no longer used and renumbers the rest.</summary>
		public bool Compact()
		{
			// Only vertices, edges and 3D curves are compacted here, while openNURBS's Compact
			// removes unused parts of every kind. Trims, loops, faces and surfaces keep their
			// slots, and a trim whose edge was dropped gets edge index -1.
			Dictionary<int, int> vmap = new Dictionary<int, int>(), emap = new Dictionary<int, int>();
			OnArray<OnBrepVertex> nv = new OnArray<OnBrepVertex>();
			foreach (OnBrepVertex v in m_V)
				if (v.m_ei.Count > 0) { vmap[v.m_vertex_index] = nv.Count(); v.m_vertex_index = nv.Count(); nv.Append(v); }
			OnArray<OnBrepEdge> ne = new OnArray<OnBrepEdge>();
			OnArray<OnCurve> nc = new OnArray<OnCurve>();
			foreach (OnBrepEdge e in m_E)
			{
				if (e.m_ti.Count == 0) continue;
				emap[e.m_edge_index] = ne.Count();
				e.m_edge_index = ne.Count();
				nc.Append(m_C3[e.m_c3i]);
				e.m_c3i = nc.Count() - 1;
				for (int k = 0; k < 2; k++) e.set_m_vi(k, vmap[e.get_m_vi(k)]);
				ne.Append(e);
			}
			foreach (OnBrepVertex v in nv)
				for (int i = 0; i < v.m_ei.Count; i++) v.m_ei[i] = emap[v.m_ei[i]];
			foreach (OnBrepTrim t in m_T) t.m_ei = emap.ContainsKey(t.m_ei) ? emap[t.m_ei] : -1;
			m_V = nv;
			m_E = ne;
			m_C3 = nc;
			return true;
		}
	}
}
