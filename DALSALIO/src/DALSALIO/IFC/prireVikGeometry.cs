/*
 * Models IFC tessellated geometry and topology representations that are read from and written to
 * STEP text, and turns triangulated face sets into Rhino meshes. Parsing runs through chained
 * static field readers. Each type's reader calls its base reader first and then takes its own
 * fields from a shared position index, and STPData writes fields in that same order so the output
 * can be read back. Face sets refer to their point and normal lists by step id and resolve them
 * through ModelContext.Entities when building geometry or tree nodes. A triangulated face set
 * builds its mesh once, caches it, and hands out copies.
 */
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace DALSALIO.IFC
{
    public abstract class IfcTessellatedItem : IfcGeometricRepresentationItem
    {
        protected IfcTessellatedItem() { }
        protected IfcTessellatedItem(IfcTessellatedItem o) : base(o) { }
        protected IfcTessellatedItem(STPModelData m, List<int> genData) : base(m, genData) { }

        /// <summary>
        /// Adds no fields of its own, so it only moves ipos past the geometric representation item
        /// fields.
        /// </summary>
        internal static void ReadItemFields(IfcTessellatedItem l, List<string> arrFields, ref int ipos)
        {
            IfcGeometricRepresentationItem.parseFields(l, arrFields, ref ipos);
        }
    }
    public abstract class IfcTessellatedFaceSet : IfcTessellatedItem
    {
        /// <summary>
        /// Step id of the point list that supplies the vertices; setVertices expects the entity at
        /// this id to be an IfcCartesianPointList3D.
        /// </summary>
        internal int CoordinatesId;
        /// <summary>
        /// Step id of the normals list. It stays 0 when no direction list is given, and
        /// RequestNodes treats any value of 0 or below as absent.
        /// </summary>
        internal int NormalsId;
        internal bool IsClosed;
        /// <summary>
        /// When set, BuildMesh gives each triangle a flat colour from this map.
        /// </summary>
        internal IfcIndexedColourMap ColourMap;
        /// <summary>
        /// Cache filled by the first BuildMesh call; later calls copy it instead of rebuilding.
        /// </summary>
        protected Mesh mMesh;
        protected IfcTessellatedFaceSet()
        { }
        protected IfcTessellatedFaceSet(IfcTessellatedFaceSet o) : base(o)
        {
            CoordinatesId = o.CoordinatesId;
            NormalsId = o.NormalsId;
            IsClosed = o.IsClosed;
        }
        /// <summary>
        /// Keeps only the step ids of the point and direction lists, so both must already carry
        /// their ids; a null direction list leaves NormalsId at 0.
        /// </summary>
        protected IfcTessellatedFaceSet(STPModelData m, IfcCartesianPointList3D pl, IfcDirectionList dl, bool closed, List<int> genData)
        : base(m, genData)
        {
            CoordinatesId = pl.StepId;
            if (dl != null)
            {
                this.NormalsId = dl.StepId;
            }
            this.IsClosed = closed;
        }
        /// <summary>
        /// After the base fields it reads the coordinates reference, then the normals reference,
        /// then the closed flag, which is the order STPData writes them; changing one order means
        /// changing the other.
        /// </summary>
        protected static void parseFields(IfcTessellatedFaceSet l, List<string> arrFields, ref int ipos)
        {
            IfcTessellatedItem.ReadItemFields(l, arrFields, ref ipos);
            l.CoordinatesId = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
            l.NormalsId = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
            l.IsClosed = UtilityIFC.Options.ParseFlag(arrFields[ipos++]);
        }
        internal override string STPData()
        {
            return base.STPData() +
            "," + UtilityIFC.Options.FormatRefValue(CoordinatesId) +
            "," + UtilityIFC.Options.FormatRefValue(NormalsId) +
            "," + UtilityIFC.Options.FormatBool(IsClosed);
        }
        /// <summary>
        /// Called on an empty mesh, point i of the list becomes vertex i, which the zero-based face
        /// indices added in BuildMesh rely on.
        /// </summary>
        protected void setVertices(Mesh m)
        {
            IfcCartesianPointList3D pl = ModelContext.Entities[CoordinatesId] as IfcCartesianPointList3D;
            m.Vertices.AddVertices(pl.Points3d);
        }

        /// <summary>
        /// Ignores the requested expand value and always asks the base to expand the node.
        /// </summary>
        public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, true);
        }

        public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Adds the point list, and the normals list when NormalsId is positive, as collapsed
            // child nodes.
            ModelContext.Entities[CoordinatesId].RequestRootNode(node, false);
            if (NormalsId > 0)
                ModelContext.Entities[NormalsId].RequestRootNode(node, false);
        }
    }

    /// <summary>
    /// Shape model whose item is a topological entity. Each typed constructor passes a fixed type
    /// label (Tessellation, Edge, Face or Vertex), while the keyword is the same for all of them.
    /// </summary>
    public class IfcTopologyRepresentation : IfcShapeModel
    {
        public override string KeyWord { get { return TopologyKeyword; } }
        internal IfcTopologyRepresentation() { }
        internal IfcTopologyRepresentation(IfcTopologyRepresentation a) : base(a) { }
        internal IfcTopologyRepresentation(IfcConnectedFaceSet a, string b, List<int> c) : base(a, b, "Tessellation", c) { }
        internal IfcTopologyRepresentation(IfcEdge a, string b, List<int> c) : base(a, b, "Edge", c) { }
        internal IfcTopologyRepresentation(IfcFace a, string b, List<int> c) : base(a, b, "Face", c) { }
        internal IfcTopologyRepresentation(IfcVertex a, string b, List<int> c) : base(a, b, "Vertex", c) { }

        internal static IfcTopologyRepresentation Parse(string strDef)
        {
            IfcTopologyRepresentation ifcrep = new IfcTopologyRepresentation();
            int i = 0;
            ReadTopologyFields(ifcrep, UtilityIFC.Options.Split(strDef), ref i);
            return ifcrep;
        }

        /// <summary>
        /// Adds no fields beyond the shape model, so Parse is just the base reader run over the
        /// split definition from field 0.
        /// </summary>
        internal static void ReadTopologyFields(IfcTopologyRepresentation l, List<string> arrFields, ref int ipos)
        {
            IfcShapeModel.parseFields(l, arrFields, ref ipos);
        }

        /// <summary>
        /// Chooses the constructor from the item's runtime type, testing connected face set, edge,
        /// face and vertex in that order, with an empty identifier; any other item gives null,
        /// which callers must handle.
        /// </summary>
        internal static IfcTopologyRepresentation FromTopologicalItem(IfcTopologicalRepresentationItem item, List<int> grp)
        {
            IfcConnectedFaceSet cs;
            IfcEdge edge;
            IfcFace face;
            IfcVertex vertex;
            if ((cs = item as IfcConnectedFaceSet) != null) return new IfcTopologyRepresentation(cs, "", grp);
            else if ((edge = item as IfcEdge) != null) return new IfcTopologyRepresentation(edge, "", grp);
            else if ((face = item as IfcFace) != null) return new IfcTopologyRepresentation(face, "", grp);
            else if ((vertex = item as IfcVertex) != null) return new IfcTopologyRepresentation(vertex, "", grp);
            else return null;
        }

        /// <summary>
        /// With no items yet, the item's id is appended. Otherwise the first item keeps its slot:
        /// the old entity is destructed, and the new item takes over its step id and replaces it in
        /// ModelContext.Entities, so ItemIds needs no change. Both branches return true.
        /// </summary>
        internal Boolean BindTopologyItem(IfcTopologicalRepresentationItem item, Boolean bDestruct)
        {
            if (this.Items.Count == 0) this.ItemIds.Add(item.StepId);
            else
            {
                IfcRepresentationItem newItem = ModelContext.Entities[ItemIds[0]] as IfcRepresentationItem;
                newItem.Destruct(bDestruct);
                item.StepId = newItem.StepId;
                ModelContext.Entities[item.StepId] = item;
            }
            return true;
        }
        internal static string TopologyKeyword = "IFCTOPOLOGYREPRESENTATION";
    }

    /// <summary>
    /// Triangle list whose index triples are 1-based into the point list, as FromMesh writes them
    /// and BuildMesh reads them.
    /// </summary>
    public class IfcTriangulatedFaceSet : IfcTessellatedFaceSet
    {
        public override string KeyWord { get { return TriangulatedKeyword; } }
        /// <summary>
        /// Each triple holds three 1-based point indices for one triangle; for example, (1,2,3)
        /// becomes the mesh face (0,1,2).
        /// </summary>
        internal Tuple<int, int, int>[] Coordinates = new Tuple<int, int, int>[] { };
        /// <summary>
        /// Optional normal index triples; an empty array means no normals, and STPData then writes
        /// $ for them.
        /// </summary>
        internal Tuple<int, int, int>[] Normals = new Tuple<int, int, int>[] { };
        internal IfcTriangulatedFaceSet() { }
        internal IfcTriangulatedFaceSet(IfcTriangulatedFaceSet a) : base(a)
        {
            // The array references are shared with the source rather than copied, so replacing an
            // element in one object's array shows up in the other.
            this.Coordinates = a.Coordinates;
            this.Normals = a.Normals;
        }

        /// <summary>
        /// Public form that starts a fresh empty group list; normals may be null, which keeps the
        /// empty default.
        /// </summary>
        public IfcTriangulatedFaceSet(STPModelData m, IfcCartesianPointList3D pl, IfcDirectionList dl, bool closed,
            IEnumerable<Tuple<int, int, int>> coords, IEnumerable<Tuple<int, int, int>> normals) :
            base(m, pl, dl, closed, new List<int>())
        {
            this.Coordinates = coords.ToArray();
            if (normals != null)
                this.Normals = normals.ToArray();
        }
        internal IfcTriangulatedFaceSet(STPModelData m, IfcCartesianPointList3D pl, IfcDirectionList dl, bool closed,
            IEnumerable<Tuple<int, int, int>> coords, IEnumerable<Tuple<int, int, int>> normals, List<int> grp) :
            base(m, pl, dl, closed, grp)
        {
            this.Coordinates = coords.ToArray();
            if (normals != null)
                this.Normals = normals.ToArray();
        }
        /// <summary>
        /// Separates the scalar fields from the two bracketed triple lists by searching for markers
        /// rather than splitting on commas, because the lists contain commas of their own.
        /// </summary>
        internal static IfcTriangulatedFaceSet Parse(string strDef)
        {
            IfcTriangulatedFaceSet ifctri = new IfcTriangulatedFaceSet();

            // The definition holds a coordinate list and a normal list, each opening with ",((".
            // The first ",(" marks the coordinates, and a ",((" after it marks the normals.
            int ipos = strDef.IndexOf(",(");
            {
                int normEnd = 2;
                // A definition ending in "()" has an empty normal list, so normEnd stays 2 and the
                // coordinate substring drops the trailing ",()". For a tail ",((1,2,3)),()" of 13
                // characters from ipos, the coordinate length is 13 - 2 - 1 = 10, which gives
                // ",((1,2,3))".
                if (!strDef.EndsWith("()"))
                {
                    int faceStart = strDef.IndexOf(",((", ipos + 1);
                    if (faceStart > ipos)
                    {
                        // Counts everything from the ",((" to the end, less one character.
                        // The coordinate substring below leaves this span out.
                        normEnd = strDef.Length - faceStart - 1;
                        // Worked case: for a tail ",((1,2,3)),((4,5,6))" of 20 characters from
                        // ipos, faceStart is ipos + 10 and normEnd is 20 - 10 - 1 = 9. The normals
                        // substring is then ",((4,5,6)" without its final parenthesis, and the
                        // coordinate substring below is 20 - 9 - 1 = 10 characters, ",((1,2,3))".
                        ifctri.Normals = UtilityIFC.Options.ParseIntTriples(strDef.Substring(faceStart, normEnd));
                    }
                }
                // Fields come before the first ",(".
                string fields = strDef.Substring(0, ipos);
                int i = 0;
                // The prefix supplies the item fields plus the coordinates id, normals id and
                // closed flag, in the order parseFields expects.
                parseFields(ifctri, UtilityIFC.Options.Split(fields), ref i);
                ifctri.Coordinates = UtilityIFC.Options.ParseIntTriples(strDef.Substring(ipos, strDef.Length - ipos - normEnd - 1));
            }
            return ifctri;
        }

        /// <summary>
        /// Appends the coordinate triples in bracketed form after the base fields, then either ",$"
        /// when there are no normals or the normal triples in the same form. For example,
        /// coordinates (1,2,3),(2,3,4) with no normals give ",((1,2,3),(2,3,4)),$". The first
        /// coordinate is read without a length check, so Coordinates must hold at least one triple.
        /// </summary>
        internal override string STPData()
        {
            StringBuilder sb = new StringBuilder();
            var coord = Coordinates[0];
            sb.Append(",((" + coord.Item1 + "," + coord.Item2 + "," + coord.Item3 + ")");
            for (int i = 1; i < Coordinates.Length; ++i)
            {
                var c = Coordinates[i];
                sb.Append(",(" + c.Item1 + "," + c.Item2 + "," + c.Item3 + ")");
            }
            if (Normals.Length == 0)
                sb.Append("),$");
            else
            {
                var norm = Normals[0];
                sb.Append("),((" + norm.Item1 + "," + norm.Item2 + "," + norm.Item3 + ")");
                for (int i = 1; i < Normals.Length; ++i)
                {
                    var n = Normals[i];
                    sb.Append(",(" + n.Item1 + "," + n.Item2 + "," + n.Item3 + ")");
                }
                sb.Append(")");
            }
            return base.STPData() + sb.ToString();
        }

        /// <summary>
        /// Returns null as soon as any face is a quad, so only meshes made entirely of triangles
        /// convert.
        /// </summary>
        internal static IfcTriangulatedFaceSet FromMesh(STPModelData model, Mesh m, List<int> grp)
        {
            foreach (MeshFace mf in m.Faces)
            {
                if (mf.IsQuad)
                {
                    return null;
                }
            }
            // Copies each vertex into a double-precision point for the new point list and keeps
            // the vertex order, so face indices stay valid.
            Point3d[] p3ds = new Point3d[m.Vertices.Count];
            for (int i = 0; i < m.Vertices.Count; ++i)
            {
                var v = m.Vertices[i];
                p3ds[i] = new Point3d(v.X, v.Y, v.Z);
            }

            Tuple<int, int, int>[] pn3tris = new Tuple<int, int, int>[m.Faces.Count];
            for (int i = 0; i < m.Faces.Count; ++i)
            {
                MeshFace mf = m.Faces[i];
                // Shifts Rhino's 0-based vertex indices to the 1-based form that BuildMesh undoes;
                // face (0,1,2) is stored as (1,2,3).
                pn3tris[i] = new Tuple<int, int, int>(mf.A + 1, mf.B + 1, mf.C + 1);
            }

            // No normals are written, the closed flag comes from Mesh.IsClosed, and the same group
            // list goes to both new entities.
            var ret = new IfcTriangulatedFaceSet(model, new IfcCartesianPointList3D(model, p3ds, grp),
                null, m.IsClosed, pn3tris, null, grp);
            return ret;
        }

        public override GeometryBase getGeom(bool precise)
        {
            return BuildMesh();
        }
        /// <summary>
        /// Builds the mesh on the first call and caches it. Every call returns a duplicate, so
        /// callers can transform or scale the result without altering the cache.
        /// </summary>
        internal Mesh BuildMesh()
        {
            if (this.mMesh != null) return this.mMesh.DuplicateMesh();

            this.mMesh = new Mesh();

            foreach (Tuple<int, int, int> pn3 in this.Coordinates)
            {
                // Faces are added before any vertices exist; setVertices fills them in afterwards,
                // so 1-based index n lands on point n of the list.
                this.mMesh.Faces.AddFace(pn3.Item1 - 1, pn3.Item2 - 1, pn3.Item3 - 1);
            }
            setVertices(this.mMesh);

            if (this.ColourMap != null)
            {
                // Unwelding with an almost zero angle splits shared vertices along edges where
                // faces meet at any noticeable angle. Those faces then get their own vertices, so
                // one face's colour does not spread onto its neighbours.
                this.mMesh.Unweld(1e-05, true);
                List<System.Drawing.Color> colors = ColourMap.GetColours();
                for (int i = 0; i < this.mMesh.Vertices.Count; ++i)
                {
                    // One empty colour per vertex makes the colour list match the vertex count
                    // before SetColor writes by index.
                    this.mMesh.VertexColors.Add(System.Drawing.Color.Empty);
                }
                int iPos = 0;
                foreach (var mf in this.mMesh.Faces)
                {
                    // Colour indices come one per face, in face order, and are 1-based, so an
                    // index of 2 picks colors[1]. All three vertices of the triangle get that
                    // colour, which shades the face flat.
                    var newColour = colors[ColourMap.ColourIndices[iPos++] - 1];
                    this.mMesh.VertexColors.SetColor(mf.A, newColour);
                    this.mMesh.VertexColors.SetColor(mf.B, newColour);
                    this.mMesh.VertexColors.SetColor(mf.C, newColour);
                }
            }

            return this.mMesh.DuplicateMesh();
        }
        /// <summary>
        /// Applies the placement transform first and then scales about the origin, so translations
        /// are scaled too: a mesh moved by 1000 with scale 0.001 ends up 1 unit from the origin.
        /// One mesh is added to the active document, and its id is the only entry returned.
        /// </summary>
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, Rhino.DocObjects.ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            var ret = new List<Guid>();
            Mesh m = this.BuildMesh();
            m.Transform(tr);
            m.Scale(scale);
            ret.Add(RhinoDoc.ActiveDoc.Objects.AddMesh(m, atts));
            return ret;
        }
        /// <summary>
        /// The voids are ignored; the mesh is added without any subtraction.
        /// </summary>
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, Rhino.DocObjects.ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
        {
            return AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);
        }

        internal static string TriangulatedKeyword = "IFCTRIANGULATEDFACESET";
    }
}
