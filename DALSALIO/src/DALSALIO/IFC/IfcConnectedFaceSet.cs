/*
 * Holds an IFC connected face set as an ordered list of face step ids, resolved through the
 * model's entity table whenever faces are needed. Rhino geometry comes in through three routes:
 * planar polyloop faces for faceted breps, advanced faces with shared vertex points and edge
 * curves, or polygons taken from a mesh. The route is chosen in convertBrep. Going back to Rhino,
 * getBrep and getMesh rebuild geometry from the faces and cache it in mBrep and mMesh, and
 * AddRhino and getGeom choose between brep and mesh output. STPData and Parse write and read the
 * id list, and Optimize can replace groups of coplanar single-bound faces with their merged
 * outlines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DALSALIO.DALSALIORhino;
using DALSALIO.Forms;
using DALSALIO.Geometry;

using Rhino;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;


namespace DALSALIO.IFC
{
  /// <summary>
  /// Stores faces as ids rather than objects, so CfsFaces builds a new list on every read, and ids
  /// that don't resolve to an IfcFace come back as null entries.
  /// </summary>
  public class IfcConnectedFaceSet : IfcTopologicalRepresentationItem
  {
    public override string KeyWord
    {
      get { return StpKeyword; }
    }
    internal static string StpKeyword = "IFCCONNECTEDFACESET";
    
    // attributes
    public List<IfcFace> CfsFaces { get { return mCfsFaces.ConvertAll<IfcFace>(x => ifcStep.allEntities[x] as IfcFace); } }
    /// <summary>
    /// Order matters: STPData writes the ids in this order, and isDuplicate compares faces pairwise
    /// by position.
    /// </summary>
    private List<int> mCfsFaces = new List<int>();

    // optional members due to conversions from rhino
    internal Mesh mMesh;
    /// <summary>
    /// Cache filled by getBrep. Callers always receive a duplicate, so transforming or scaling a
    /// returned brep leaves the cache untouched.
    /// </summary>
    private Brep mBrep;


    //Constructors
    internal IfcConnectedFaceSet()
    { }

    internal IfcConnectedFaceSet (IfcConnectedFaceSet c) : base(c)
    {
      // Copies the id list, so both sets reference the same face entities but can change their
      // lists independently.
      mCfsFaces = new List<int>(c.mCfsFaces.ToArray());
    }

    /// <summary>
    /// The model is taken from the first face, so an empty list throws here; Convert only calls
    /// this when at least one face exists.
    /// </summary>
    internal IfcConnectedFaceSet(List<IfcFace> faces, List<int> genData) : base(faces[0].ifcStep, genData)
    {
      mCfsFaces = faces.ConvertAll<int>(x => x.StepId);
    }

    internal IfcConnectedFaceSet(STPModelData m, Mesh mesh, List<int> genData) : base(m, genData)
    {
      mCfsFaces = ConvertMesh(m, mesh, genData).ConvertAll<int>(x => x.StepId);
      // A copy of the source mesh is kept so getMesh can return it directly instead of rebuilding
      // a mesh from the polyloop faces.
      mMesh = mesh.DuplicateMesh();
    }

    internal IfcConnectedFaceSet(STPModelData m, Brep brep, List<int> genData) : base(m, genData)
    {
      mCfsFaces = AdoptBrep(m, brep, genData).ConvertAll<int>(x=> x.StepId);
    }

    /// <summary>
    /// Works on a duplicate so the caller's brep is not modified, after splitting kinky faces and
    /// shrinking faces. Every brep vertex is registered in an octree at model tolerance, keyed by
    /// the vertex point's step id. Later edge endpoints within tolerance of a stored point
    /// therefore reuse that entity instead of creating a new one.
    /// </summary>
    internal static List<IfcFace> AdoptBrep(STPModelData m, Brep brep, List<int> genData)
    {
      double tol = m.Tolerance;
      List<IfcFace> result = new List<IfcFace>();
      Brep b = brep.DuplicateBrep();
      b.Faces.SplitKinkyFaces();
      b.Faces.ShrinkFaces();
      
      RMA.OpenNURBS.OnBrep ob = GeometryConverter.BrepToOn(b);

      // handle vertices
      int n = ob.m_V.Count();
      NodeOctTree ocTree = new NodeOctTree(tol);
      List<IfcVertexPoint> vertexPoints = new List<IfcVertexPoint>();
      for (int i = 0; i < n; i++)
      { RMA.OpenNURBS.OnBrepVertex v = ob.m_V[i];
        Point3d p = new Point3d(v.point.x, v.point.y, v.point.z);
        IfcVertexPoint vp = new IfcVertexPoint(m, p, genData);
        vertexPoints.Add(vp);
        // The node id is the vertex point's step id, which lets later lookups turn a found node
        // back into the entity through m.allEntities.
        ocTree.addNode(vp.StepId, p);
      }

      // handle edges
      n = ob.m_E.Count();
      List<IfcEdgeCurve> edges = new List<IfcEdgeCurve>();
      // With a single 3D curve, only the first edge's curve is read. A polycurve is split into one
      // edge per segment, chained end to start; three segments give edges v0–v1, v1–v2 and v2–v3.
      if (ob.m_C3.Count() == 1)
      { Curve c = GeometryConverter.OnToCurve(ob.m_C3[ob.m_E[0].m_c3i]);
        PolyCurve pc = c as PolyCurve;
        if (pc != null)
        { TreeNode node = ocTree.FindNode(pc.PointAtStart);
          IfcVertexPoint vp1;
          if (node == null)
          { vp1 = new IfcVertexPoint(m, pc.PointAtStart, genData);
            vertexPoints.Add(vp1);
            node = ocTree.addNode(vp1.StepId, pc.PointAtStart);
          }
          // Reads the entity back by node id, so vp1 is the stored vertex whether it was just
          // created or found within tolerance.
          vp1 = m.allEntities[node.Id] as IfcVertexPoint;
          for (int p = 0; p < pc.SegmentCount; p++)
          { Curve sc = pc.SegmentCurve(p);
            IfcVertexPoint vp2;
            node = ocTree.FindNode(sc.PointAtEnd);
            if (node == null)
            { vp2 = new IfcVertexPoint(m, sc.PointAtEnd, genData);
              vertexPoints.Add(vp2);
              node = ocTree.addNode(vp2.StepId, sc.PointAtEnd);
            }
            vp2 = m.allEntities[node.Id] as IfcVertexPoint;
            edges.Add(new IfcEdgeCurve(IfcBoundedCurve.CreateWithTolerance(m, sc, tol, genData), vp1, vp2, genData));
            // The end of this segment becomes the start of the next, so consecutive edges share a
            // vertex entity.
            vp1 = vp2;
          }
        }
        else
        { IfcVertexPoint vp1 = null, vp2 = null; // take care of periodic edges
          // For a closed curve, start and end fall within tolerance of each other and resolve to
          // the same vertex point entity.
          TreeNode node = ocTree.FindNode(c.PointAtStart);
          if (node == null)
          { vp1 = new IfcVertexPoint(m, c.PointAtStart, genData);
            vertexPoints.Add(vp1);
            node = ocTree.addNode(vp1.StepId, c.PointAtStart);
          }
          else
          { vp1 = m.allEntities[node.Id] as IfcVertexPoint;
          }
          node = ocTree.FindNode(c.PointAtEnd);
          if (node == null)
          { vp2 = new IfcVertexPoint(m, c.PointAtEnd, genData);
            vertexPoints.Add(vp2);
            node = ocTree.addNode(vp2.StepId, c.PointAtEnd);
          }
          else
          { vp2 = m.allEntities[node.Id] as IfcVertexPoint;
          }

          edges.Add(new IfcEdgeCurve(IfcBoundedCurve.CreateWithTolerance(m, c, tol, genData), vp1, vp2, genData));
        }
      }
      else
      { for (int e = 0; e < n; e++)
        {
          // One entry is added per brep edge, so edges[j] matches edge index j when trims look up
          // their edge through m_edge_index.
          var edge = ob.m_E[e];
          Curve c = GeometryConverter.OnToCurve(ob.m_C3[edge.m_c3i]);
          TreeNode node = ocTree.FindNode(c.PointAtStart);
          TreeNode node2 = ocTree.FindNode(c.PointAtEnd);
          if (node == null)
          { IfcVertexPoint vp = new IfcVertexPoint(m, c.PointAtStart, genData);
            node = ocTree.addNode(vp.StepId, c.PointAtStart);
          }
          if (node2 == null)
          { IfcVertexPoint vp = new IfcVertexPoint(m, c.PointAtEnd, genData);
            node2 = ocTree.addNode(vp.StepId, c.PointAtEnd);
          }
          IfcVertexPoint vp1 = m.allEntities[node.Id] as IfcVertexPoint;
          IfcVertexPoint vp2 = m.allEntities[node2.Id] as IfcVertexPoint;
          IfcBoundedCurve ifcCurve = IfcBoundedCurve.CreateWithTolerance(m, c, tol, genData);
          // A null is stored when the curve cannot be converted, which keeps the list aligned with
          // the edge indexes; the face loops below skip null entries.
          edges.Add(ifcCurve!=null? new IfcEdgeCurve(ifcCurve, vp1, vp2, genData) : null);
        }
      }
      
      // handle faces
      for (int f=0; f<b.Faces.Count; f++)
      {
        // The same index f is used for the OpenNURBS face and the RhinoCommon face b.Faces[f].
        var face = ob.m_F[f];
        var loop = face.OuterLoop();
        // Faces without an outer loop produce no IFC face.
        if (loop == null)
          continue;
        
        List<IfcOrientedEdge> edgeLoop = new List<IfcOrientedEdge>();
        n = loop.m_ti.Count();
        for (int i = 0; i < n; i++)
        {
          var trim = ob.m_T[loop.m_ti[i]];
          var edge = trim.Edge();
          if (edge == null)
            continue;
          int j = edge.m_edge_index;
          var ifcEdge = edges[j];
          // An edge is used in its curve direction (orientation true) unless the trim runs against
          // the 3D edge.
          if (ifcEdge != null)
            edgeLoop.Add(new IfcOrientedEdge(ifcEdge, trim.m_bRev3d == false, genData));
        }
        // A face whose outer loop yields no convertible edges is dropped entirely.
        if (edgeLoop.Count == 0)
          continue;
        IfcEdgeLoop outerLoop = new IfcEdgeLoop(edgeLoop, genData);
        IfcFaceOuterBound outerBound = new IfcFaceOuterBound(outerLoop, true, genData);
        List<IfcFaceBound> bounds = new List<IfcFaceBound>();
        bounds.Add(outerBound);

        // handle inner loops
        n = face.LoopCount();
        for (int i=0;i<n;i++)
        {
          var l = face.Loop(i);
          // The outer loop was already emitted as the outer bound; every other loop becomes a
          // plain inner bound.
          if (l.m_loop_index == loop.m_loop_index)
            continue;
          edgeLoop = new List<IfcOrientedEdge>();
          int tc = l.m_ti.Count();
          for (int j=0;j<tc;j++)
          {
            var trim = ob.m_T[l.m_ti[j]];
            var edge = trim.Edge();
            if (edge == null || edges[edge.m_edge_index] == null)
              continue;
            edgeLoop.Add(new IfcOrientedEdge(edges[edge.m_edge_index], trim.m_bRev3d == false, genData));
          }
          var eLoop = new IfcEdgeLoop(edgeLoop, genData);
          var iOuterBound = new IfcFaceBound(eLoop, true, genData);
          bounds.Add(iOuterBound);
        }

        var surface = IfcSurface.FromSurface(m, b.Faces[f].DuplicateSurface(), tol, genData);

        // The face's sense flag is the inverse of the Rhino face's OrientationIsReversed.
        IfcAdvancedFace advFace = new IfcAdvancedFace(bounds, surface, !b.Faces[f].OrientationIsReversed, genData);
        result.Add(advFace);
      }
      return result;
    }

    /// <summary>
    /// Starts from a default box and unions each face's box into it; with no faces the default box
    /// is returned as is.
    /// </summary>
    public override BoundingBox GetBoundingBox(bool accurate)
    { BoundingBox bb = new BoundingBox();
      foreach (var face in CfsFaces)
        bb.Union(face.GetBoundingBox(accurate));
      return bb;
    }

    internal static IfcConnectedFaceSet Convert(STPModelData m, Brep brep, double meshTol, List<int> genData)
    {
      // Returns null instead of building an empty set, because the list constructor needs a first
      // face.
      List<IfcFace> faces = convertBrep(m, brep, meshTol, genData);
      if (faces != null && faces.Count > 0)
        return new IfcConnectedFaceSet(faces, genData);
      return null;
    }

    /// <summary>
    /// Picks one of three routes. When every face is planar within model tolerance and every edge
    /// is straight within meshTol, faces become polyloops. Otherwise, with the IFC4 schema or a
    /// meshTol above model tolerance, the brep is meshed. Any other case produces advanced faces.
    /// For example, tol 0.001 and meshTol 0.01 send a curved brep to meshing under any schema.
    /// </summary>
    protected static List<IfcFace> convertBrep(STPModelData m, Brep brep, double meshTol, List<int> genData)
    { double tol = m.Tolerance;
      if (IsFaceted(brep, tol, meshTol))
      { return AdoptFacetedBrep(m, brep, genData);
      }
      if (m.mSchema == Schema.IFC4 || meshTol > tol)
      { Mesh mesh = GGRhino.BrepToMesh(brep, meshTol);
        if (mesh != null)
          return ConvertMesh(m, mesh, genData);
        ggBasic.printMessage("Converting based on brep");
        // When meshing fails, a message is printed and null is returned; this method does not fall
        // back to AdoptBrep.
        return null;
      }

      return AdoptBrep(m, brep, genData);
    }

    /// <summary>
    /// Creates one cartesian point per OpenNURBS vertex in the same index order, so edge vertex
    /// indexes map straight into the array. Each trim contributes the edge vertex at which it
    /// starts: vertex 1 when the trim reverses the edge, otherwise vertex 0. On reversed faces the
    /// trims are walked backwards, which reverses the polygon's winding.
    /// </summary>
    internal static List<IfcFace> AdoptFacetedBrep(STPModelData m, Brep brep, List<int> genData) // Take Rhino surface as planar faces
    { List<IfcFace> result = new List<IfcFace>();
      double tol = m.Tolerance;
      var onBrep = GeometryConverter.BrepToOn(brep);
      int nv = onBrep.m_V.Count();
      IfcCartesianPoint[] vertices = new IfcCartesianPoint[nv];
      for (int i = 0; i < nv; i++)
      {
        var v = onBrep.m_V[i].point;
        IfcCartesianPoint ifcV = new IfcCartesianPoint(m, new Point3d(v.x, v.y, v.z), genData);
        vertices[i] = ifcV;
      }

      int fc = onBrep.m_F.Count();
      for (int fi = 0; fi < fc; fi++)
      {
        var rFace = onBrep.m_F[fi];
        int lCount = rFace.LoopCount();
        List<IfcFaceBound> bounds = new List<IfcFaceBound>(lCount);
        for (int li = 0; li < lCount; li++)
        {
          var loop = rFace.Loop(li);
          int tsc = loop.TrimCount();
          // A loop with fewer than three trims cannot form a polygon and is skipped.
          if (tsc < 3)
            continue;
          List<IfcCartesianPoint> eVtxs = new List<IfcCartesianPoint>();
          if (rFace.m_bRev)
          {
            for (int ei = tsc - 1; ei >= 0; ei--)
            { var edge = loop.Trim(ei).Edge();
              if (edge != null)
              { if (loop.Trim(ei).m_bRev3d)
                  eVtxs.Add(vertices[edge.Vertex(1).m_vertex_index]);
                else
                  eVtxs.Add(vertices[edge.Vertex(0).m_vertex_index]);
              }
            }
          }
          else
          {
            for (int ei = 0; ei < tsc; ei++)
            { var edge = loop.Trim(ei).Edge();
              if (edge != null)
              { if (loop.Trim(ei).m_bRev3d)
                  eVtxs.Add(vertices[edge.Vertex(1).m_vertex_index]);
                else
                  eVtxs.Add(vertices[edge.Vertex(0).m_vertex_index]);
              }
            }
          }
          IfcPolyloop polyloop = new IfcPolyloop(eVtxs, genData);
          if (polyloop != null)
          {
            // Only the loop typed as outer becomes an IfcFaceOuterBound; inner and other loop
            // types become plain bounds.
            if (loop.m_type == RMA.OpenNURBS.IOnBrepLoop.TYPE.outer)
            { IfcFaceOuterBound eb = new IfcFaceOuterBound(polyloop, true, genData);
              bounds.Add(eb);
            }
            else
            { IfcFaceBound b = new IfcFaceBound(polyloop, true, genData);
              bounds.Add(b);
            }
          }
        }
        // A face whose loops were all skipped is left out of the result.
        if (bounds.Count > 0)
          result.Add(new IfcFace(bounds, genData));
      }
      return result;
    }

    /// <summary>
    /// Returns false at the first face that is not planar within tol or the first edge that is not
    /// linear within edgeTol; a brep with no faces or edges counts as faceted.
    /// </summary>
    internal static bool IsFaceted(Brep brep, double tol, double edgeTol)
    {
      for (int i = 0; i < brep.Faces.Count; i++)
      { BrepFace face = brep.Faces[i];
        if (!face.IsPlanar(tol))
          return false;
      }
      for (int i = 0; i < brep.Edges.Count; i++)
      { BrepEdge edge = brep.Edges[i];
        if (!edge.IsLinear(edgeTol))
          return false;
      }
      return true;
    }

    public static IfcConnectedFaceSet computeCFS(STPModelData m, Brep brep, double meshTol, List<int> genData)
    { if (brep == null)
        return null;
      if (brep.IsSolid)
        return IfcClosedShell.FromBrep(m, brep, meshTol, genData);
      return ConnectedFaceSetBrep.FromBrep(m, brep, meshTol, genData);
    }

    /// <summary>
    /// Produces the base entity data followed by the face references, comma-separated inside
    /// parentheses; for ids 5 and 7 the result is base + "(" + ref(5) + "," + ref(7) + ")". An
    /// empty face list yields an empty string, as does a model with STP output disabled.
    /// </summary>
    internal override string STPData()
    { if (ifcStep.disableSTP)
        return "";
      int cfsFaceCount = mCfsFaces.Count;
      if (cfsFaceCount == 0)
        return "";
      string result = base.STPData() + "(" + UtilityIFC.Helper.FormatRefValue(mCfsFaces[0]);
      // Above 100 faces, a StringBuilder collects the references to avoid repeated string
      // concatenation; the output is the same as the loop below.
      if (mCfsFaces.Count > 100)
      { System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int index = 1; index < mCfsFaces.Count; index++)
          sb.Append("," + UtilityIFC.Helper.FormatRefValue(mCfsFaces[index]));
        result += sb.ToString();
        return result + ")";
      }
      for (int index = 1; index < mCfsFaces.Count; index++)
        result += "," + UtilityIFC.Helper.FormatRefValue(mCfsFaces[index]);
      return result + ")";
    }

    /// <summary>
    /// Two sets match only if they have the same face count and each face matches the face at the
    /// same position, so the same faces in a different order do not match. The base comparison is
    /// checked last.
    /// </summary>
    internal override bool isDuplicate(STPEntity e)
    { IfcConnectedFaceSet duplicate = e as IfcConnectedFaceSet;
      if (duplicate == null)
        return false;
      int fc1 = mCfsFaces.Count;
      int fc2 = duplicate.mCfsFaces.Count;
      if (fc1 != fc2)
        return false;
      List<IfcFace> fcs1 = CfsFaces;
      List<IfcFace> fcs2 = duplicate.CfsFaces;
      for (int i = 0; i < fcs1.Count; i++)
      { if (!fcs1[i].isDuplicate(fcs2[i]))
          return false;
      }
      return base.isDuplicate(e);
    }

    /// <summary>
    /// Tries, in order: a mesh when the model uses meshes; the face limit; one joined brep; and
    /// finally separate breps per face, grouped together. Geometry is transformed by tr before
    /// being scaled about the origin. When the face limit is exceeded and the model already uses
    /// meshes, nothing is added.
    /// </summary>
    internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
    {  List<Guid> idList = new List<Guid>();

      if (ifcStep.usingMeshes)
      { Mesh mesh = getMesh();
        if (mesh != null)
        { mesh.Transform(tr);
          mesh.Scale(scale);
          idList.Add(RhinoDoc.ActiveDoc.Objects.AddMesh(mesh, atts));
          return idList;
        }
      }
      
      if (GeometryLimits.Options.maxFaces > 0 && mCfsFaces.Count > GeometryLimits.Options.maxFaces)
      { ggBasic.printMessage("Too many faces: " + mCfsFaces.Count + " in " + StepId);
        if (!ifcStep.usingMeshes)
        { var mesh = getMesh();
          if (mesh != null)
          { mesh.Transform(tr);
            mesh.Scale(scale);
            idList.Add(RhinoDoc.ActiveDoc.Objects.AddMesh(mesh, atts));
            ggBasic.printMessage("Added as mesh");
            return idList;
          }
        }
        return idList;
      }
      // The face limit was checked just above, so getBrep only returns null here when conversion
      // itself fails.
      Brep fullB = getBrep(GeometryLimits.Options.maxFaces, false);
      if (fullB != null)
      {
        fullB.Transform(tr);
        fullB.Scale(scale);
        var id = RhinoDoc.ActiveDoc.Objects.AddBrep(fullB, atts);
        if (id != Guid.Empty)
        {
          idList.Add(id);
          return idList;
        }
      } 
      // Fallback: each face is added as its own brep, and faces that fail to convert or add are
      // left out.
      foreach (var f in CfsFaces)
      {
        var b = f.getBrep();
        if (b != null)
        { b.Transform(tr);
          b.Scale(scale);
          var id = RhinoDoc.ActiveDoc.Objects.AddBrep(b, atts);
          if (id != Guid.Empty)
            idList.Add(id);
        }
      }

      if (idList.Count > 0)
      { var gName = atts.Name;
        // Picks the first free group name: if "Wall" and "Wall_1" already exist, the group is
        // named "Wall_2".
        if (RhinoDoc.ActiveDoc.Groups.Find(gName, true) >= 0)
        { int i = 1;
          while (RhinoDoc.ActiveDoc.Groups.Find(gName + "_" + i.ToString(), true) >= 0) { i++; }
          gName = gName + "_" + i.ToString();
        }
        RhinoDoc.ActiveDoc.Groups.Add(gName, idList);
      }
      return idList;
    }

    /// <summary>
    /// Unlike the overload without voids, there is no separate face-limit message; getBrep returns
    /// null past maxFaces, and an empty list is returned. The transform is applied here, while
    /// scaling and void subtraction are left to the base overload.
    /// </summary>
    internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
    {
      List<Guid> idList = new List<Guid>();

      if (ifcStep.usingMeshes)
      { Mesh mesh = getMesh();
        if (mesh != null)
        { mesh.Transform(tr);
          mesh.Scale(scale);
          idList.Add(RhinoDoc.ActiveDoc.Objects.AddMesh(mesh, atts));
          return idList;
        }
      }
      
      Brep b = getBrep(GeometryLimits.Options.maxFaces, false);

      if (b == null) // error case
        return idList;

      b.Transform(tr);
      return AddRhino(b, scale, atts, voids, forcedLayer, ref errorCount);
    }

    /// <summary>
    /// Each face appends itself into the same OnBrep, octree and edge lists, so faces within
    /// tolerance share vertices and edges.
    /// </summary>
    public void setBrep(ref RMA.OpenNURBS.OnBrep brep, NodeOctTree ocTree, List<List<ETopo>> edges, double tol)
    { List<IfcFace> faces = CfsFaces;
      foreach (IfcFace f in faces)
        f.setBrepFace(ref brep, ocTree, edges, tol);
    }

    /// <summary>
    /// When children is true, each referenced face is destructed first; ids that don't resolve to
    /// an IfcFace are skipped.
    /// </summary>
    public override bool Destruct(bool children)
    {
      if (children)
      {
        for (int i = 0; i < mCfsFaces.Count; i++)
          (ifcStep.allEntities[mCfsFaces[i]] as IfcFace)?.Destruct(children);
      }
      return base.Destruct(children);
    }

    /// <summary>
    /// Drops the first and last characters, the enclosing parentheses, and parses the rest as face
    /// ids; a string shorter than two characters throws.
    /// </summary>
    internal static void parseCFS(IfcConnectedFaceSet s, string str, ref int ipos)
    { s.mCfsFaces = UtilityIFC.Helper.ParseInts(str.Substring(1, str.Length - 2));
    }

    internal static IfcConnectedFaceSet Parse(string strDef)
    { IfcConnectedFaceSet s = new IfcConnectedFaceSet();
      int ipos = 0;
      parseCFS(s, strDef, ref ipos);
      return s;
    }

    internal override void Optimize()
    { NodeOctTree ocTree = new NodeOctTree(ifcStep.Tolerance);
      Optimize(ocTree);
    }

    /// <summary>
    /// First lets each face optimize itself; the result is true if any face changed. It then groups
    /// faces whose plane origin lies within tol of an earlier group's plane and whose normals are
    /// parallel or antiparallel within 0.1°. It stops early if any face has more than one bound or
    /// a non-planar polyloop. Groups are boolean-unioned and replaced only when some group shrinks.
    /// </summary>
    internal bool Optimize(NodeOctTree ocTree)
    { bool result = false;
      List<IfcFace> faces = CfsFaces;
      for (int i=0;i<faces.Count;i++)
      { IfcFace f = faces[i];
        if (f != null)
          result = f.Optimize(ocTree) ? true : result;
      }
  
      // The list is rebuilt from the ids after the per-face pass.
      faces = CfsFaces;
      List<Plane> pln_List = new List<Plane>();
      List<List<Curve>> crvs_List = new List<List<Curve>>();

      bool doit_1 = false;
      double tol = ifcStep.Tolerance;
      double angleTol = RhinoMath.ToRadians(0.1);
      Plane pln = Plane.Unset;

      foreach (IfcFace f in faces)
      { if (f.Bounds.Count > 1)
          return result;
        Polyline pl = f.getPolyloop().GetPolyline();
        PolylineCurve crv = new PolylineCurve(pl);
        if (!crv.TryGetPlane(out pln, tol))
          return result;
        bool flag = false;
        for (int pi = 0; pi < pln_List.Count; pi++)
        { Plane p = pln_List[pi];
          Point3d pt3d = p.ClosestPoint(pln.Origin);
          // IsParallelTo returns 1 for parallel, -1 for antiparallel and 0 otherwise, so both
          // normal directions count as coplanar.
          if (pt3d.DistanceTo(pln.Origin) < tol) // adjust so only far points are checked
          { if (p.ZAxis.IsParallelTo(pln.ZAxis, angleTol) != 0)
            { doit_1 = true;
              crvs_List[pi].Add(crv);
              flag = true;
            }
          }
        }
        if (!flag)
        { pln_List.Add(pln);
          crvs_List.Add(new List<Curve>() { crv });
        }
      }

      // Returns false when no two faces shared a plane.
      if (!doit_1)
        return false;
      List<Curve> crvs = new List<Curve>();
      bool simplify = false;
      for (int i = 0; i < crvs_List.Count; i++)
      { var join = Curve.CreateBooleanUnion(crvs_List[i]);
        // Every union curve must yield its own planar brep; otherwise merging stops, so only
        // closed planar outlines go on to replace faces.
        var bs = Brep.CreatePlanarBreps(join);
        if (bs == null)
          return result;
        else if (bs.Length != join.Length)
          return  result;
        // Four coplanar triangles forming a square union into one curve, and 1 < 4 marks the set
        // for simplification.
        simplify = join.Length < crvs_List[i].Count ? true : simplify;
        crvs.AddRange(join);
      }

      if (simplify)
      {
        List<IfcFace> mFcs = new List<IfcFace>();
        // A new octree makes the new polyloops share points among themselves.
        ocTree = new NodeOctTree(tol);
        for (int i = 0; i < crvs.Count; i++)
        { Polyline pline = new Polyline();
          crvs[i].TryGetPolyline(out pline);
          mFcs.Add(new IfcFace(new  IfcFaceOuterBound(new IfcPolyloop(ifcStep, pline, ocTree, new List<int>()), true)));
        }
        // Old faces and their children are destructed before the id list is switched to the merged
        // faces.
        for (int i=0;i<faces.Count;i++)
          faces[i].Destruct(true);

        mCfsFaces = mFcs.ConvertAll<int>(x => x.StepId);
        return true;
      }
      return result;
    }

    /// <summary>
    /// Returns null unless the first face is an IfcAdvancedFace; later faces of other types are
    /// skipped. The face breps are joined at model tolerance: a single piece is returned directly,
    /// and several pieces are merged into one brep.
    /// </summary>
    internal Brep getAdvanced()
    { int nf = mCfsFaces.Count;
      if (nf == 0)
        return null;
      List<IfcFace> IfcFaces = CfsFaces;
      List<Brep> bs = new List<Brep>();
      var f = IfcFaces[0] as IfcAdvancedFace;
      if (f == null)
        return null;
      Brep fBrep = f.getBrep();
      if (fBrep != null)
        bs.Add(fBrep);
      for (int i = 1; i < mCfsFaces.Count; i++)
      {
        f = IfcFaces[i] as IfcAdvancedFace;
        if (f != null)
        {
          fBrep = f.getBrep();
          if (fBrep != null)
            bs.Add(fBrep);
        }
      }
      if (bs.Count == 0)
        return null;
      Brep[] jBrps = Brep.JoinBreps(bs, ifcStep.Tolerance);
      if (jBrps == null || jBrps.Length < 1)
        return null;
      if (jBrps.Length == 1)
        return jBrps[0];
      return Brep.MergeBreps(jBrps, ifcStep.Tolerance);
    }

    /// <summary>
    /// The transform is applied before scaling, and null is passed through unchanged.
    /// </summary>
    internal override Mesh getMesh(double docScale, Transform tr)
    { Mesh mesh = getMesh();
      if (mesh != null)
      { mesh.Transform(tr);
        mesh.Scale(docScale);
      }
      return mesh;
    }

    /// <summary>
    /// Order: cached brep, then advanced faces, then the face limit, then faces built into one
    /// OpenNURBS brep sharing an octree and edge lists. Each face exception is logged and the loop
    /// continues. Building stops at the first invalid state, and the code then falls back to
    /// joining the per-face breps. Inward-facing solids are flipped in both routes.
    /// </summary>
    public Brep getBrep(int maxFaces, bool isOpen)
    { if (mBrep != null)
        return mBrep.DuplicateBrep();
      var advanced = this.getAdvanced();
      if (advanced != null)
      { mBrep = advanced;
        return mBrep.DuplicateBrep();
      }
      if (maxFaces > 0 && mCfsFaces.Count > maxFaces)
      { ggBasic.printMessage("Too many faces: " + mCfsFaces.Count + " (>" + maxFaces + ") in " + StepId);
        return null;
      }
      // Above 500 faces, only a message is printed and conversion still goes ahead.
      if (mCfsFaces.Count > 500)
        ggBasic.printMessage("Connected Faces: " + mCfsFaces.Count + ResourceStrings.LookupString(1809));
      var rObj = new RMA.OpenNURBS.OnBrep();
      NodeOctTree octTree = new NodeOctTree(ifcStep.Tolerance);
      List<List<ETopo>> edges = new List<List<ETopo>>();
      for (int i = 0; i < mCfsFaces.Count; i++)
      {
        var face = ifcStep.allEntities[mCfsFaces[i]] as IfcFace;
        if (face != null)
        {
          try
          {
            face.setBrepFace(ref rObj, octTree, edges, ifcStep.Tolerance);
            if (!rObj.IsValid())
              break;
          }
          catch (Exception e)
          {
            ggBasic.printMessage("Error Converting: " + e.Message);
            ggBasic.printMessage(e.StackTrace);
          }
        }
      }

      if (rObj.IsValid())
      {
        // Compact is applied only to solids.
        if (rObj.IsSolid())
          rObj.Compact();
        mBrep = GeometryConverter.OnToBrep(rObj);
        if (mBrep != null)
        { 
          if (GeometryLimits.Options.cfsMergeFaces)
            mBrep.MergeCoplanarFaces(ifcStep.Tolerance);
          if (mBrep.IsSolid && mBrep.SolidOrientation == BrepSolidOrientation.Inward)
            mBrep.Flip();
          return mBrep.DuplicateBrep();
        }
      }
      List<Brep> bs = new List<Brep>(mCfsFaces.Count);
      List<IfcFace> fcs = CfsFaces;
      foreach (IfcFace f in fcs)
      { var brep = f.getBrep();
        if (brep != null)
          bs.Add(brep);
      }
      var jBreps = Brep.JoinBreps(bs, ifcStep.Tolerance);

      if (jBreps != null && jBreps.Length > 0)
      { for (int i=0;i<jBreps.Length;i++)
        { var b = jBreps[i];
          if (b.IsSolid && b.SolidOrientation == BrepSolidOrientation.Inward)
            b.Flip();
        }
        // Several pieces are merged only when their count is below max(10, faceCount/20). With 400
        // faces the threshold is 20, so 25 pieces leave mBrep null and the method returns null.
        if (jBreps.Length == 1)
          mBrep = jBreps[0];
        else if (jBreps.Length < Math.Max(10,mCfsFaces.Count/20))
          mBrep = Brep.MergeBreps(jBreps, ifcStep.Tolerance);
      }

      if (mBrep != null)
      { if (GeometryLimits.Options.cfsMergeFaces)
          mBrep.MergeCoplanarFaces(ifcStep.Tolerance);
        return mBrep.DuplicateBrep();
      }

      return null;
    }

    /// <summary>
    /// Each face adds itself to the given mesh, and the shared octree lets faces reuse vertices
    /// within tolerance.
    /// </summary>
    public void setMesh(ref Mesh mesh, NodeOctTree ocTree)
    { for (int i = 0; i<mCfsFaces.Count; i++)
      { IfcFace f = ifcStep.allEntities[mCfsFaces[i]] as IfcFace;
        f?.addToMesh(mesh, ocTree);
      }
    }

    internal List<List<Curve>> getCurves()
    { List<List<Curve>> result = new List<List<Curve>>(mCfsFaces.Count);
      for (int i = 0; i < mCfsFaces.Count; i++)
        result.Add((ifcStep.allEntities[mCfsFaces[i]] as IfcFace).getCurves());
      return result;
    }

    /// <summary>
    /// Returns a copy of the stored mesh when present. Otherwise the faces are meshed with a shared
    /// octree, and if any face fails, no partial mesh is returned.
    /// </summary>
    internal Mesh getMesh()
    { if (mMesh != null)
        return mMesh.DuplicateMesh();
      Mesh mesh = new Mesh();
      NodeOctTree octTree = new NodeOctTree(ifcStep.Tolerance);
      foreach (IfcFace f in CfsFaces)
      { bool ok = f.addToMesh(mesh, octTree);
        if (!ok)
          return null;
      }
      return mesh;
    }

    /// <summary>
    /// Outside mesh mode, a brep is tried only when there is no face limit or the count is strictly
    /// below it. A count equal to the limit, or a failed brep, gives a mesh.
    /// </summary>
    public override GeometryBase getGeom(bool precise)
    {
      if (ifcStep.usingMeshes)
        return getMesh();

      int cnt = GeometryLimits.Options.maxFaces;
      if (cnt <= 0 || mCfsFaces.Count < cnt)
      { var b = getBrep(0, false);
        if (b != null)
          return b;
      }
      return getMesh();
    }

    /// <summary>
    /// Creates one cartesian point per mesh vertex with the same indexes, so face corner indexes
    /// address iPts directly. Triangles become triangular polyloop faces. Each quad becomes one
    /// face when D lies within tol of the plane through A, B and C; otherwise it becomes two
    /// triangles.
    /// </summary>
    internal static List<IfcFace> ConvertMesh(STPModelData m, Mesh mesh, List<int> genData)
    { List<IfcCartesianPoint> iPts = new List<IfcCartesianPoint>(mesh.Vertices.Count);
      List<Point3d> pts = new List<Point3d>();
      List<IfcFace> iFaces = new List<IfcFace>();
      double tol = m.Tolerance;
      // Vertices
      for (int i = 0; i < mesh.Vertices.Count; i++)
      { var v = mesh.Vertices[i];
        pts.Add(new Point3d(v.X, v.Y, v.Z));
        IfcCartesianPoint geomentricV = new IfcCartesianPoint(m, new Point3d(v.X, v.Y, v.Z), genData);
        iPts.Add(geomentricV);
      }
      // Faces
      List<IfcCartesianPoint> fVtxs;
      for (int i = 0; i < mesh.Faces.Count; i++)
      { var mFace = mesh.Faces.GetFace(i);
        if (mFace.IsQuad)
        { // we have a quad, is it actually planar?
          var p0 = pts[mFace.A];
          var p1 = pts[mFace.B];
          var p2 = pts[mFace.C];
          var p3 = pts[mFace.D];
          Plane pln = new Plane(p0, p1, p2);
          if (p3.DistanceTo(pln.ClosestPoint(p3)) < tol)
          { // so a quad 
            fVtxs = new List<IfcCartesianPoint>() { iPts[mFace.A], iPts[mFace.B], iPts[mFace.C], iPts[mFace.D] };
          }
          else
          { if (p0.DistanceTo(p2) < p1.DistanceTo(p3))
            { fVtxs = new List<IfcCartesianPoint>() { iPts[mFace.A], iPts[mFace.B], iPts[mFace.D] };
              // The first triangle is added here; the second is added by the shared Add after the
              // branch.
              iFaces.Add(new IfcFace(new IfcFaceOuterBound(new IfcPolyloop(fVtxs, genData), true, genData), genData));
              fVtxs = new List<IfcCartesianPoint>() { iPts[mFace.B], iPts[mFace.C], iPts[mFace.D] };
            }
            else
            { fVtxs = new List<IfcCartesianPoint>() { iPts[mFace.A], iPts[mFace.B], iPts[mFace.C] };
              iFaces.Add(new IfcFace(new IfcFaceOuterBound(new IfcPolyloop(fVtxs, genData), true, genData), genData));
              fVtxs = new List<IfcCartesianPoint>() { iPts[mFace.C], iPts[mFace.D], iPts[mFace.A] };
            }
          }
        }
        else
          fVtxs = new List<IfcCartesianPoint>() { iPts[mFace.A], iPts[mFace.B], iPts[mFace.C] };
        iFaces.Add(new IfcFace(new IfcFaceOuterBound(new IfcPolyloop(fVtxs, genData), true, genData), genData));
      }
      return iFaces;
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
      // The node is requested expanded whenever the set has at least one face.
      base.RequestRootNode(node, expand || mCfsFaces.Count > 0);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
      base.RequestNodes(treeView, node);
      for (int i = 0; i < mCfsFaces.Count; i++)
      {
        // Each face id is added as a child node, collapsed.
        ifcStep.allEntities[mCfsFaces[i]].RequestRootNode(node, false);
      }
    }
  }
}
