/*
 * Mesh helpers built on RhinoCommon. The static methods read a mesh's boundary, project its
 * vertices onto a Brep, split quads into triangles and weld vertices. MeshEditor edits one mesh in
 * place through its own per-edge tables of sorted vertex pairs and face lists. Those tables are
 * built once from the mesh topology, and each collapse or split then updates them by hand so that
 * later lookups stay in step. A boundary edge is always one with exactly one connected face. Faces
 * that an edit makes obsolete are queued and removed together by DeleteModifiedFaces, which should
 * run after the last edit.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Geometry;
using Rhino;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;

internal static class MeshUtilities
{
    /// <summary>
    /// Compacts the mesh first so the recomputed vertex and face normals line up with the reindexed
    /// arrays, then recomputes both; it always returns true.
    /// </summary>
    internal static bool RebuildNormals(Mesh mesh)
    {
        mesh.Compact();
        mesh.Normals.ComputeNormals();
        mesh.FaceNormals.ComputeFaceNormals();
        return true;
    }

    // 1. 边线框架
    internal static List<LineCurve> GetTopologyEdgeCurves(Mesh mesh)
    {
        // One LineCurve is built per topology edge, so list position i matches topology edge i,
        // and coincident welded vertices give one shared curve rather than two.
        var edgeLines = new List<LineCurve>();
        var edges = mesh.TopologyEdges;

        int edgeCount = edges.Count; // 将函数调用的结果存储到变量中

        for (int i = 0; i < edgeCount; i++)
        {
            edgeLines.Add(new LineCurve(edges.EdgeLine(i)));
        }

        return edgeLines;
    }


    // 2. 边线顶点
    internal static List<Point3f> GetBoundaryVertices(Mesh mesh)
    {
        int nodeCount = mesh.Vertices.Count; // 将函数调用的结果存储到变量中

        // A topology vertex counts as boundary when any edge to a neighbour has a single face; the
        // break keeps each vertex to one entry. On a flat 2x2 grid of quads (3x3 vertices) the 8
        // outer points are returned and the centre, whose four edges each have two faces, is not.
        // Positions are returned, not indices.
        List<Point3f> nodes = new List<Point3f>();
        for (int i = 0; i < mesh.TopologyVertices.Count; i++)
        {
            Point3f p = mesh.TopologyVertices[i];

            // Each neighbour pair names one edge, which GetEdgeIndex looks up so its face count
            // can be read.
            int[] relvIndex = mesh.TopologyVertices.ConnectedTopologyVertices(i);
            if (relvIndex != null)
            {
                for (int j = 0; j < relvIndex.Length; j++)
                {
                    //拓扑边的关联面数量为1时，此边为外边
                    var facesNum = mesh.TopologyEdges.GetConnectedFaces(mesh.TopologyEdges.GetEdgeIndex(i, relvIndex[j]));
                    if (facesNum != null && facesNum.Length == 1)
                    {
                        nodes.Add(p);
                        break;
                    }
                }
            }
        }
        return nodes;
    }


    // 3. 边线框架+（取）外部分
    internal static List<LineCurve> GetBoundaryEdgeCurves(Mesh mesh)
    {
        // Applies the same single-face test per edge rather than per vertex; the 2x2 quad grid has
        // 12 edges, of which the 8 outer ones are returned. Endpoints come from topology vertices
        // and are widened from float to double.
        List<LineCurve> eLines = new List<LineCurve>();
        for (int i = 0; i < mesh.TopologyEdges.Count; i++)
        {
            var indexs = mesh.TopologyEdges.GetConnectedFaces(i);
            if (indexs != null && indexs.Length == 1)
            {
                IndexPair vertices = mesh.TopologyEdges.GetTopologyVertices(i);
                Point3f st = mesh.TopologyVertices[vertices.I];
                Point3f ed = mesh.TopologyVertices[vertices.J];
                var lc = new LineCurve(new Point3d(st.X, st.Y, st.Z), new Point3d(ed.X, ed.Y, ed.Z));
                eLines.Add(lc);
            }
        }
        return eLines;
    }


    // 4. MESH顶点投影到brep上
    internal static Mesh ProjectVerticesToBreps(Mesh meshData, Brep brep)
    {
        // Vertices are moved along the world Z direction only, and the Brep is treated as a
        // one-element list because the library call takes collections.
        var dir = Vector3d.ZAxis; // 3d方向向量
        // Needs an active Rhino document, since the tolerance is read from it.
        double tol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
        {
            for (int i = 0; i < meshData.Vertices.Count; i++)
            {
                var pt = meshData.Vertices[i];
                var p = new Point3d(pt.X, pt.Y, pt.Z);

                List<Point3d> lstP = new List<Point3d>();
                List<Brep> lstM = new List<Brep>();

                // One point per call keeps the result tied to vertex i; a vertex whose projection
                // finds nothing keeps its old position.
                lstP = new List<Point3d>() { p };
                lstM.Add(brep);

                //3dm网格顶点进行“投影”后
                // 投影Mesh到顶面，得到新的Mesh
                var pPtsS = Intersection.ProjectPointsToBreps(lstM, lstP, dir, tol);
                if (pPtsS != null && pPtsS.Length > 0)
                {
                    // When the line along Z meets the Brep more than once, only the first returned
                    // point is used.
                    meshData.Vertices.SetVertex(i, pPtsS[0]);
                }
            }
            // The input mesh is changed in place and the same instance is returned; its normals
            // are not recomputed here.
            return meshData;
        }
    }

    internal static Mesh SplitQuadsToTriangles(Mesh mesh, bool errorLog)
    {
        int count = mesh.Vertices.Count; // 将函数调用的结果存储到变量中
        int faceCount = mesh.Faces.Count; // 将函数调用的结果存储到变量中
                                          //temporaryContainer
        Mesh futureMesh = new Mesh();
        //Add Vertices
        for (int i = 0; i < count; i++)
        {
            // Vertices are copied in the same order, so the source face indices stay valid in the
            // new mesh.
            int index = futureMesh.Vertices.Add(mesh.Vertices[i]);
        }

        //add mesh quad or triangle!
        for (int n = 0; n < faceCount; n++)
        {
            MeshFace face = mesh.Faces.GetFace(n);
            // Invalid faces are dropped rather than copied.
            if (!face.IsValid()) continue;

            int p1 = face.A; int p2 = face.B; int p3 = face.C;
            if (face.IsTriangle)
            {
                futureMesh.Faces.AddFace(p1, p2, p3);
            }
            else
            {
                int p4 = face.D;
                // Compares squared diagonal lengths and cuts along the shorter one. For A(0,0,0)
                // B(2,0,0) C(3,1,0) D(0,1,0), AC² is 10 and BD² is 5, so the else branch cuts
                // along BD; a tie, as in a square, also goes to BD.
                if (Math.Pow(mesh.Vertices[p1].X - mesh.Vertices[p3].X, 2)
                    + Math.Pow(mesh.Vertices[p1].Y - mesh.Vertices[p3].Y, 2)
                    + Math.Pow(mesh.Vertices[p1].Z - mesh.Vertices[p3].Z, 2)
                    < Math.Pow(mesh.Vertices[p2].X - mesh.Vertices[p4].X, 2)
                    + Math.Pow(mesh.Vertices[p2].Y - mesh.Vertices[p4].Y, 2)
                    + Math.Pow(mesh.Vertices[p2].Z - mesh.Vertices[p4].Z, 2))
                {
                    // Both triangles keep the quad's A→B→C→D winding, so face orientation is
                    // preserved.
                    futureMesh.Faces.AddFace(p1, p2, p3);
                    futureMesh.Faces.AddFace(p3, p4, p1);
                }
                else
                {
                    futureMesh.Faces.AddFace(p1, p2, p4);
                    futureMesh.Faces.AddFace(p2, p3, p4);
                }
            }
        }

        // Normals are computed, and the mesh compacted, only when the flag is set.
        if (errorLog) RebuildNormals(futureMesh);
        return futureMesh;
    }

    internal static Mesh WeldVertices(Mesh mesh, double dist)
    {
        // The bounding box gives the octree its extent, so every vertex falls inside it.
        BoundingBox bb = mesh.GetBoundingBox(false);
        Mesh meshUpdated = new Mesh();

        // Maps each old vertex index to its index in the welded mesh.
        int[] rebuiltIndex = new int[mesh.Vertices.Count];
        {
            NodeOctTree tree = new NodeOctTree(dist, bb);
            int count = 0;
            for (int i = 0; i < mesh.Vertices.Count; i++)
            {
                Point3f vertex = mesh.Vertices[i];
                // A vertex that the tree reports as matching an earlier point reuses that point's
                // Id; otherwise it becomes a new vertex and is added to the tree under its new
                // index. If vertex 2 matches vertex 1, the map is [0,1,1] and the result has two
                // vertices.
                TreeNode node = tree.FindNodeAt(vertex);
                if (node == null)
                {
                    meshUpdated.Vertices.Add(vertex);
                    tree.AddPoint(count, vertex);
                    rebuiltIndex[i] = count++;
                }
                else
                {
                    rebuiltIndex[i] = node.Id;
                }
            }

            // Faces are rebuilt through the map with their corner count unchanged, and invalid
            // faces are skipped.
            for (int i = 0; i < mesh.Faces.Count; i++)
            {
                MeshFace face = mesh.Faces.GetFace(i);
                if (face.IsValid())
                {
                    int v0 = rebuiltIndex[face.A];
                    int v1 = rebuiltIndex[face.B];
                    int v2 = rebuiltIndex[face.C];
                    if (face.IsTriangle)
                    {
                        meshUpdated.Faces.AddFace(v0, v1, v2);
                    }
                    else
                    {
                        int v3 = rebuiltIndex[face.D];
                        meshUpdated.Faces.AddFace(v0, v1, v2, v3);
                    }
                }
            }
            // RebuildNormals also compacts the welded mesh before normals are computed.
            RebuildNormals(meshUpdated);
        }
        return meshUpdated;
    }

    /// <summary>
    /// Edits SourceMesh in place. Every edge index refers to the parallel EdgeVertices and
    /// EdgeFaces lists, which grow when quads are split and are never shrunk, so edge indices stay
    /// stable.
    /// </summary>
    internal class MeshEditor
    {
        internal Mesh SourceMesh;
        /// <summary>
        /// Per edge, the face indices that currently use it; emptied lists mark edges removed by a
        /// collapse.
        /// </summary>
        internal List<List<int>> EdgeFaces;
        /// <summary>
        /// Per edge, its two vertex indices stored as smaller then larger, the order that
        /// FindEdgeIndex relies on.
        /// </summary>
        internal List<int[]> EdgeVertices;
        internal bool[] BoundaryVertexFlags;
        internal int EdgeCount;
        internal int VertexCount;
        /// <summary>
        /// Start point for the next FindEdgeIndex search, moved to each hit so that nearby edges
        /// are found quickly.
        /// </summary>
        internal int CachedEdgeIndex;
        /// <summary>
        /// Static, so all editors share it; it alternates which endpoint survives when an interior
        /// edge is collapsed.
        /// </summary>
        internal static bool VertexMoveToggle;
        /// <summary>
        /// Faces queued for removal; they stay in the mesh until DeleteModifiedFaces.
        /// </summary>
        internal List<int> ModifiedFaces = new List<int>();

        internal MeshEditor(Mesh mesh)
        {
            this.SourceMesh = mesh;
            BuildEdgeData();
        }

        internal void BuildEdgeData()
        {
            // Reads counts once; EdgeCount is later raised by SplitQuad, while VertexCount is not
            // changed.
            this.EdgeCount = this.SourceMesh.TopologyEdges.Count;
            {
                this.EdgeVertices = new List<int[]>(this.EdgeCount);
                this.EdgeFaces = new List<List<int>>(this.EdgeCount);
                {
                    this.VertexCount = this.SourceMesh.Vertices.Count;
                    {
                        {
                            this.BoundaryVertexFlags = new bool[this.VertexCount];
                            for (int i = 0; i < this.EdgeCount; i++)
                            {
                                var l = this.SourceMesh.TopologyEdges.GetTopologyVertices(i);
                                // The pair is sorted so that, for example, topology vertices (7,3)
                                // are stored as {3,7}.
                                var min = l.I; var max = l.J;
                                if (max < min)
                                {
                                    var tmp = min;
                                    min = max;
                                    max = tmp;
                                }

                                EdgeVertices.Add(new int[] { min, max });
                                var connectIndex = SourceMesh.TopologyEdges.GetConnectedFaces(i);
                                // The connected faces are copied into a List so collapse and split
                                // can add, remove and replace entries.
                                this.EdgeFaces.Add(new List<int>(connectIndex));

                                // Both ends of a single-face edge are flagged as boundary.
                                if (connectIndex.Length == 1)
                                {
                                    BoundaryVertexFlags[min] = true;
                                    BoundaryVertexFlags[max] = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        internal bool IsBoundaryVertex(int i)
        {
            // Out-of-range indices, such as -1 from a failed lookup, read as interior.
            if (i < 0 || i >= this.VertexCount) return false;
            return this.BoundaryVertexFlags[i];
        }

        /// <summary>
        /// Sorts the pair to match the stored order, tries the cached edge, then searches outward
        /// on both sides of the cache before scanning the rest; a hit updates the cache and a miss
        /// returns -1. With 10 edges and cache 3, en is 3, so 2, 4, 1 and 5 are tried, then 0, then
        /// 6 to 9. EdgeVertices must not be empty.
        /// </summary>
        internal int FindEdgeIndex(int i, int j)
        {
            if (j < i)
            {
                int tmp = i;
                i = j;
                j = tmp;
            }

            if (this.EdgeVertices[this.CachedEdgeIndex][0] == i && this.EdgeVertices[this.CachedEdgeIndex][1] == j)
            {
                return this.CachedEdgeIndex;
            }

            int en = Math.Min(this.CachedEdgeIndex, this.EdgeCount - this.CachedEdgeIndex);

            for (int n1 = 1; n1 < en; n1++)
            {
                var r = this.CachedEdgeIndex - n1;
                if (this.EdgeVertices[r][0] == i && this.EdgeVertices[r][1] == j)
                {
                    this.CachedEdgeIndex = r;
                    return r;
                }

                r = this.CachedEdgeIndex + n1;
                if (this.EdgeVertices[r][0] == i && this.EdgeVertices[r][1] == j)
                {
                    this.CachedEdgeIndex = r;
                    return r;
                }
            }

            for (int n1 = this.CachedEdgeIndex - en, n2 = 0; n2 <= n1; n2++)
            {
                if (this.EdgeVertices[n2][0] == i && this.EdgeVertices[n2][1] == j)
                {
                    this.CachedEdgeIndex = n2;
                    return n2;
                }
            }
            for (int n1 = this.CachedEdgeIndex + en; n1 < this.EdgeCount; n1++)
            {
                if (this.EdgeVertices[n1][0] == i && this.EdgeVertices[n1][1] == j)
                {
                    this.CachedEdgeIndex = n1;
                    return n1;
                }
            }

            return -1;
        }

        /// <summary>
        /// Swaps the first occurrence of face for facenew; it returns false for an out-of-range
        /// edge or when face is not listed.
        /// </summary>
        internal bool ReplaceEdgeFace(int edge1, int face, int facenew)
        {
            if (edge1 < 0 || edge1 >= this.EdgeCount) return false;

            int num = this.EdgeFaces[edge1].Count;
            {

                for (int ind = 0; ind < num; ind++)
                {
                    if (this.EdgeFaces[edge1][ind] != face)
                    {
                        continue;
                    }
                    this.EdgeFaces[edge1][ind] = facenew;
                    return true;
                }
            }

            return false;
        }

        internal bool RemoveFaceFromEdge(int edge, int toremove)
        {
            if (edge < 0 || edge >= this.EdgeCount) return false;

            // List.Remove drops only the first occurrence, and true is returned even when the face
            // was not listed.
            this.EdgeFaces[edge].Remove(toremove);
            return true;
        }

        internal int GetEdgeFaceCount(int edge)
        {
            if (edge < 0 || edge >= this.EdgeCount) return 0;
            return this.EdgeFaces[edge].Count;
        }

        /// <summary>
        /// Merges two faces: removedEdge loses its faces, keptFace becomes (v1,v3,v2), edge v0-v3
        /// is emptied, and edge v2-v3 points to keptFace instead of removedFace. CondenseEf renames
        /// v0 to v3 on edge, and removedFace is queued for deletion. Edges v0-v3 and v2-v3 must
        /// exist, because a -1 index would throw.
        /// </summary>
        internal bool MergeFacePair(int v0, int v1, int v2, int v3, int keptFace, int removedFace, int edge, int removedEdge)
        {
            this.EdgeFaces[removedEdge].Clear();
            this.SourceMesh.Faces.SetFace(keptFace, v1, v3, v2);
            int index = this.FindEdgeIndex(v0, v3);
            this.EdgeFaces[index].Clear();
            index = this.FindEdgeIndex(v2, v3);
            this.ReplaceEdgeFace(index, removedFace, keptFace);
            this.CondenseEf(edge, v0, v3);
            this.ModifiedFaces.Add(removedFace);
            return true;
        }

        /// <summary>
        /// Returns the first of corners A, B, C that is neither va nor vb. For face (4,9,2) with va
        /// 9 and vb 4, A and B both match, so C=2 is returned. Only three corners are read, which
        /// is why callers split quads first.
        /// </summary>
        internal int GetOppositeVertex(int face, int va, int vb)
        {
            MeshFace mf = this.SourceMesh.Faces[face];
            int v = mf.A;
            if (v != va && v != vb) return v;

            v = mf.B;
            if (v == va || v == vb) return mf.C;
            return v;
        }

        /// <summary>
        /// Replaces endpoint vp0 with vp1 while keeping the smaller-then-larger order, writing
        /// through to the stored array. Edge {3,7} with vp0 3 and vp1 9 becomes {7,9}. It returns
        /// false when vp0 is not an endpoint.
        /// </summary>
        private bool CondenseEf(int edge1, int vp0, int vp1)
        {
            var ve = this.EdgeVertices[edge1];

            if (ve[0] == vp0)
            {
                if (vp1 < ve[1])
                {
                    this.EdgeVertices[edge1][0] = vp1;
                    return true;
                }
                this.EdgeVertices[edge1][0] = this.EdgeVertices[edge1][1];
                this.EdgeVertices[edge1][1] = vp1;
                return true;
            }

            if (ve[1] == vp0)
            {
                if (vp1 > ve[0])
                {
                    this.EdgeVertices[edge1][1] = vp1;
                }
                else
                {
                    this.EdgeVertices[edge1][1] = this.EdgeVertices[edge1][0];
                    this.EdgeVertices[edge1][0] = vp1;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Puts vKeep where vp0 was in the face's first three corners and returns the corner that
        /// is neither vp0 nor vp1, which is the next vertex around vp0; -1 means vp0 is absent.
        /// Face (5,8,2) with vp0 8, vKeep 3 and vp1 2 becomes (5,3,2) and returns 5.
        /// </summary>
        private int CondenseFe(int fi, int vp0, int vKeep, int vp1)
        {
            var face = SourceMesh.Faces[fi];

            if (face.A == vp0)
            {
                SourceMesh.Faces.SetFace(fi, vKeep, face.B, face.C);
                if (face.B == vp1) return face.C;
                return face.B;
            }
            if (face.B == vp0)
            {
                SourceMesh.Faces.SetFace(fi, face.A, vKeep, face.C);
                if (face.A == vp1) return face.C;
                else return face.A;
            }
            if (face.C == vp0)
            {
                SourceMesh.Faces.SetFace(fi, face.A, face.B, vKeep);
                if (face.B == vp1)
                {
                    return face.A;
                }
                else return face.B;
            }
            return (-1);
        }

        internal bool DeleteModifiedFaces()
        {
            int count = this.ModifiedFaces.Count;
            // Faces are removed from the highest index down so earlier removals do not shift
            // indices still waiting. Removal shifts later faces down while EdgeFaces keeps the old
            // numbers, so this is the last step after edits.
            this.ModifiedFaces.Sort();
            for (int i = count - 1; i >= 0; i--)
            {
                this.SourceMesh.Faces.RemoveAt(this.ModifiedFaces[i]);
            }
            return true;
        }

        /// <summary>
        /// Collapses an edge by merging one endpoint into the other. By default vb is removed and
        /// va kept. The edge's own faces are queued for deletion, and faces across the vanishing
        /// side edges move to the surviving side edges. The remaining faces and edges around the
        /// removed vertex are then renamed to the kept one. It returns false when a guard refuses
        /// the collapse.
        /// </summary>
        internal bool CollapseEdge(int edge)
        {
            if (edge < 0 || edge >= this.EdgeCount) return false;

            int va = this.EdgeVertices[edge][0];
            int vb = this.EdgeVertices[edge][1];
            int vRemove = vb;
            int vKeep = va;
            List<int> pending = new List<int>();

            // For an edge with two faces, both opposite corners must be boundary or both interior;
            // a mixed pair refuses the collapse.
            if (this.EdgeFaces[edge].Count == 2)
            {
                int opposite = this.GetOppositeVertex(this.EdgeFaces[edge][0], vRemove, vKeep);
                if (this.IsBoundaryVertex(opposite))
                {
                    opposite = this.GetOppositeVertex(this.EdgeFaces[edge][1], vRemove, vKeep);
                    if (!this.IsBoundaryVertex(opposite)) return false;
                }
                else
                {
                    opposite = this.GetOppositeVertex(this.EdgeFaces[edge][1], vRemove, vKeep);
                    if (this.IsBoundaryVertex(opposite)) return false;
                }
            }

            // An edge with both ends on the boundary is refused, and a boundary endpoint is kept
            // so the outline does not move.
            if (this.IsBoundaryVertex(va))
            {
                if (this.IsBoundaryVertex(vb)) return false;
            }
            else if (this.IsBoundaryVertex(vb))
            {
                vRemove = va;
                vKeep = vb;
            }
            else
            {
                Point3f pa = this.SourceMesh.Vertices[va];
                Point3f pb = this.SourceMesh.Vertices[vb];
                // Float midpoint: pa(0,0,0) and pb(2,4,0) give pm(1,2,0).
                Point3d pm = new Point3d((pa.X + pb.X) / 2f, (pa.Y + pb.Y) / 2f, (pa.Z + pb.Z) / 2f);
                // When the toggle is set, vb moves to the midpoint and va is removed; otherwise va
                // moves and vb is removed. Flipping the toggle alternates the survivor across
                // successive collapses.
                if (VertexMoveToggle)
                {
                    this.SourceMesh.Vertices.SetVertex(vb, pm);
                    vRemove = va;
                    vKeep = vb;
                    VertexMoveToggle = false;
                }
                else
                {
                    this.SourceMesh.Vertices.SetVertex(va, pm);
                    VertexMoveToggle = true;
                }
            }

            // Edges in handled have already been dealt with, so the later walk does not rename
            // their endpoints.
            List<int> handled = new List<int>();
            handled.Add(edge);
            int faceCount = this.EdgeFaces[edge].Count;
            List<int> clearedEdges = new List<int>();
            for (int n = 0; n < faceCount; n++)
            {
                int face = this.EdgeFaces[edge][n];
                if (this.SourceMesh.Faces[face].IsQuad)
                {
                    // Quads are split first so the opposite-vertex and corner lookups see
                    // triangles; va and vb are passed because SplitQuad accepts either order.
                    this.SplitQuad(face, va, vb);
                }
                // The face on the collapsing edge degenerates, so it is queued for deletion.
                this.ModifiedFaces.Add(face);
                int vOpp = this.GetOppositeVertex(face, vRemove, vKeep);
                // Within this face, side vRemove-vOpp disappears and side vKeep-vOpp survives.
                int removeEdge = this.FindEdgeIndex(vRemove, vOpp);
                int keepEdge = this.FindEdgeIndex(vKeep, vOpp);
                handled.Add(keepEdge);
                handled.Add(removeEdge);
                if (removeEdge >= 0)
                {
                    int count = this.EdgeFaces[removeEdge].Count;
                    for (int k = 0; k < count; k++)
                    {
                        // Each other face on the vanishing side moves to the surviving side, and
                        // its edge onward from vRemove seeds the walk around vRemove.
                        int other = this.EdgeFaces[removeEdge][k];
                        if (other == face) continue;

                        if (this.SourceMesh.Faces[other].IsQuad)
                        {
                            this.SplitQuad(other, vRemove, vOpp);
                        }
                        int vNext = this.GetOppositeVertex(other, vRemove, vOpp);
                        if (keepEdge >= 0)
                        {
                            this.EdgeFaces[keepEdge].Add(other);
                        }
                        int nextEdge = this.FindEdgeIndex(vRemove, vNext);
                        if (nextEdge >= 0)
                        {
                            pending.Add(nextEdge);
                        }
                    }
                    // The vanishing side's face list is cleared only at the end, because the loop
                    // above still reads it.
                    if (removeEdge != edge)
                    {
                        clearedEdges.Add(removeEdge);
                    }
                    if (keepEdge >= 0)
                    {
                        // The deleted face no longer borders the surviving side edge.
                        this.EdgeFaces[keepEdge].Remove(face);
                    }
                }
            }

            // The pending list grows while it is walked, so its count is read on each pass, and
            // Contains checks keep edges from being queued twice.
            for (int n = 0; n < pending.Count; n++)
            {
                int current = pending[n];
                // vOther is the endpoint of the current edge that is not vRemove.
                int vOther = this.EdgeVertices[current][0];
                if (vOther == vRemove)
                {
                    vOther = this.EdgeVertices[current][1];
                }
                if (!handled.Contains(current))
                {
                    // Renames vRemove to vKeep in the edge table unless the edge was already
                    // handled.
                    this.CondenseEf(current, vRemove, vKeep);
                }
                int count = this.EdgeFaces[current].Count;
                for (int k = 0; k < count; k++)
                {
                    int face = this.EdgeFaces[current][k];
                    // Faces already queued for deletion are skipped.
                    if (this.ModifiedFaces.Contains(face)) continue;

                    if (this.SourceMesh.Faces[face].IsQuad)
                    {
                        this.SplitQuad(face, vRemove, vOther);
                    }
                    // Renames the corner in the face and returns its third vertex, whose edge to
                    // vRemove continues the walk.
                    int vNext = this.CondenseFe(face, vRemove, vKeep, vOther);
                    if (vNext >= 0)
                    {
                        int nextEdge = this.FindEdgeIndex(vRemove, vNext);
                        if (nextEdge >= 0 && !pending.Contains(nextEdge) && !handled.Contains(nextEdge))
                        {
                            pending.Add(nextEdge);
                        }
                    }
                }
            }

            // The collapsed edge and the vanishing side edges end with empty face lists, and their
            // table entries stay in place.
            this.EdgeFaces[edge].Clear();
            for (int n = 0; n < clearedEdges.Count; n++)
            {
                this.EdgeFaces[clearedEdges[n]].Clear();
            }
            return true;
        }

        /// <summary>
        /// Cuts the quad along its shorter diagonal, with ties going to v1-v3 as in
        /// SplitQuadsToTriangles. The original index keeps the triangle holding side va-vb when
        /// that pair is a side of the quad. The other triangle gets index Faces.Count, and its two
        /// outer edges are repointed to it.
        /// </summary>
        internal int SplitQuad(int face, int va, int vb)
        {
            int fce = this.SourceMesh.Faces.Count;
            MeshFace mf = this.SourceMesh.Faces[face];
            int v0 = mf.A;
            int v1 = mf.B;
            int v2 = mf.C;
            int v3 = mf.D;
            Point3d p0 = new Point3d(this.SourceMesh.Vertices[v0]);
            Point3d p1 = new Point3d(this.SourceMesh.Vertices[v1]);
            Point3d p2 = new Point3d(this.SourceMesh.Vertices[v2]);
            Point3d p3 = new Point3d(this.SourceMesh.Vertices[v3]);
            bool used = false;

            // Here the cut is v0-v2, and used is set when va-vb is one of the two sides meeting at
            // v3.
            if (p0.DistanceTo(p2) < p1.DistanceTo(p3))
            {
                if (v0 == va)
                {
                    if (v3 == vb)
                    {
                        used = true;
                    }
                }
                else if (v0 == vb)
                {
                    if (v3 == va)
                        used = true;
                }
                else if (v2 == va)
                {
                    if (v3 == vb)
                    {
                        used = true;
                    }
                }
                else if (v2 == vb && v3 == va)
                {
                    used = true;
                }
                if (used)
                {
                    this.SourceMesh.Faces.SetFace(face, v0, v2, v3);
                    this.SourceMesh.Faces.SetFace(fce, v0, v1, v2);
                    int index = this.FindEdgeIndex(v0, v1);
                    this.ReplaceEdgeFace(index, face, fce);
                    index = this.FindEdgeIndex(v1, v2);
                    this.ReplaceEdgeFace(index, face, fce);
                }
                else
                {
                    this.SourceMesh.Faces.SetFace(face, v0, v1, v2);
                    this.SourceMesh.Faces.SetFace(fce, v0, v2, v3);
                    int index = this.FindEdgeIndex(v2, v3);
                    this.ReplaceEdgeFace(index, face, fce);
                    index = this.FindEdgeIndex(v3, v0);
                    this.ReplaceEdgeFace(index, face, fce);
                }
                // The diagonal becomes a new edge, stored in sorted order at the end of the table.
                if (v0 < v2)
                {
                    this.EdgeVertices.Add(new int[] { v0, v2 });
                }
                else
                {
                    this.EdgeVertices.Add(new int[] { v2, v0 });
                }
            }
            else
            {
                // Here the cut is v1-v3, and used is set when va-vb is one of the sides meeting at
                // v2. For a square quad (0,1,2,3) with va 1 and vb 2, the face becomes (1,2,3) and
                // the new face (0,1,3).
                if (v1 == va)
                {
                    if (v2 == vb)
                    {
                        used = true;
                    }
                }
                else if (v1 == vb)
                {
                    if (v2 == va)
                    {
                        used = true;
                    }
                }
                else if (v3 == va)
                {
                    if (v2 == vb)
                    {
                        used = true;
                    }
                }
                else if (v3 == vb && v2 == va)
                {
                    used = true;
                }
                if (used)
                {
                    this.SourceMesh.Faces.SetFace(face, v1, v2, v3);
                    this.SourceMesh.Faces.SetFace(fce, v0, v1, v3);
                    int index = this.FindEdgeIndex(v0, v1);
                    this.ReplaceEdgeFace(index, face, fce);
                    index = this.FindEdgeIndex(v0, v3);
                    this.ReplaceEdgeFace(index, face, fce);
                }
                else
                {
                    this.SourceMesh.Faces.SetFace(face, v0, v1, v3);
                    this.SourceMesh.Faces.SetFace(fce, v1, v2, v3);
                    int index = this.FindEdgeIndex(v1, v2);
                    this.ReplaceEdgeFace(index, face, fce);
                    index = this.FindEdgeIndex(v2, v3);
                    this.ReplaceEdgeFace(index, face, fce);
                }
                if (v1 < v3)
                {
                    this.EdgeVertices.Add(new int[] { v1, v3 });
                }
                else
                {
                    this.EdgeVertices.Add(new int[] { v3, v1 });
                }
            }

            // The diagonal edge's face list holds both halves, and the new face index is returned.
            this.EdgeCount++;
            this.EdgeFaces.Add(new List<int>(new int[] { face, fce }));
            return fce;
        }

        /// <summary>
        /// Places a new vertex, index equal to the old vertex count, at the edge midpoint and cuts
        /// each face on the edge into two triangles that share it. No edges to the new vertex are
        /// added to the tables.
        /// </summary>
        internal bool SplitEdgeAtMidpoint(int i)
        {
            if (i < 0 || i >= this.EdgeCount) return false;

            int v1 = this.EdgeVertices[i][0];
            int v2 = this.EdgeVertices[i][1];
            int vc = SourceMesh.Vertices.Count;
            Point3f p1 = this.SourceMesh.Vertices[v1];
            Point3f p2 = this.SourceMesh.Vertices[v2];
            Point3d pm = new Point3d((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2, (p1.Z + p2.Z) / 2);

            this.SourceMesh.Vertices.SetVertex(vc, pm);
            int fn = this.SourceMesh.Faces.Count;
            int num1 = this.EdgeFaces[i].Count;
            {
                for (int nind = 0; nind < num1; nind++)
                {
                    int face = this.EdgeFaces[i][nind];
                    MeshFace mf = SourceMesh.Faces[face];
                    if (mf.IsQuad)
                    {
                        // After a quad is split, new triangles are numbered after the face
                        // SplitQuad created, and the face is re-read as a triangle.
                        fn = this.SplitQuad(face, v1, v2) + 1;
                        mf = SourceMesh.Faces[face];
                    }
                    int v0, v3;
                    int v = mf.A;
                    // Finds the corner off the edge and keeps the original winding. Triangle
                    // (4,7,9) on edge {4,7}, with new vertex 20 and new face index 50, becomes
                    // (4,20,9) plus face 50 (20,7,9), and edge {7,9} then lists 50 instead of the
                    // original face.
                    if (v == v1 || v2 == v)
                    {
                        v = mf.B;
                        if (v == v1 || v2 == v)
                        {
                            v = mf.C;
                            v0 = mf.A;
                            v3 = mf.B;
                            this.SourceMesh.Faces.SetFace(fn, vc, v3, v);
                            int index = this.FindEdgeIndex(v3, v);
                            this.ReplaceEdgeFace(index, face, fn++);
                            this.SourceMesh.Faces.SetFace(face, v0, vc, v);
                        }
                        else
                        {
                            v3 = mf.C;
                            v0 = mf.A;
                            this.SourceMesh.Faces.SetFace(fn, v, v3, vc);
                            int index = this.FindEdgeIndex(v, v3);
                            this.ReplaceEdgeFace(index, face, fn++);
                            this.SourceMesh.Faces.SetFace(face, v0, v, vc);
                        }
                    }
                    else
                    {
                        v3 = mf.C;
                        v0 = mf.B;
                        this.SourceMesh.Faces.SetFace(fn, vc, v3, v);
                        int index = this.FindEdgeIndex(v, v3);
                        this.ReplaceEdgeFace(index, face, fn++);
                        this.SourceMesh.Faces.SetFace(face, v, v0, vc);
                    }
                }
            }
            return true;
        }
    }
}
