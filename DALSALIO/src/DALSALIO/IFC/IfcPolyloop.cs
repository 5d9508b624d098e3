/*
 * Represents an IFC polygon loop as an ordered list of step ids of cartesian-point entities that
 * live in the model's Entities table, and resolves those ids to points when needed. Constructors
 * fill the id list from existing points, from Rhino polylines or point lists, or from parsed STEP
 * text via Parse and ParseArguments. Building from polylines or point lists creates or reuses
 * point entities, optionally through an octree. The id list then drives every output: closed
 * polylines and line segments for Rhino, planar faces and inner loops in an OpenNURBS brep, mesh
 * faces, bounding boxes, STEP text and tree-view children. The two brep builders share an octree
 * of vertex positions and an etopo table across calls, so coincident vertices and edges coming
 * from neighbouring loops are merged into one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;
using DALSALIO.Geometry;
using RMA.OpenNURBS;

namespace DALSALIO.IFC
{
    public class IfcPolyloop : IfcLoop
    {
        internal static string KeyWordValue = "IFCPOLYLOOP";
        public override string KeyWord{get { return KeyWordValue;}}
        /// <summary>
        /// Rebuilt on every access by looking up each id in mModel.Entities; an id whose entity is
        /// not an IfcCartesianPoint gives a null entry because of the as cast, and the list is new
        /// each time, so editing it leaves PointIds unchanged.
        /// </summary>
        internal List<IfcCartesianPoint> Points{get{return PointIds.ConvertAll(id => mModel.Entities[id] as IfcCartesianPoint);}}
        /// <summary>
        /// Ordered vertex ids with no repeated closing point; GetPolyline and GetCurves add the
        /// wrap-around from the last vertex back to the first themselves.
        /// </summary>
        internal List<int> PointIds = new List<int>();

        /// <summary>
        /// Used by Parse, which fills the base fields and PointIds afterwards through
        /// ParseArguments.
        /// </summary>
        internal IfcPolyloop()
        {
        }

        /// <summary>
        /// Copies the id list into a new list so the two loops can be edited independently, while
        /// both still refer to the same point entities.
        /// </summary>
        internal IfcPolyloop(IfcPolyloop ifcEdgeLoop)
            : base(ifcEdgeLoop)
        {
            PointIds = new List<int>(ifcEdgeLoop.PointIds.ToArray());
        }

        /// <summary>
        /// The model is taken from the first point, so the list must hold at least one point; the
        /// base gets an empty duplicate list.
        /// </summary>
        public IfcPolyloop(List<IfcCartesianPoint> polygon)
            : base(polygon[0].mModel, new List<int>())
        {
            PointIds = polygon.ConvertAll(a => a.StepId);
        }

        public IfcPolyloop(IfcCartesianPoint cp1, IfcCartesianPoint cp2, IfcCartesianPoint cp3)
            : base(cp1.mModel, new List<int>())
        {
            PointIds = new List<int> { cp1.StepId, cp2.StepId, cp3.StepId };
        }

        /// <summary>
        /// The polyline is expected to be closed: every point but the last is added, and the last
        /// is added only when it lies farther than mModel.Tolerance from the first. For example,
        /// A,B,C,A gives ids for A,B,C, while an open A,B,C,D gives ids for all four points.
        /// </summary>
        internal IfcPolyloop(STPModelData stpModel, Polyline l, List<int> anDuplicate)
            : base(stpModel, anDuplicate)
        {
            int cnt = l.Count - 1;
            for (int i = 0; i < cnt; ++i)
            {
                // GetOrCreate3d gets anDuplicate, so a point that matches an existing entity can
                // be reused instead of created.
                IfcCartesianPoint p = IfcCartesianPoint.GetOrCreate3d(stpModel, l[i], anDuplicate);
                PointIds.Add(p.StepId);
            }
            // last point
            if (l[cnt].DistanceTo(l[0]) > mModel.Tolerance)
            {
                IfcCartesianPoint p = new IfcCartesianPoint(stpModel, l[cnt], anDuplicate);
                PointIds.Add(p.StepId);
            }
        }

        /// <summary>
        /// Same closing rule as the constructor above, but each position is looked up in the octree
        /// first. A hit reuses that node's id; a miss creates or reuses a point entity and
        /// registers its step id in the octree, so later loops that share the vertex get the same
        /// id.
        /// </summary>
        internal IfcPolyloop(STPModelData stpModel, Polyline l, NodeOctTree ocTree, List<int> anDuplicate)
            : base(stpModel, anDuplicate)
        {
            int cnt = l.Count - 1;
            for (int i = 0; i < cnt; ++i)
            {
                Point3d pt = l[i];
                TreeNode nd = ocTree.FindNode(pt);
                if (nd != null)
                    PointIds.Add(nd.Id);
                else
                {
                    IfcCartesianPoint p = IfcCartesianPoint.GetOrCreate3d(stpModel, pt, anDuplicate);
                    ocTree.addNode(p.StepId, pt);
                    PointIds.Add(p.StepId);
                }
            }
            // last point
            if (l[cnt].DistanceTo(l[0]) > mModel.Tolerance)
            {
                Point3d pt = l[cnt];
                TreeNode nd = ocTree.FindNode(pt);
                if (nd != null)
                {
                    PointIds.Add(nd.Id);
                    // The last point is the final step, so returning here only skips the creation
                    // path below.
                    return;
                }
                IfcCartesianPoint p = IfcCartesianPoint.GetOrCreate3d(stpModel, pt, anDuplicate);
                ocTree.addNode(p.StepId, pt);
                PointIds.Add(p.StepId);
            }
        }

        /// <summary>
        /// Always creates a new point entity for every position, with the same closing rule; the
        /// list needs at least one point, because l[cnt] is read even when the loop body does not
        /// run.
        /// </summary>
        internal IfcPolyloop(STPModelData stpModel, List<Point3d> l, List<int> anDuplicate)
            : base(stpModel, anDuplicate)
        {
            int cnt = l.Count - 1;
            for (int i = 0; i < cnt; ++i)
            {
                IfcCartesianPoint p = new IfcCartesianPoint(stpModel, l[i], anDuplicate);
                PointIds.Add(p.StepId);
            }

            // last point
            if (l[cnt].DistanceTo(l[0]) > mModel.Tolerance)
            {
                IfcCartesianPoint p = new IfcCartesianPoint(stpModel, l[cnt], anDuplicate);
                PointIds.Add(p.StepId);
            }
        }

        /// <summary>
        /// Like the public list constructor, but passes the caller's duplicate list to the base.
        /// </summary>
        internal IfcPolyloop(List<IfcCartesianPoint> Pnts, List<int> anDuplicate)
            : base(Pnts[0].mModel, anDuplicate)
        {
            PointIds = Pnts.ConvertAll(a => a.StepId);
        }

        /// <summary>
        /// Hides IfcLoop.Parse; splits the argument text into parameters, then reads them in order
        /// into a fresh loop.
        /// </summary>
        internal static new IfcPolyloop Parse(string strDef)
        {
            IfcPolyloop ifcPolyloop = new IfcPolyloop();
            int index = 0;
            List<string> strParameter = UtilityIFC.Options.splitParameter(strDef);
            ParseArguments(ifcPolyloop, strParameter, ref index);
            return ifcPolyloop;
        }

        /// <summary>
        /// Order matters: IfcLoop.ReadFields consumes the base fields and advances index, so the
        /// next parameter is the point reference list; index ends past it.
        /// </summary>
        internal static void ParseArguments(IfcPolyloop ifcEdgeLoop, List<string> strParameter, ref int index)
        {
            IfcLoop.ReadFields(ifcEdgeLoop, strParameter, ref index);
            ifcEdgeLoop.PointIds = UtilityIFC.Options.parseIntList(strParameter[index++]);
        }

        /// <summary>
        /// Returns null for an empty loop; otherwise lists every point and repeats the first at the
        /// end, so three ids give a closed four-point polyline.
        /// </summary>
        internal override Polyline GetPolyline()
        {
            int nSize = PointIds.Count;
            if (nSize <= 0)
                return null;

            Polyline pl = new Polyline();

            for (int i = 0; i < PointIds.Count; ++i)
            {
                IfcCartesianPoint cp = mModel.Entities[PointIds[i]] as IfcCartesianPoint;
                pl.Add(cp.Position3d);
            }
            pl.Add(pl[0]);
            return pl;
        }

        internal override Rhino.Geometry.Curve getCurve()
        {
            Polyline pl = GetPolyline();
            if (pl == null)
                return null;

            return new PolylineCurve(pl);
        }

        /// <summary>
        /// Starts from the last point so the first segment is the closing edge; ids a,b,c give
        /// segments c→a, a→b, b→c, one segment per id.
        /// </summary>
        internal override Rhino.Geometry.Curve[] GetCurves()
        {
            List<Rhino.Geometry.Curve> crvs = new List<Rhino.Geometry.Curve>(PointIds.Count);
            Point3d pt1 = (mModel.Entities[PointIds[PointIds.Count -1]] as IfcCartesianPoint).Position3d;
            for (int i = 0; i < PointIds.Count; ++i)
            {
                Point3d pt2 = (mModel.Entities[PointIds[i]] as IfcCartesianPoint).Position3d;
                crvs.Add(new LineCurve(pt1, pt2));
                pt1 = pt2;
            }
            return crvs.ToArray();
        }

        /// <summary>
        /// Unions every resolved point into an initially empty box, so a loop with no ids returns
        /// BoundingBox.Empty; the accurate flag is not read here.
        /// </summary>
        public override BoundingBox GetBoundingBox(bool accurate)
        {
            BoundingBox bbox = BoundingBox.Empty;
            foreach (var key in Points)
            {
                bbox.Union(key.Position3d);
            }
            return bbox;
        }

        /// <summary>
        /// Adds this loop as an inner loop of face bf and merges its vertices and edges with ones
        /// already in the brep. Returns false only when there are too few points or fewer than four
        /// polyline points remain after cleaning; once the loop creation call has been tried, the
        /// result is true whether or not it succeeded.
        /// </summary>
        internal override bool setBrepFaceInnerLoop(ref OnBrep brep, ref OnBrepFace bf, NodeOctTree ocTree, List<List<ETopo>> etopo, double tol)
        {
            int cnt = PointIds.Count;
            if (cnt < 3)
            {
                return false;
            }

            // create inner loop
            OnPolyline onPolyline = new OnPolyline();
            List<Point3d> lstPnts = new List<Point3d>(cnt);
            Point3d pt, p;
            {// first point
                var cp = mModel.Entities[PointIds[0]] as IfcCartesianPoint;
                pt = cp.Position3d;
                p = pt;
                lstPnts.Add(p);
                onPolyline.Append(new On3dPoint(p.X, p.Y, p.Z));
            }
            // add point
            int i;
            // Each point is compared with the previous raw point, not the last kept one, and p
            // moves on every step. With tol 0.01, points at x = 0, 0.006 and 0.012 drop both later
            // points, because each lies within 0.006 of its predecessor.
            for (i = 1; i < PointIds.Count; i++)
            {
                var cp = mModel.Entities[PointIds[i]] as IfcCartesianPoint;
                var q = cp.Position3d;
                if (q.DistanceTo(p) > tol)
                {
                    lstPnts.Add(q);
                    onPolyline.Append(new On3dPoint(q.X, q.Y, q.Z));
                }
                p = q;
            }
            // last point
            if (pt.DistanceTo(p) > tol)
            {
                // Closes the polyline with the first kept vertex unless the last raw point already
                // lies within tol of the first one.
                onPolyline.Append(onPolyline[0]);
            }
            // Four polyline points is the minimum, meaning a triangle plus its closing point.
            if (onPolyline.Count() < 4)
            {
                return false;
            }

            IOnBrepLoop loop;
            OnPolylineCurve loopP3DCurve = new OnPolylineCurve(onPolyline);
            if (brep.NewPlanarFaceLoop(bf.m_face_index, IOnBrepLoop.TYPE.inner, new OnCurve[] { loopP3DCurve }))
            {
                // The loop just created is the last entry in the brep's loop list.
                loop = brep.m_L.Last();

                // set etopo
                int loopTrimCnt = loop.TrimCount();
                // Grows etopo by one list per trim, so it can still be indexed by brep vertex
                // index. Each list holds ETopo entries of (other vertex index, edge index) for
                // edges whose lower-indexed end is that vertex.
                for (int j = 0; j < loopTrimCnt; ++j)
                    etopo.Add(new List<ETopo>());

                OnBrepTrim trim = brep.m_T[loop.m_ti[0]];
                OnBrepVertex prevVertex, currentVertex;
                {
                    // Seeds the walk with the first trim's start vertex. If no vertex is
                    // registered at that position, it is registered under its own index; if a
                    // different vertex already sits there, this one is merged into the earlier one
                    // and the walk continues with it.
                    currentVertex = trim.Vertex(0);
                    Point3d prevPt = new Point3d(currentVertex.point.x, currentVertex.point.y, currentVertex.point.z);
                    TreeNode tn = ocTree.FindNode(prevPt);
                    if (tn == null)
                        ocTree.addNode(currentVertex.m_vertex_index, prevPt);
                    else
                    {
                        if (tn.Id != currentVertex.m_vertex_index)
                        {
                            var vert = brep.m_V[tn.Id];
                            brep.CombineCoincidentVertices(ref vert, ref currentVertex);
                            currentVertex = vert;
                        }
                    }
                }

                // trim v1 -> v2
                for (int j = 0; j < loopTrimCnt; ++j)
                {
                    //set vertex
                    trim = brep.m_T[loop.m_ti[j]];
                    // Takes whichever end of the trim is not the current vertex; when the trim
                    // runs backwards in 3d, Vertex(1) is the current vertex and Vertex(0) is the
                    // next corner.
                    prevVertex = trim.Vertex(1);
                    if (prevVertex.m_vertex_index == currentVertex.m_vertex_index)
                        prevVertex = trim.Vertex(0);
                    {
                        Point3d prevPt = new Point3d(prevVertex.point.x, prevVertex.point.y, prevVertex.point.z);
                        TreeNode tn = ocTree.FindNode(prevPt);
                        if (tn == null)
                            ocTree.addNode(prevVertex.m_vertex_index, prevPt);
                        else
                        {
                            if (tn.Id != prevVertex.m_vertex_index)
                            {
                                var vert = brep.m_V[tn.Id];
                                brep.CombineCoincidentVertices(ref vert, ref prevVertex);
                                prevVertex = vert;
                            }
                        }
                    }

                    // set edge
                    int existingEdge = -1;
                    OnBrepEdge newEdge = brep.m_E[trim.m_ei];
                    // An edge is keyed by its unordered vertex pair and stored under the lower
                    // index. If another edge already joins the same two vertices, the new one is
                    // merged into it. When their start vertices differ, the new edge is flipped
                    // first: the trim's reversal flag, the vertex ids and the 3d curve all change,
                    // so old edge 3→7 and new edge 7→3 both run 3→7 before combining.
                    if (currentVertex.m_vertex_index < prevVertex.m_vertex_index)
                    {
                        var etp = etopo[currentVertex.m_vertex_index];
                        for (int k = 0; k < etp.Count; ++k)
                        {
                            if (etp[k].StartIndex == prevVertex.m_vertex_index)
                            {
                                existingEdge = etp[k].EndIndex;
                                break;
                            }
                        }
                        if (existingEdge < 0)
                            etp.Add(new ETopo(prevVertex.m_vertex_index, newEdge.m_edge_index));
                        else
                        {
                            var oldEdge = brep.m_E[existingEdge];
                            if (oldEdge.m_edge_index != newEdge.m_edge_index)
                            {
                                if (newEdge.get_m_vi(0) != oldEdge.get_m_vi(0))
                                {
                                    trim.m_bRev3d = !trim.m_bRev3d;
                                    newEdge.set_m_vi(0, oldEdge.get_m_vi(0));
                                    newEdge.set_m_vi(1, oldEdge.get_m_vi(1));
                                    brep.m_C3[newEdge.m_c3i].Reverse();
                                }
                                brep.CombineCoincidentEdges(ref oldEdge, ref newEdge);
                            }
                        }
                    }
                    else
                    {
                        // Mirror of the branch above with prevVertex as the lower index; equal
                        // indices also land here.
                        var etp = etopo[prevVertex.m_vertex_index];
                        for (int k = 0; k < etp.Count; ++k)
                        {
                            if (etp[k].StartIndex == currentVertex.m_vertex_index)
                            {
                                existingEdge = etp[k].EndIndex;
                                break;
                            }
                        }
                        if (existingEdge < 0)
                            etp.Add(new ETopo(currentVertex.m_vertex_index, newEdge.m_edge_index));
                        else
                        {
                            var oldEdge = brep.m_E[existingEdge];
                            if (oldEdge.m_edge_index != newEdge.m_edge_index)
                            {
                                if (newEdge.get_m_vi(0) != oldEdge.get_m_vi(0))
                                {
                                    trim.m_bRev3d = !trim.m_bRev3d;
                                    newEdge.set_m_vi(0, oldEdge.get_m_vi(0));
                                    newEdge.set_m_vi(1, oldEdge.get_m_vi(1));
                                    brep.m_C3[newEdge.m_c3i].Reverse();
                                }
                                brep.CombineCoincidentEdges(ref oldEdge, ref newEdge);
                            }
                        }
                    }
                    // The far end of this trim becomes the start vertex for the next trim.
                    currentVertex = prevVertex;
                }
                // Recomputes the face's trim iso flags after the vertex and edge merges have
                // changed its trims.
                brep.SetTrimIsoFlags(ref bf);
            }
            else
            {
                ggBasic.printMessage("The outer loop is not expected geometry. Skip to create this loop.");
            }
            return true;
        }


        /// <summary>
        /// Builds a new planar face whose outer boundary is this loop and returns it. Null is
        /// returned for fewer than three ids, fewer than four cleaned polyline points or no valid
        /// plane. Once the face exists it is returned even when its loop could not be created.
        /// </summary>
        internal override OnBrepFace setBrepFace(ref OnBrep brep, NodeOctTree ocTree, List<List<ETopo>> etopo, double tol)
        {
            int cnt = PointIds.Count;
            if (cnt < 3)
            {
                string warningMessage = "Polyline cnt is less than 3. " + ToString();
                ggBasic.printMessage(warningMessage);
                return null;
            }

            // create outer loop
            OnPolyline onPolyline = new OnPolyline();
            List<Point3d> lstPnts = new List<Point3d>(cnt);
            Point3d pt, p;
            {// first point
                var cp = mModel.Entities[PointIds[0]] as IfcCartesianPoint;
                pt = cp.Position3d;
                p = pt;
                lstPnts.Add(p);
                onPolyline.Append(new On3dPoint(p.X, p.Y, p.Z));
            }
            // add point
            int i;
            for (i = 1; i < PointIds.Count; i++)
            {
                var cp = mModel.Entities[PointIds[i]] as IfcCartesianPoint;
                // A non-point entity is reported and skipped; p stays unchanged, so the next point
                // is compared with the last valid one.
                if (cp == null)
                {
                    var e = mModel.Entities[PointIds[i]];
                    ggBasic.printMessage("Failed to cast " + e.ToString() + " to IfcCartesianPoint.");
                    continue;
                }
                var q = cp.Position3d;
                if (q.DistanceTo(p) > tol)
                {
                    lstPnts.Add(q);
                    onPolyline.Append(new On3dPoint(q.X, q.Y, q.Z));
                }
                p = q;
            }
            // last point
            if (pt.DistanceTo(p) > tol)
            {
                onPolyline.Append(onPolyline[0]);
            }
            var n = onPolyline.Count();
            if (n < 4)
            {
                return null;
            }

            IOnBrepLoop loop;
            OnBrepFace bf = null;
            OnPolylineCurve loopP3DCurve = new OnPolylineCurve(onPolyline);
            OnPlane onPlane = null;
            // 平行でない3点から平面を求める
            On3dPoint p0 = onPolyline[0];
            {
                // Fixes p0 and tries later pairs (a,b) until three points span a valid plane. For
                // example, with (0,0,0), (1,0,0), (2,0,0) collinear, the search moves on to a
                // later point such as (0,1,0).
                int s = onPolyline.Count();
                for (int a = 1; a < s - 1; ++a)
                {
                    On3dPoint p1 = onPolyline[a];
                    for (int b = a + 1; b < s; ++b)
                    {
                        onPlane = new OnPlane(p0, p1, onPolyline[b]);
                        if (onPlane.IsValid())
                            break;
                    }
                    if (onPlane != null && onPlane.IsValid())
                        break;
                }
            }
            if (onPlane == null || !onPlane.IsValid())
            {
                string a = "onPlane generate error " + ToString();
                ggBasic.printMessage(a);
                return null;
            }

            // The plane surface starts with a provisional ±100 domain and extents, which are
            // replaced by the loop's parameter box once the loop exists.
            OnPlaneSurface plnSrf = new OnPlaneSurface();
            plnSrf.m_plane = new OnPlane(onPlane);
            plnSrf.SetDomain(0, -100.0, 100.0);
            plnSrf.SetDomain(1, -100.0, 100.0);
            plnSrf.SetExtents(0, plnSrf.Domain(0));
            plnSrf.SetExtents(1, plnSrf.Domain(1));

            int srfIndex = brep.AddSurface(plnSrf);
            // The face is added before its loop, so it remains in the brep even when
            // NewPlanarFaceLoop fails below.
            bf = brep.NewFace(srfIndex);

            if (brep.NewPlanarFaceLoop(bf.m_face_index, OnBrepLoop.TYPE.outer, new OnCurve[] { loopP3DCurve }))
            {
                loop = brep.m_L.Last();
                // Shrinks the surface domain and extents to the loop's parameter-space box, so the
                // surface just covers the boundary.
                plnSrf.SetDomain(0, loop.m_pbox.m_min.x, loop.m_pbox.m_max.x);
                plnSrf.SetDomain(1, loop.m_pbox.m_min.y, loop.m_pbox.m_max.y);
                plnSrf.SetExtents(0, plnSrf.Domain(0));
                plnSrf.SetExtents(1, plnSrf.Domain(1));

                // set etopo
                int loopTrimCnt = loop.TrimCount();
                // Same etopo growth, vertex merging and edge merging as in setBrepFaceInnerLoop,
                // applied to the outer loop.
                for (int j = 0; j < loopTrimCnt; ++j)
                    etopo.Add(new List<ETopo>());

                OnBrepTrim trim = brep.m_T[loop.m_ti[0]];
                OnBrepVertex prevVertex, currentVertex;
                {
                    currentVertex = trim.Vertex(0);
                    Point3d prevPt = new Point3d(currentVertex.point.x, currentVertex.point.y, currentVertex.point.z);
                    TreeNode tn = ocTree.FindNode(prevPt);
                    if (tn == null)
                        ocTree.addNode(currentVertex.m_vertex_index, prevPt);
                    else
                    {
                        if (tn.Id != currentVertex.m_vertex_index)
                        {
                            var vert = brep.m_V[tn.Id];
                            brep.CombineCoincidentVertices(ref vert, ref currentVertex);
                            currentVertex = vert;
                        }
                    }
                }

                // trim v1 -> v2
                for (int j = 0; j < loopTrimCnt; ++j)
                {
                    //set vertex
                    trim = brep.m_T[loop.m_ti[j]];
                    prevVertex = trim.Vertex(1);
                    if (prevVertex.m_vertex_index == currentVertex.m_vertex_index)
                        prevVertex = trim.Vertex(0);
                    {
                        Point3d prevPt = new Point3d(prevVertex.point.x, prevVertex.point.y, prevVertex.point.z);
                        TreeNode tn = ocTree.FindNode(prevPt);
                        if (tn == null)
                            ocTree.addNode(prevVertex.m_vertex_index, prevPt);
                        else
                        {
                            if (tn.Id != prevVertex.m_vertex_index)
                            {
                                var vert = brep.m_V[tn.Id];
                                brep.CombineCoincidentVertices(ref vert, ref prevVertex);
                                prevVertex = vert;
                            }
                        }
                    }

                    // set edge
                    int existingEdge = -1;
                    OnBrepEdge newEdge = brep.m_E[trim.m_ei];
                    if (currentVertex.m_vertex_index < prevVertex.m_vertex_index)
                    {
                        var etp = etopo[currentVertex.m_vertex_index];
                        for (int k = 0; k < etp.Count; ++k)
                        {
                            if (etp[k].StartIndex == prevVertex.m_vertex_index)
                            {
                                existingEdge = etp[k].EndIndex;
                                break;
                            }
                        }
                        if (existingEdge < 0)
                            etp.Add(new ETopo(prevVertex.m_vertex_index, newEdge.m_edge_index));
                        else
                        {
                            var oldEdge = brep.m_E[existingEdge];
                            if (oldEdge.m_edge_index != newEdge.m_edge_index)
                            {
                                if (newEdge.get_m_vi(0) != oldEdge.get_m_vi(0))
                                {
                                    trim.m_bRev3d = !trim.m_bRev3d;
                                    newEdge.set_m_vi(0, oldEdge.get_m_vi(0));
                                    newEdge.set_m_vi(1, oldEdge.get_m_vi(1));
                                    brep.m_C3[newEdge.m_c3i].Reverse();
                                }
                                brep.CombineCoincidentEdges(ref oldEdge, ref newEdge);
                            }
                        }
                    }
                    else
                    {
                        var etp = etopo[prevVertex.m_vertex_index];
                        for (int k = 0; k < etp.Count; ++k)
                        {
                            if (etp[k].StartIndex == currentVertex.m_vertex_index)
                            {
                                existingEdge = etp[k].EndIndex;
                                break;
                            }
                        }
                        if (existingEdge < 0)
                            etp.Add(new ETopo(currentVertex.m_vertex_index, newEdge.m_edge_index));
                        else
                        {
                            var oldEdge = brep.m_E[existingEdge];
                            if (oldEdge.m_edge_index != newEdge.m_edge_index)
                            {
                                if (newEdge.get_m_vi(0) != oldEdge.get_m_vi(0))
                                {
                                    trim.m_bRev3d = !trim.m_bRev3d;
                                    newEdge.set_m_vi(0, oldEdge.get_m_vi(0));
                                    newEdge.set_m_vi(1, oldEdge.get_m_vi(1));
                                    brep.m_C3[newEdge.m_c3i].Reverse();
                                }
                                brep.CombineCoincidentEdges(ref oldEdge, ref newEdge);
                            }
                        }
                    }
                    currentVertex = prevVertex;
                }
                // A failure here is only reported; the face is still returned.
                if (!brep.SetTrimIsoFlags(ref bf))
                    ggBasic.printMessage("Still error" + ToString());

            }
            else
            {
                ggBasic.printMessage("Brep.NewPlanarFaceLoop error Polyline " + ToString());
            }
            return bf;
        }

        /// <summary>
        /// With children set, each resolved point entity is destructed before the base; null
        /// entries from ids that are not points are skipped.
        /// </summary>
        public override bool Destruct(bool children)
        {
            if (children)
            {
                var pnts = Points;
                for (int i = 0; i < pnts.Count; ++i)
                {
                    IfcCartesianPoint cp = pnts[i];
                    if (cp != null)
                        pnts[i].Destruct(true);
                }
            }
            return base.Destruct(children);
        }

        internal override string STPData()
        {
            // Suppressed output writes nothing at all, not even the base part.
            if (mModel.SuppressOutput)
                return "";
            // 'IFCPOLYLOOP(' +

            string strData = base.STPData() + "(";
            // '#10, #11, #12)'
            int cnt = PointIds.Count;
            // Reference values are comma-separated with no trailing separator; an empty id list
            // gives just "()" after the base text.
            if (cnt > 0)
                strData += UtilityIFC.Options.FormatRefValue(PointIds[0]);
            for (int i = 1; i < cnt; ++i)
            {
                strData += ", " + UtilityIFC.Options.FormatRefValue(PointIds[i]);
            }
            return strData + ")";
        }

        /// <summary>
        /// Requires the same type, the same point count and pairwise duplicate points in the same
        /// order, then defers to the base check. The same points rotated or reversed therefore do
        /// not count as a duplicate.
        /// </summary>
        internal override bool isDuplicate(STPEntity e)
        {
            IfcPolyloop ifcEdgeLoop = e as IfcPolyloop;
            if (ifcEdgeLoop == null)
                return false;

            List<IfcCartesianPoint> key = Points;
            List<IfcCartesianPoint> polygon = ifcEdgeLoop.Points;
            if (key.Count != polygon.Count)
                return false;

            for (int i = 0; i < key.Count; i++)
            {
                if (!key[i].isDuplicate(polygon[i]))
                    return false;
            }
            return base.isDuplicate(e);
        }

        /// <summary>
        /// Only loops with three or four ids are handled; they are added to the mesh as a triangle
        /// or quad face, and true is returned.
        /// </summary>
        internal override bool IsInside(Mesh mesh, NodeOctTree ndOct)
        {
            int cnt = PointIds.Count;
            if ((cnt < 3) || (cnt> 4))
            {
                return false;
            }
            int i;
            List<int> idx = new List<int>();
            for (i = 0; i < cnt; ++i)
            {
                IfcCartesianPoint cp = mModel.Entities[PointIds[i]] as IfcCartesianPoint;
                Point3d p = cp.Position3d;
                // Here the octree maps positions to mesh vertex indices: a hit reuses that vertex,
                // and a miss appends the point and registers its new index, so shared corners are
                // stored once.
                TreeNode nd = ndOct.FindNode( p);
                if (nd != null)
                    idx.Add(nd.Id);
                else
                {
                    int id = mesh.Vertices.Count;
                    mesh.Vertices.Add(p);
                    ndOct.addNode(id, p);
                    idx.Add(id);
                }
            }
            if (idx.Count == 3)
                mesh.Faces.AddFace(idx[0], idx[1], idx[2]);
            else
                mesh.Faces.AddFace(idx[0], idx[1], idx[2], idx[3]);

            return true;
        }

        public override void RequestRootNode(Forms.TreeNodeBase node, bool expand)
        {
            // Passes true for expand whenever the loop has at least one point id, otherwise the
            // caller's value.
            base.RequestRootNode(node, expand || (PointIds.Count > 0));
        }

        public override void RequestNodes(Forms.TreeViewStrategy treeView, Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // After the base nodes, each point entity is added under this node as an unexpanded
            // child.
            for (int i = 0; i < PointIds.Count; ++i)
            {
                mModel.Entities[PointIds[i]].RequestRootNode(node, false);
            }
        }
    }
}
