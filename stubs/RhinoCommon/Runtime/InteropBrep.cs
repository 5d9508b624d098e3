// Stand-in for the host API (Rhino.Runtime.Interop, Breps): a Brep's faces and loops to the old SDK's
// vertices, edges, trims and loops and back, written from the callers in this tree.
using System;
using System.Collections.Generic;
using RMA.OpenNURBS;
using Rhino.Geometry;

namespace Rhino.Runtime
{
	public static partial class Interop
	{
		/// <summary>
		/// Loops are cut into edges at polyline corners and polycurve joints; edges with the same
		/// ends and midpoint, and vertices at the same place, are shared between faces.
		/// </summary>
		public static object ToOnBrep(Brep brep)
		{
			if (brep == null) return null;
			double tol = Math.Max(brep.m_tolerance, 1e-9);
			OnBrep ob = new OnBrep();
			foreach (BrepFace face in brep.m_faces)
			{
				OnSurface srf;
				PlaneSurface ps = face.m_surface as PlaneSurface;
				if (ps != null)
				{
					OnPlaneSurface ops = new OnPlaneSurface();
					Plane pl = ps.Plane;
					ops.m_plane = new OnPlane(On(pl.Origin), new On3dVector(pl.ZAxis.X, pl.ZAxis.Y, pl.ZAxis.Z));
					ops.m_plane.xaxis = new On3dVector(pl.XAxis.X, pl.XAxis.Y, pl.XAxis.Z);
					ops.m_plane.yaxis = new On3dVector(pl.YAxis.X, pl.YAxis.Y, pl.YAxis.Z);
					for (int d = 0; d < 2; d++)
					{
						Interval iv = ps.Domain(d);
						ops.SetDomain(d, iv.T0, iv.T1);
						ops.SetExtents(d, ops.Domain(d));
					}
					srf = ops;
				}
				else srf = new OnWrappedSurface(face.m_surface.Duplicate());
				OnBrepFace of = ob.NewFace(ob.AddSurface(srf));
				of.m_bRev = face.m_reversed;
				for (int li = 0; li < face.m_loops.Count; li++)
					AddLoop(ob, of, face.m_loops[li], li == 0 ? IOnBrepLoop.TYPE.outer : IOnBrepLoop.TYPE.inner, tol);
			}
			return ob;
		}

		static void AddLoop(OnBrep ob, OnBrepFace face, Curve loop, IOnBrepLoop.TYPE type, double tol)
		{
			OnBrepLoop l = new OnBrepLoop();
			l.m_brep = ob;
			l.m_loop_index = ob.m_L.Count();
			l.m_fi = face.m_face_index;
			l.m_type = type;
			BoundingBox pbox = BoundingBox.Empty;
			OnPlaneSurface ps = ob.m_S[face.m_si] as OnPlaneSurface;
			foreach (Curve seg in Segments(loop))
			{
				Point3d a = seg.PointAtStart, b = seg.PointAtEnd;
				int va = FindVertex(ob, a, tol), vb = FindVertex(ob, b, tol);
				Point3d mid = seg.PointAtNormalizedLength(0.5);
				int ei = -1;
				bool rev = false;
				foreach (OnBrepVertex v in new OnBrepVertex[] { ob.m_V[va] })
					foreach (int e in v.m_ei)
					{
						OnBrepEdge edge = ob.m_E[e];
						bool same = edge.get_m_vi(0) == va && edge.get_m_vi(1) == vb, back = edge.get_m_vi(0) == vb && edge.get_m_vi(1) == va;
						if ((same || back) && FromOnCurve(ob.m_C3[edge.m_c3i]).PointAtNormalizedLength(0.5).DistanceTo(mid) <= Math.Max(tol, 1e-6)) { ei = e; rev = back; break; }
					}
				if (ei < 0)
				{
					OnBrepEdge edge = new OnBrepEdge();
					edge.m_brep = ob;
					edge.m_edge_index = ei = ob.m_E.Count();
					ob.m_C3.Append(seg is LineCurve ? (OnCurve)new OnLineCurve(On(a), On(b)) : new OnWrappedCurve(seg.DuplicateCurve()));
					edge.m_c3i = ob.m_C3.Count() - 1;
					edge.set_m_vi(0, va);
					edge.set_m_vi(1, vb);
					ob.m_E.Append(edge);
					ob.m_V[va].m_ei.Add(ei);
					if (vb != va) ob.m_V[vb].m_ei.Add(ei);
				}
				// Trims here get only their edge, loop and direction, with no parameter-space
				// curve. In an OpenNURBS brep, each trim refers to a 2d curve in m_C2.
				OnBrepTrim t = new OnBrepTrim();
				t.m_brep = ob;
				t.m_trim_index = ob.m_T.Count();
				t.m_ei = ei;
				t.m_li = l.m_loop_index;
				t.m_bRev3d = rev;
				ob.m_E[ei].m_ti.Add(t.m_trim_index);
				ob.m_T.Append(t);
				l.m_ti.Append(t.m_trim_index);
				if (ps != null)
				{
					Plane pl = Pl(ps.m_plane);
					double u, v;
					pl.ClosestParameter(a, out u, out v);
					pbox.Union(new Point3d(u, v, 0));
				}
			}
			// This stub fills the loop's parameter box only for a plane surface. OpenNURBS keeps a
			// box for every loop, bounding its trims' 2d curves.
			if (pbox.IsValid) l.m_pbox = new OnBoundingBox(On(pbox.Min), On(pbox.Max));
			ob.m_L.Append(l);
			face.m_li.Add(l.m_loop_index);
		}

		static IEnumerable<Curve> Segments(Curve c)
		{
			PolyCurve pc = c as PolyCurve;
			if (pc != null)
			{
				for (int i = 0; i < pc.SegmentCount; i++)
					foreach (Curve s in Segments(pc.SegmentCurve(i))) yield return s;
				yield break;
			}
			Polyline pl;
			if (!(c is LineCurve) && c.TryGetPolyline(out pl))
			{
				for (int i = 0; i + 1 < pl.Count; i++)
					if (pl[i].DistanceTo(pl[i + 1]) > 0) yield return new LineCurve(pl[i], pl[i + 1]);
				yield break;
			}
			yield return c;
		}

		static int FindVertex(OnBrep ob, Point3d p, double tol)
		{
			for (int i = 0; i < ob.m_V.Count(); i++)
				if (P(ob.m_V[i].point).DistanceTo(p) <= tol) return i;
			OnBrepVertex v = new OnBrepVertex();
			v.m_vertex_index = ob.m_V.Count();
			v.point = On(p);
			ob.m_V.Append(v);
			return v.m_vertex_index;
		}

		/// <summary>Each face keeps its surface; its loops are the trims' edge curves joined in order, outer loop first.</summary>
		public static Brep FromOnBrep(IOnBrep brep)
		{
			if (brep == null) return null;
			Brep b = new Brep();
			foreach (OnBrepFace f in brep.m_F)
			{
				// This stub drops a face with no loops, or one whose surface converts to null, so
				// the result can have fewer faces than the source.
				if (f.m_li.Count == 0) continue;
				Surface srf = f.m_si >= 0 && f.m_si < brep.m_S.Count() ? FromOnSurface(brep.m_S[f.m_si]) : null;
				if (srf == null) continue;
				List<Curve> loops = new List<Curve>();
				OnBrepLoop outer = f.OuterLoop();
				if (outer != null) loops.Add(LoopCurve(brep, outer));
				for (int i = 0; i < f.LoopCount(); i++)
					if (f.Loop(i) != outer) loops.Add(LoopCurve(brep, f.Loop(i)));
				loops.RemoveAll(c => c == null);
				if (loops.Count == 0) continue;
				BrepFace face = new BrepFace(srf, loops);
				face.m_reversed = f.m_bRev;
				b.AddFace(face);
			}
			return b;
		}

		static Curve LoopCurve(IOnBrep brep, IOnBrepLoop loop)
		{
			List<Curve> segs = new List<Curve>();
			bool allLines = true;
			for (int i = 0; i < loop.TrimCount(); i++)
			{
				OnBrepEdge e = loop.Trim(i).Edge();
				if (e == null) continue;
				Curve c = FromOnCurve(brep.m_C3[e.m_c3i]);
				if (c == null) continue;
				if (loop.Trim(i).m_bRev3d) c.Reverse();
				allLines &= c is LineCurve;
				segs.Add(c);
			}
			if (segs.Count == 0) return null;
			if (segs.Count == 1) return segs[0];
			if (allLines)
			{
				List<Point3d> pts = new List<Point3d>();
				foreach (Curve c in segs) pts.Add(c.PointAtStart);
				pts.Add(segs[segs.Count - 1].PointAtEnd);
				return new PolylineCurve(pts);
			}
			PolyCurve pc = new PolyCurve();
			foreach (Curve c in segs) pc.Append(c);
			return pc;
		}
	}
}
