/*
 * Builds one Rhino mesh from a Brep by meshing each face on its own from its boundary edges, with
 * quads where it can and triangles where it must. MeshBrep hands each face, as a single-face Brep,
 * to FaceSrfToMesh. That method orders and orients the edges of three- and four-edge faces into
 * chains of vertex indices spaced about TargetEdgeLength apart, then passes them to
 * TriangulateEdges or TriangulateFourSides. Those routines cut the region into columns with
 * SubdivideEdge, which follows the surface through CreateFaceCurve when CurrentFace is set, and
 * StitchQuads joins neighbouring columns into faces. Every vertex goes through GetOrAddVertex, so
 * points shared by edges and by adjacent faces merge into one index of OutputMesh.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using DALSALIO.DALSALIORhino;
using DALSALIO.Geometry;

// IFCNurbs 를 the loft한 BrepFace 에서 Edge에 따라 Mesh생성

internal class BrepMesher
{

    #region constructor

    /// <summary>
    ///  생성자에 최소간격 값을 넣어 줌
    /// </summary>
    /// <param name="gridSize"> 제어점 그리드 간격 </param>
    internal BrepMesher(double gridSize)
    {
        // Every face of every Brep passed to MeshBrep accumulates in this one mesh; VertexCount
        // starts at zero to match its empty vertex list.
        OutputMesh = new Mesh();
        TargetEdgeLength = gridSize;

        double gscale = GGRhino.mScaleFromCAD;
        // PlanarTolerance is used for the plane sections in CreateFaceCurve and VertexTolerance as
        // the merge distance in GetOrAddVertex; both are multiplied by the same scale factor
        // gscale.
        PlanarTolerance = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance * gscale;
        VertexTolerance = 0.001 * gscale;
    }
    #endregion

    #region Method

    /// <summary>
    /// Meshes every face of a into OutputMesh. Shrinking and face extraction are done on a
    /// duplicate, so a itself is not altered.
    /// </summary>
    internal void MeshBrep(Brep a)
    {
        int count = a.Faces.Count;
        Brep dup_brep = a.DuplicateBrep();
        dup_brep.Faces.ShrinkFaces();
        for (int i = 0; i < count; i++)
        {
            // Each face becomes a one-face Brep, so FaceSrfToMesh can read its edges and Faces[0]
            // on their own.
            Brep dup_face_brep = dup_brep.Faces[i].DuplicateFace(false);
            FaceSrfToMesh(dup_face_brep);
        }
    }
    /// <summary>
    /// Meshes one single-face Brep from its boundary. Faces with three or four edges are handled;
    /// any other edge count adds nothing to the mesh.
    /// </summary>
    private void FaceSrfToMesh(Brep a)
    {
        BrepFace face = a.Faces[0];
        CurrentFace = null;
        // Planar faces leave CurrentFace null, so CreateFaceCurve joins their interior points with
        // straight lines instead of surface sections.
        if (face != null && !face.IsPlanar())
            CurrentFace = face;

        Curve c0 = null;
        double dist0 = 0.0, dist1 = 0.0, dist2 = 0.0, dist3 = 0.0;
        //Profile Edge
        if (a.Edges.Count == 3) // 3 Edge
        {
            Curve e0 = a.Edges[0].DuplicateCurve();
            Curve e1 = a.Edges[1].DuplicateCurve();
            Curve e2 = a.Edges[2].DuplicateCurve();

            dist0 = e0.GetLength();
            dist1 = e1.GetLength();
            dist2 = e2.GetLength();

            // The two conditional swaps move the pair of edges with the closest lengths into e0
            // and e1 and leave the odd edge in e2. For lengths 10, 4, 9 the first swap gives 9, 4,
            // 10 and the second gives 9, 10, 4.
            double d00 = Math.Abs(dist0 - dist1);
            double d11 = Math.Abs(dist2 - dist1);
            if (d11 < d00)
            {
                d00 = d11;
                c0 = e0;
                e0 = e2;
                e2 = c0;
                dist3 = dist0;
                dist0 = dist2;
                dist2 = dist3;
            }
            d11 = Math.Abs(dist2 - dist0);
            if (d11 < d00)
            {
                c0 = e1;
                e1 = e2;
                e2 = c0;
                dist3 = dist1;
                dist1 = dist2;
                dist2 = dist3;
            }
            // e0 is made the shorter of the matched pair.
            if (dist1 < dist0)
            {
                dist3 = dist0;
                dist0 = dist1;
                dist1 = dist3;

                c0 = e0;
                e0 = e1;
                e1 = c0;
            }
            // The closest pair of endpoints of e0 and e1 is taken as their common corner, and the
            // reversals below make both curves start there.
            double t00, t11, t22, t33;
            t00 = e0.PointAtStart.DistanceTo(e1.PointAtStart);
            t11 = e0.PointAtStart.DistanceTo(e1.PointAtEnd);
            t22 = e0.PointAtEnd.DistanceTo(e1.PointAtStart);
            t33 = e0.PointAtEnd.DistanceTo(e1.PointAtEnd);
            t00 = Math.Min(t00, t11);
            t00 = Math.Min(t00, t22);
            t00 = Math.Min(t00, t33);

            if (t00 == t11)
                e1.Reverse();
            else if (t00 == t22)
            {
                e0.Reverse();
            }
            else if (t00 == t33)
            {
                e0.Reverse();
                e1.Reverse();
            }
            // ===> 서로 교차 되어있으면 올바른 방차yo의 curve로 변환
            //두 curve의 각각 시작점 끝점 체크후 반대일 경우 reverse
            if (e0.PointAtEnd.DistanceTo(e2.PointAtEnd) < e0.PointAtEnd.DistanceTo(e2.PointAtStart))
            {
                e2.Reverse();
            }

            // Corner indices: i00 is the shared start of e0 and e1, i11 the end of e0, and i22 the
            // end of e1.
            int i00 = GetOrAddVertex(e0.PointAtStart);
            int i11 = GetOrAddVertex(e0.PointAtEnd);
            int i22 = GetOrAddVertex(e1.PointAtEnd);

            List<int> south = new List<int>();
            List<int> north = new List<int>();
            List<int> west = new List<int>();

            // The south meshing divisions
            int num = (int)(dist0 / TargetEdgeLength + 0.5);

            Point3d[] ssPts = new Point3d[0];
            Point3d[] nsPts = new Point3d[0];
            Point3d[] wsPts = new Point3d[0];

            // The division count rounds length / TargetEdgeLength to the nearest integer. For
            // example, 10 / 3 + 0.5 truncates to 3, and DivideByCount without ends yields the 2
            // interior points, so south holds 4 indices.
            e0.DivideByCount(num, false, out ssPts);

            int Sn = ssPts.GetUpperBound(0) + 1;

            // Each chain lists its corner indices at both ends around the interior points.
            south.Add(i00);
            for (int i = 0; i < Sn; i++)
            {

                south.Add(GetOrAddVertex(ssPts[i]));
            }
            south.Add(i11);

            // Now the west edge
            num = (int)(dist2 / TargetEdgeLength + 0.5);
            e2.DivideByCount(num, false /*IncludeEnds*/, out wsPts);
            int Wn = wsPts.GetUpperBound(0) + 1;

            west.Add(i11);
            for (int i = 0; i < Wn; i++)
                west.Add(GetOrAddVertex(wsPts[i]));
            west.Add(i22);

            // Now the north edge
            num = Math.Min((int)(dist1 / TargetEdgeLength + 0.5), Sn + Wn);
            // The north count is capped at Sn + Wn, the number of interior points on the other two
            // sides.
            e1.DivideByCount(num, false /*IncludeEnds*/, out nsPts);
            int Nn = nsPts.GetUpperBound(0) + 1;

            north.Add(i00);
            for (int i = 0; i < Nn; i++)
                north.Add(GetOrAddVertex(nsPts[i]));
            north.Add(i22);

            // Final adjustment of quad to allow for 3 sided edge
            TriangulateEdges(south, north, west);

            return;
        }
        else if (a.Edges.Count == 4) // 4 edge 
        {
            Curve[] EdgeMem = new Curve[4];

            for (int i = 0; i < 4; i++)
            {
                EdgeMem[i] = a.Edges[i].DuplicateCurve();
            }
            double sametol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance * 10;

            //IFCnurbs의 면의 에지의 처음과 마지막을 따져 후에 진행되는 매쉬생성에 용이하도록 순서 변경
            for (int i = 1; i <= 3; i++)
            {
                // Chains the edges head to tail. For slot i, the first later edge whose start, or
                // whose end after reversing it, lies within sametol of the end of edge i-1 is
                // swapped into slot i, so EdgeMem runs around the boundary in order.
                Point3d pt = EdgeMem[i - 1].PointAtEnd;
                for (int j = i; j <= 3; j++)
                {
                    if (pt.DistanceTo(EdgeMem[j].PointAtStart) < sametol)
                    {
                        if (j > i)
                        {
                            Curve temp = EdgeMem[i];
                            EdgeMem[i] = EdgeMem[j];
                            EdgeMem[j] = temp;
                        }
                        break;
                    }
                    else if (pt.DistanceTo(EdgeMem[j].PointAtEnd) < sametol)
                    {
                        EdgeMem[j].Reverse();
                        if (j > i)
                        {
                            Curve temp = EdgeMem[i];
                            EdgeMem[i] = EdgeMem[j];
                            EdgeMem[j] = temp;
                        }
                        break;
                    }
                }
            }

            Curve c1 = EdgeMem[0];
            Curve e1 = EdgeMem[1];
            Curve e2 = EdgeMem[2];
            Curve e3 = EdgeMem[3];

            // The branches below rotate the four edges while keeping their loop order, so that the
            // longest edge ends up in c1. On ties, the first matching branch wins.
            dist0 = c1.GetLength();
            dist1 = e1.GetLength();
            dist2 = e2.GetLength();
            dist3 = e3.GetLength();

            // Edge between the two remaining segments is longest
            if (dist1 >= Math.Max(dist0, Math.Max(dist2, dist3)))
            {
                Curve e4 = c1;
                double t6 = dist0;
                c1 = e1;
                e1 = e2;
                e2 = e3;
                e3 = e4;
                dist0 = dist1;
                dist1 = dist2;
                dist2 = dist3;
                dist3 = t6;
            }
            else if (dist2 >= Math.Max(dist0, Math.Max(dist1, dist3)))
            {
                // Rotation by two: opposite edges trade slots.
                Curve t33 = c1;
                double t = dist0;
                c1 = e2;
                e2 = t33;
                t33 = e3;
                e3 = e1;
                e1 = t33;
                dist0 = dist2;
                dist2 = t;
                t = dist3;
                dist3 = dist1;
                dist1 = t;
            }
            else if (dist3 >= Math.Max(dist0, Math.Max(dist2, dist1)))
            {
                // Rotation by one the other way: e3 moves to the front.
                Curve t2 = c1;
                double t = dist0;
                c1 = e3;
                e3 = e2;
                e2 = e1;
                e1 = t2;
                dist0 = dist3;
                dist3 = dist2;
                dist2 = dist1;
                dist1 = t;
            }

            // Get the 4 coners of the curve.
            int ci0 = GetOrAddVertex(c1.PointAtStart);
            // Because the edges run head to tail, ci0 to ci3 are the corners in loop order. South,
            // west, east and north below follow c1, e1, e2 and e3 from one corner to the next.
            int ci1 = GetOrAddVertex(c1.PointAtEnd);
            int ci2 = GetOrAddVertex(e1.PointAtEnd);
            int ci3 = GetOrAddVertex(e2.PointAtEnd);

            List<int> south = new List<int>();
            List<int> north = new List<int>();
            List<int> west = new List<int>();
            List<int> east = new List<int>();

            int num = (int)(dist0 / TargetEdgeLength + 0.5);
            Point3d[] ssPts = new Point3d[0];
            Point3d[] wsPts = new Point3d[0];
            Point3d[] esPts = new Point3d[0];
            Point3d[] nsPts = new Point3d[0];

            c1.DivideByCount(num, false, out ssPts);

            int Sn = ssPts.GetUpperBound(0) + 1;


            south.Add(ci0);
            for (int i = 0; i < Sn; i++)
                south.Add(GetOrAddVertex(ssPts[i]));
            south.Add(ci1);

            //---- west Edge
            num = (int)(dist1 / TargetEdgeLength + 0.5);
            e1.DivideByCount(num, false, out wsPts);
            int Wn = wsPts.GetUpperBound(0) + 1;

            west.Add(ci1);
            for (int i = 0; i < Wn; i++)
                west.Add(GetOrAddVertex(wsPts[i]));
            west.Add(ci2);

            // East Pts
            num = (int)(dist2 / TargetEdgeLength + 0.5);
            e2.DivideByCount(num, false, out esPts);
            // This takes the count, so every interior point of e2 is added, as on the south and
            // west sides.
            int En = esPts.GetUpperBound(0) + 1;

            east.Add(ci2);
            for (int i = 0; i < En; i++)
                east.Add(GetOrAddVertex(esPts[i]));
            east.Add(ci3);

            // North Pts
            num = (int)(dist3 / TargetEdgeLength + 0.5);
            e3.DivideByCount(num, false, out nsPts);
            int Nn = nsPts.GetUpperBound(0) + 1;

            north.Add(ci3);
            for (int i = 0; i < Nn; i++)
                north.Add(GetOrAddVertex(nsPts[i]));
            north.Add(ci0);

            // Stitch meshes together
            TriangulateFourSides(south, west, east, north);
        }
    }

    /// <summary>
    /// Returns a curve from p0 to p1. For a non-planar CurrentFace it cuts the face with the plane
    /// through p0 and p1 that contains the surface normal at the face point nearest their midpoint,
    /// so the curve follows the surface. Otherwise, or when the section is empty, the result is the
    /// straight segment.
    /// </summary>
    internal Curve CreateFaceCurve(Point3d p0, Point3d p1)
    {
        Point3d mid = BasicOpenNurbs.calcMidPoint(p0, p1);
        Curve line = new LineCurve(p0, p1);
        if (CurrentFace != null)
        {
            double u = 0.0;
            double v = 0.0;
            CurrentFace.ClosestPoint(mid, out u, out v);
            Vector3d n = CurrentFace.NormalAt(u, v);
            Plane pl = new Plane(p0, p1, p0 + n);
            Curve[] intCurve = new Curve[0];
            Point3d[] points;
            Intersection.BrepPlane(CurrentFace.DuplicateFace(false), pl, PlanarTolerance, out intCurve, out points);
            // Only the first intersection curve is used; if the plane section yields no curve the
            // straight segment is kept.
            if (intCurve == null || intCurve.Length == 0)
                return line;
            // The section curve is trimmed between the parameters nearest p0 and p1, ordered so
            // Trim receives an increasing interval; if Trim returns null the whole section curve
            // is kept.
            line = intCurve[0];
            line.ClosestPoint(p0, out v);
            line.ClosestPoint(p1, out u);
            Curve trimmed;
            if (u < v)
                trimmed = line.Trim(u, v);
            else
                trimmed = line.Trim(v, u);
            if (trimmed != null)
                line = trimmed;

            // The curve is reversed when needed so that it starts at the end nearer p0, letting
            // SubdivideEdge list points from a toward b.
            Point3d EndP = line.PointAtEnd;
            if (EndP.DistanceTo(p0) < line.PointAtStart.DistanceTo(p0)) line.Reverse();
        }
        return line;
    }

    /// <summary>
    ///  하나의 점으로 인덱스를 계산합니다. sametol 이내에 이미 있는 점이면 그 인덱스를 돌려주고, 없으면 새 점을 추가합니다.
    /// </summary>
    /// <param name="p"> 리스트에 추가할 좌표 </param>
    /// <returns> 좌표의 인덱스 </returns>
    internal int GetOrAddVertex(Point3d p)
    {
        // Each call scans all stored vertices and returns the first one within VertexTolerance of
        // p.
        for (int i = 0; i < VertexCount; i++)
        {
            Point3f mp = OutputMesh.Vertices[i];
            Point3d pp = new Point3d(mp.X, mp.Y, mp.Z);
            double dist = pp.DistanceTo(p);
            if (dist < VertexTolerance)
                return i;
        }

        // VertexCount has to equal the vertex count of OutputMesh. The new point is stored at that
        // index, and the post-increment returns that index before advancing the counter.
        OutputMesh.Vertices.SetVertex(VertexCount, p);

        return VertexCount++;
    }

    /// <summary>
    /// 두 점 사이를 면 위의 커브로 잇고 그리드 간격으로 나눈 점 인덱스 목록을 만든다
    /// </summary>
    /// <param name="a"> 시작점 인덱스 </param>
    /// <param name="b"> 끝점 인덱스 </param>
    /// <returns> 두점사이의 점 인덱스 목록 </returns>
    internal List<int>  SubdivideEdge(int a, int b)
    {

        Point3f pt0 = OutputMesh.Vertices[a];
        Point3f pt1 = OutputMesh.Vertices[b];

        Point3d p0 = new Point3d(pt0.X, pt0.Y, pt0.Z);
        Point3d p1 = new Point3d(pt1.X, pt1.Y, pt1.Z);

        Curve crv = CreateFaceCurve(p0, p1); // a-----------b

        // ndivide rounds length / TargetEdgeLength. Length 7 with size 2 gives 4, so 3 interior
        // points are added and the list holds 5 indices; with ndivide of 0 or 1 the list is just a
        // and b.
        double length = crv.GetLength();
        int ndivide = (int)(length / TargetEdgeLength + 0.5);
        List<int> Merger_Point = new List<int>(ndivide + 1);
        Merger_Point.Add(a);
        if (ndivide > 1)
        {
            double[] t;
            // The parameters exclude the ends, so there are ndivide - 1 of them, which is what the
            // decremented loop bound walks.
            t = crv.DivideByCount(ndivide, false);

            ndivide -= 1;
            for (int m = 0; m < ndivide; m++)
            {
                Merger_Point.Add(GetOrAddVertex(crv.PointAt(t[m])));
            }
        }
        Merger_Point.Add(b);
        return Merger_Point;
    }

    /// <summary>
    /// Fills a three-sided region given as index chains: s and n start at the same index, and w
    /// runs from the last of s to the last of n. The branches reassign the roles, reversing copies
    /// where a direction flips, so that n ends as a chain with the greatest count.
    /// </summary>
    internal void TriangulateEdges(List<int> s, List<int> n, List<int> w)
    {
        int sn = s.Count;
        int nn = n.Count;
        int wn = w.Count;
        int memCount = nn;
        List<int> mem = n;

        if (sn > nn)
        {
            if (sn > wn)
            {
                if (nn > wn)
                {
                    nn = sn;
                    n = s;
                    sn = memCount;
                    s = mem;
                    w = new List<int>(w);
                    w.Reverse();
                }
                else
                {
                    nn = sn;
                    n = new List<int>(s);
                    n.Reverse();
                    sn = wn;
                    s = w;
                    wn = memCount;
                    w = new List<int>(mem);
                    w.Reverse();
                }
            }
            else
            {
                s = new List<int>(s);
                s.Reverse();
                nn = wn;
                n = new List<int>(w);
                n.Reverse();
                wn = memCount;
                w = new List<int>(mem);
                w.Reverse();
            }
        }
        else if (nn >= wn)
        {
            if (sn < wn)
            {
                memCount = sn;
                mem = new List<int>(s);
                mem.Reverse();
                sn = wn;
                s = new List<int>(w);
                s.Reverse();
                wn = memCount;
                w = mem;
                n = new List<int>(n);
                n.Reverse();
            }
        }
        else
        {
            memCount = sn;
            mem = new List<int>(s);
            mem.Reverse();
            s = new List<int>(n);
            s.Reverse();
            sn = nn;
            nn = wn;
            n = new List<int>(w);
            n.Reverse();
            wn = memCount;
            w = mem;
        }

        // The columns start with a single-point column at the shared corner, followed by one
        // surface column from s[i] to n[i] for each interior index of s.
        List<List<int>> t = new List<List<int>>();
        t.Add(new List<int>(1));
        t[0].Add(s[0]);
        int i = 1;
        while (i < sn - 1)
        {
            t.Add(SubdivideEdge(s[i], n[i]));
            i++;
        }
        // If n has no points left beyond the columns, w closes the strip. Otherwise the rest of n
        // forms a smaller three-sided region bounded by w[0] to n[i], w, and n[i..], meshed
        // recursively. For sn 4 and nn 6, columns are built at i 1 and 2, then i = 3 < 5, so
        // linker holds n[3], n[4], n[5].
        if (i >= nn - 1)
        {
            t.Add(w);
        }
        else
        {
            List<int> mesher = SubdivideEdge(w[0], n[i]);
            t.Add(mesher);
            List<int> linker = new List<int>();
            for (int k = i; k < nn; k++)
            {
                linker.Add(n[k]);
            }
            TriangulateEdges(mesher, w, linker);
        }
        // Neighbouring columns are joined pairwise; the single-point first column yields a fan of
        // triangles.
        int count = t.Count - 1;
        for (i = 0; i < count; i++)
            StitchQuads(t[i], t[i + 1]);
    }

    /// <summary>
    /// Fills a four-sided region whose chains run head to tail in the order s, w, e, n. The
    /// branches rotate the roles while keeping that loop order, so that s becomes a chain with the
    /// greatest count and e lies opposite it, running the other way.
    /// </summary>
    internal void TriangulateFourSides(List<int> s, List<int> w, List<int> e, List<int> n)
    {
        int sn = s.Count;
        int wn = w.Count;
        int en = e.Count;
        int nn = n.Count;
        int i;
        int memCount = sn;
        List<int> mem = s;

        if (sn > wn)
        {
            if (sn > en)
            {
                if (sn <= nn)
                {
                    sn = nn;
                    s = n;
                    nn = en;
                    n = e;
                    en = wn;
                    e = w;
                    wn = memCount;
                    w = mem;
                }
            }
            else if (en > nn)
            {
                sn = en;
                s = e;
                en = memCount;
                e = mem;
                memCount = wn;
                mem = w;
                wn = nn;
                w = n;
                nn = memCount;
                n = mem;
            }
            else
            {
                sn = nn;
                s = n;
                nn = en;
                n = e;
                en = wn;
                e = w;
                wn = memCount;
                w = mem;
            }
        }
        else if (wn > en)
        {
            if (wn > nn)
            {
                sn = wn;
                s = w;
                wn = en;
                w = e;
                en = nn;
                e = n;
                nn = memCount;
                n = mem;
            }
            else
            {
                sn = nn;
                s = n;
                nn = en;
                n = e;
                en = wn;
                e = w;
                wn = memCount;
                w = mem;
            }
        }
        else if (en > nn)
        {
            sn = en;
            s = e;
            en = memCount;
            e = mem;
            memCount = wn;
            mem = w;
            wn = nn;
            w = n;
            nn = memCount;
            n = mem;
        }
        else
        {
            sn = nn;
            s = n;
            nn = en;
            n = e;
            en = wn;
            e = w;
            wn = memCount;
            w = mem;
        }

        List<List<int>> t = new List<List<int>>(en);
        // With equal counts on s and e, columns run from e, read backward, to the matching s
        // point, placed between n and the reversed w.
        if (en == sn)
        {
            // When w and n hold only their two corners, no columns are needed and s is stitched
            // directly to the reversed e as one row.
            if (wn == 2 && nn == 2)
            {
                e = new List<int>(e);
                e.Reverse();
                StitchQuads(s, e);
                return;
            }
            t.Add(n);
            for (i = 1; i < sn - 1; i++)
                t.Add(SubdivideEdge(e[en - 1 - i], s[i]));
            w = new List<int>(w);
            w.Reverse();
            t.Add(w);
            for (i = 0; i < sn - 1; i++)
                StitchQuads(t[i], t[i + 1]);
            return;
        }
        if (wn == 2 && nn == 2)
        {
            e = new List<int>(e);
            e.Reverse();
            StitchQuads(s, e);
            return;
        }

        // When s is longer than e, its surplus is split. The first offset points go to a
        // three-sided region on the left, en points face e across column strips, and the rest go
        // to a region on the right. For sn 9 and en 4, offset is 2, the strip covers s[2..5], and
        // the right region covers s[5..8].
        int offset = (sn - en) / 2;
        List<int> linker = new List<int>();
        for (i = offset; i >= 0; i--)
            linker.Add(s[i]);
        // mesher runs from the corner of n and e to s[offset]; together with n and linker
        // (s[offset] back to s[0]) it bounds the left region.
        List<int> mesher = SubdivideEdge(n[0], s[offset]);
        if (offset > 0)
            TriangulateEdges(mesher, n, linker);
        t.Add(mesher);
        for (i = 1; i < en; i++)
            t.Add(SubdivideEdge(e[en - i - 1], s[offset + i]));
        int count = t.Count - 1;
        for (i = 0; i < count; i++)
            StitchQuads(t[i], t[i + 1]);

        // The right region is bounded by the last column, w reversed in place to run from the end
        // of e to the end of s, and the remaining points of s.
        linker = new List<int>();
        for (i = offset + en - 1; i < sn; i++)
            linker.Add(s[i]);
        w.Reverse();
        if (sn - offset - en > 0)
            TriangulateEdges(t[en - 1], w, linker);
    }

    /// <summary>
    /// 두 점 열 사이를 사각형 면으로 잇고, 남는 점은 삼각형 면으로 잇는다
    /// </summary>
    private void StitchQuads(List<int> a, List<int> b)
    {
        int an = a.Count;
        int bn = b.Count;
        int nn = Math.Min(an, bn);
        // Quads join a[j-1], a[j] with b[j-1], b[j] while both lists have points. Surplus points
        // of the longer list fan as triangles to the last point of the shorter one, so a of 3 and
        // b of 1 gives two triangles around b[0].
        for (int j = 1; j < nn; j++)
            OutputMesh.Faces.AddFace(a[j], a[j - 1], b[j - 1], b[j]);

        if (an > nn)
        {
            for (int j = nn; j < an; j++)
                OutputMesh.Faces.AddFace(a[j], a[j - 1], b[nn - 1]);
        }
        else if (bn > nn)
        {
            for (int j = nn; j < bn; j++)
                OutputMesh.Faces.AddFace(a[nn - 1], b[j - 1], b[j]);
        }
        return;
    }
    #endregion

    #region variable
    /// <summary>
    /// Set for each face by FaceSrfToMesh and left null for planar faces.
    /// </summary>
    internal BrepFace CurrentFace;
    internal double TargetEdgeLength;
    internal double VertexTolerance;
    /// <summary>
    /// The constructor replaces this initial value.
    /// </summary>
    internal double PlanarTolerance = 0.000001;
    internal Mesh OutputMesh;
    /// <summary>
    /// Next free vertex index in OutputMesh, advanced only by GetOrAddVertex.
    /// </summary>
    internal int VertexCount;
    internal int ReservedCount;
    internal bool HasResult;

    #endregion
}
