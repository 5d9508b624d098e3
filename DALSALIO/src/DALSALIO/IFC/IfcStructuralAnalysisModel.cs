/*
 * An analysis model group stores its model type, a context reference and two lists of step ids,
 * one for load groups and one for result groups, and reads and writes them as STEP fields after
 * the inherited system fields. Nodes are found in the node oct tree so that points within a
 * tolerance share one point connection. Mesh faces and curves become surface and curve members
 * whose ends attach to those nodes. The group relations in IsGroupedBy are the source both for
 * listing structural items and for baking members and nodes into the Rhino document, and the
 * tree-view overrides add the referenced load and result groups as child nodes.
 */
namespace DALSALIO.IFC
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Rhino.Geometry;

    using DALSALIO.Forms;
    using DALSALIO.DALSALIORhino;
    using DALSALIO.Geometry;

    public partial class IfcStructuralAnalysisModel : IfcSystem
    {
        /// <summary>
        /// Set by CreateRhinoObjects and null until that has run.
        /// </summary>
        internal Rhino.DocObjects.Layer ModelLayer;
        public override string KeyWord { get { return KeyWordText; } }

        internal IfcAnalysisModelTypeEnum AnalysisModelType;
        internal int ContextIdentifier;
        /// <summary>
        /// Indices into ifcProject.Entities that are resolved only when read, so an id may point at
        /// an entity that is not a load group.
        /// </summary>
        internal List<int> LoadGroupIds = new List<int>();
        internal List<int> ResultGroupIds = new List<int>();
        internal List<IfcStructuralLoadGroup> LoadGroups
        {
            get
            {
                // Every id maps to an entry in order, and an entity that is not an
                // IfcStructuralLoadGroup becomes null through the as cast.
                return LoadGroupIds.ConvertAll<IfcStructuralLoadGroup>(cont);

                IfcStructuralLoadGroup cont(int n) { return ifcProject.Entities[n] as IfcStructuralLoadGroup; }
            }
        }

        /// <summary>
        /// Spatial index of node locations, queried by FindPointConnection and UnregisterPoint.
        /// </summary>
        internal NodeOctTree NodeTree = new NodeOctTree(0.001);

        /// <summary>
        /// Holds point connections made by CreatePointConnection; FindFreeIndex on it picks each
        /// new connection's sequence id.
        /// </summary>
        internal StructCollection<IfcStructuralPointConnection> PointConnections = new StructCollection<IfcStructuralPointConnection>(1);

        /// <summary>
        /// Of the creation methods in this class, only CreateCurveMember adds to this collection.
        /// </summary>
        internal StructCollection<IfcStructuralMember> Members = new StructCollection<IfcStructuralMember>(1);

        internal IfcStructuralAnalysisModel() { }

        /// <summary>
        /// Copies the type, the context and new lists of both id sets. NodeTree, PointConnections,
        /// Members and ModelLayer come from the field initializers, so they start empty or null
        /// rather than shared with orig.
        /// </summary>
        internal IfcStructuralAnalysisModel(IfcStructuralAnalysisModel orig) : base(orig)
        {
            AnalysisModelType = orig.AnalysisModelType;
            ContextIdentifier = orig.ContextIdentifier;
            LoadGroupIds = new List<int>(orig.LoadGroupIds.ToArray());
            ResultGroupIds = new List<int>(orig.ResultGroupIds.ToArray());
        }

        /// <summary>
        /// ContextIdentifier stays 0 and both id lists stay empty until they are set later.
        /// </summary>
        internal IfcStructuralAnalysisModel(IfcSpatialElement RelatingStructure, string Name, IfcAnalysisModelTypeEnum PredefinedType, List<int> actIds) : base(RelatingStructure, Name, actIds)
        {
            this.AnalysisModelType = PredefinedType;
        }

        internal static IfcStructuralAnalysisModel Parse(string strDef)
        {
            IfcStructuralAnalysisModel pt = new IfcStructuralAnalysisModel();
            int pos = 0;
            ParseAttributes(pt, UtilityIFC.Options.parseLstFields(strDef), ref pos);
            return pt;
        }

        /// <summary>
        /// Fields are read in this fixed order, each advancing ipos: system fields, model type,
        /// context reference, load groups, result groups. STPData writes them back in the same
        /// order.
        /// </summary>
        internal static void ParseAttributes(IfcStructuralAnalysisModel pt, List<string> arrFields, ref int ipos)
        {
            IfcSystem.ReadSystemFields(pt, arrFields, ref ipos);
            // The enum is written between dots, so .NAME. becomes NAME; Enum.Parse throws if the
            // name is not a member.
            pt.AnalysisModelType = (IfcAnalysisModelTypeEnum)System.Enum.Parse(typeof(IfcAnalysisModelTypeEnum), arrFields[ipos++].Replace(".", ""));
            pt.ContextIdentifier = UtilityIFC.Options.ParseIfcRef(arrFields[ipos++]);
            string field = arrFields[ipos++];
            // $ is STEP's unset marker, and it leaves the list empty as the field initializer
            // created it.
            if (field != "$") pt.LoadGroupIds = UtilityIFC.Options.parseLstIfcItem(field);
            field = arrFields[ipos++];
            if (field != "$") pt.ResultGroupIds = UtilityIFC.Options.parseLstIfcItem(field);
        }

        internal override string STPData()
        {
            // The model type is wrapped in dots to mirror the stripping done in ParseAttributes.
            string strPt = base.STPData() + ",."
                + AnalysisModelType.ToString() + ".,"
                + UtilityIFC.Options.WriteIfcItem(ContextIdentifier) + ",";
            // An empty list is written as $, so a parse after a write gives an empty list again.
            // Ids {5, 9} become (a,b), where a and b are WriteIfcItem's forms of 5 and 9.
            if (LoadGroupIds.Count == 0)
            {
                strPt += "$";
            }
            else
            {
                strPt += "(" + UtilityIFC.Options.WriteIfcItem(LoadGroupIds[0]);
                for (int i = 1; i < LoadGroupIds.Count; i++)
                    strPt += "," + UtilityIFC.Options.WriteIfcItem(LoadGroupIds[i]);
                strPt += ")";
            }
            // The leading comma separates this field from the load-group field written above.
            if (ResultGroupIds.Count == 0) strPt += ",$";
            else
            {
                strPt += ",(" + UtilityIFC.Options.WriteIfcItem(ResultGroupIds[0]);
                for (int i = 1; i < ResultGroupIds.Count; i++) strPt += "," + UtilityIFC.Options.WriteIfcItem(ResultGroupIds[i]);
                strPt += ")";
            }
            return strPt;
        }

        internal void AddLoadGroup(IfcStructuralLoadGroup load)
        {
            // Only the step id is kept; the entity is looked up again through ifcProject.Entities
            // by LoadGroups or GetLoadGroups.
            LoadGroupIds.Add(load.StepId);
        }

        internal List<IfcStructuralLoadGroup> GetLoadGroups()
        {
            return LoadGroupIds.ConvertAll<IfcStructuralLoadGroup>(cont);

            IfcStructuralLoadGroup cont(int n) { return ifcProject.Entities[n] as IfcStructuralLoadGroup; }
        }

        internal List<IfcStructuralItem> GetStructuralItems()
        {
            List<IfcStructuralItem> lstItems = new List<IfcStructuralItem>();

            // Walks every group relation and keeps only related objects that are structural items,
            // in relation order.
            foreach (IfcRelAssignsToGroup rel in IsGroupedBy) 
                foreach (IfcObjectDefinition obj in rel.RelatedObjects)
                {
                    IfcStructuralItem sc = obj as IfcStructuralItem;
                    if (sc == null) continue;
                    lstItems.Add(sc);
                }

            return lstItems;
                
        }

        internal void UnregisterPoint(IfcStructuralPointConnection con)
        {
            // The lookup uses the connection's current Location, so it must be called before that
            // location changes.
            TreeNode idx = NodeTree.FindNode(con.Location);
            NodeTree.RemoveNode(idx);
        }

        internal IfcStructuralPointConnection FindPointConnection(Point3d P, double R_Sense)
        {
            // A positive R_Sense overrides the project tolerance. For example, R_Sense 0 with
            // Tolerance 0.01 searches within 0.01, while R_Sense 0.5 searches within 0.5. If both
            // are at most 0, null is returned without a search.
            double R = ifcProject.Tolerance;
            if (R_Sense > 0) R = R_Sense;
            if (R > 0)
            {
                TreeNode idx = NodeTree.FindNodeWithTolerance(P, R);
                // The tree node's Id is an index into ifcProject.Entities, and the as cast yields
                // null if that entity is not a point connection.
                if (idx != null) return ifcProject.Entities[idx.Id] as IfcStructuralPointConnection;
            }
            return null;
        }

        internal IfcStructuralPointConnection CreatePointConnection(Point3d point, IfcBoundaryNodeCondition bc, double eps, int nID)
        {
            return CreatePointConnection(point, bc, eps, nID, new List<int>());
        }

        internal IfcStructuralPointConnection CreatePointConnection(Point3d point, IfcBoundaryNodeCondition bc, double eps, int nID, List<int> actIds)
        {
            // With eps at most 0 no lookup is made, so a new connection is always created even on
            // top of an existing one.
            IfcStructuralPointConnection pt = eps > 0 ? FindPointConnection(point, eps) : null;
            if (pt == null)
            {
                // The sequence id is the first free index found from nID. Only new connections
                // have their step id appended to actIds.
                int id = PointConnections.FindFreeIndex(nID);
                pt = new IfcStructuralPointConnection(this, point, bc, null, id, new List<int>());
                PointConnections.Add(pt);
                actIds.Add(pt.StepId);
            }
            else if (bc != null) pt.ApplyBoundaryCondition(bc);
            return pt;
        }

        internal List<IfcStructuralSurfaceMember> CreateSurfaceMembers(string NameStruc, string DescriptionStruc, Rhino.Geometry.Mesh msh,
            IfcStructuralSurfaceTypeEnum st, double thickness, IfcMaterial mat, double snapTol, int startID, int eleID, List<int> actIds)
        {
            // The first loop makes one node and one Cartesian point per vertex. The second loop
            // turns each face into a surface member whose corners link to those nodes by vertex
            // index.
            int Vsz = msh.Vertices.Count;
            int TFsz = msh.Faces.Count;
            List<IfcStructuralPointConnection> pts = new List<IfcStructuralPointConnection>(Vsz);
            List<IfcCartesianPoint> cpts = new List<IfcCartesianPoint>(Vsz);
            List<Point3d> l_uix = new List<Point3d>(Vsz);
            List<IfcStructuralSurfaceMember> Trifaces = new List<IfcStructuralSurfaceMember>(TFsz);
            int ID = eleID;
            for (int i = 0; i < Vsz; i++)
            {
                Point3f mPos0 = msh.Vertices[i];
                // Rhino mesh vertices are single precision and are widened to Point3d here.
                Point3d mPos = new Point3d(mPos0.X, mPos0.Y, mPos0.Z);
                IfcStructuralPointConnection pt = CreatePointConnection(mPos, null, snapTol, ID, actIds);
                // Reused connections keep a description they already have, and new ones are tagged
                // with the vertex index.
                if (string.IsNullOrEmpty(pt.Description)) pt.Description = "PtMesh" + i;
                pts.Add(pt);
                l_uix.Add(mPos);
                // This moves the next free-index search past the connection just used. For
                // example, with eleID 1 the first vertex gets ID 1 and the search resumes at 2; a
                // reused node with ID 40 moves it to 41.
                ID = pt.ID + 1;
                // A Cartesian point is made for every vertex even when the node is reused, and the
                // face loops use these exact mesh positions.
                IfcCartesianPoint cpt = new IfcCartesianPoint(ifcProject, mPos, actIds);
                cpts.Add(cpt);
            }
            // This is advanced like ID, one past each member's ID, so members take increasing free
            // ids starting from startID.
            int mat_ref = startID;
            for (int i = 0; i < TFsz; i++)
            {
                MeshFace fc = msh.Faces.GetFace(i);
                List<IfcCartesianPoint> lp = new List<IfcCartesianPoint>(4);
                lp.Add(cpts[fc.A]);
                lp.Add(cpts[fc.B]);
                lp.Add(cpts[fc.C]);
                // Quad faces get a four-point loop, but the surface plane is still built only from
                // corners A, B and C.
                if (fc.IsQuad) lp.Add(cpts[fc.D]);
                IfcPolyloop polyl = new IfcPolyloop(lp, actIds);
                IfcFaceOuterBound faceB = new IfcFaceOuterBound(polyl, true, actIds);
                IfcFaceSurface ff = new IfcFaceSurface(faceB,
                        new IfcPlane(ifcProject, new Plane(l_uix[fc.A], l_uix[fc.B], l_uix[fc.C]), actIds), true, actIds);

                IfcStructuralSurfaceMember Tri = new IfcStructuralSurfaceMember(this, ff, st, thickness, mat, mat_ref, actIds);
                Tri.Name = "Triangle";
                Tri.Description = i.ToString();
                Trifaces.Add(Tri);
                mat_ref = Tri.ID + 1;
                // Each corner node gets one member connection, tagged Edge1 to Edge4 in the corner
                // order A, B, C, D.
                MemberConnection rel1 = new MemberConnection(Tri, pts[fc.A], actIds);
                rel1.Name = "A:Element-Node";
                rel1.Description = "Edge1";
                MemberConnection rel2 = new MemberConnection(Tri, pts[fc.B], actIds);
                rel2.Name = "A:Element-Node";
                rel2.Description = "Edge2";
                MemberConnection rel3 = new MemberConnection(Tri, pts[fc.C], actIds);
                rel3.Name = "A:Element-Node";
                rel3.Description = "Edge3";
                if (fc.IsQuad)
                {
                    MemberConnection rel4 = new MemberConnection(Tri, pts[fc.D], actIds);
                    rel4.Name = "A:Element-Node";
                    rel4.Description = "Edge4";
                }
            }

            // Members come back in face order, and Description holds each face index.
            return Trifaces;

        }

        internal IfcStructuralCurveMember CreateCurveMember(Curve crv, IfcStructuralCurveTypeEnum tp, IfcMaterialProfile mat,
            Vector3d vec, double tolSens, int startID, int eleID, StructuralCurveMemberEndParams endp0,
            StructuralCurveMemberEndParams endp1, List<int> actIds)
        {
            // Existing nodes are first looked for within 0.001. Only a missing end is created with
            // tolSens, and that call may still reuse a node within that wider radius.
            IfcStructuralPointConnection pt0 = FindPointConnection(crv.PointAtStart, 0.001);
            IfcStructuralPointConnection pt1 = FindPointConnection(crv.PointAtEnd, 0.001);
            if (pt0 == null) pt0 = CreatePointConnection(crv.PointAtStart, null, tolSens, eleID, actIds);
            if (pt1 == null) pt1 = CreatePointConnection(crv.PointAtEnd, null, tolSens, eleID, actIds);

            // The offset is the gap from the node to the curve end. For example, an end at (1,0,0)
            // on a node at (1,0,0.0005) gives (0,0,-0.0005). It is zero when the node was created
            // at the end point.
            Vector3d L_Offset_Start = crv.PointAtStart - pt0.Location;
            Vector3d L_Offset_End = crv.PointAtEnd - pt1.Location;
            IfcStructuralCurveMember cm = null;
            int nEleId = Members.FindFreeIndex(startID);
            // A straight curve is defined by its two nodes alone. Any other curve is stored as an
            // edge curve between the nodes' vertex points.
            if (crv.IsLinear(ifcProject.Tolerance))
                cm = new IfcStructuralCurveMember(this, pt0, L_Offset_Start, pt1, L_Offset_End, tp, mat, vec, endp0, endp1, nEleId, actIds);
            else
            {
                IfcEdgeCurve edge = new IfcEdgeCurve(IfcBoundedCurve.CreateWithDefaultTolerance(ifcProject, crv, actIds), pt0.FindVertexPoint(), pt1.FindVertexPoint(), actIds);
                cm = new IfcStructuralCurveMember(this, edge, pt0, L_Offset_Start, pt1, L_Offset_End, tp, mat, vec, endp0, endp1, nEleId, actIds);
            }
            Members.Add(cm);
            return cm;
        }

        internal IfcStructuralCurveMember CreateProfiledCurveMember(Curve crv, IfcStructuralCurveTypeEnum tp,  IfcProfileDef profile,
            IfcMaterialProfile mat, double tolSens,  List<int> actIds)
        {
            // Both the lookup and the creation use tolSens, and new nodes search for a free index
            // from 1.
            IfcStructuralPointConnection pt0 = FindPointConnection(crv.PointAtStart, tolSens);
            IfcStructuralPointConnection pt1 = FindPointConnection(crv.PointAtEnd, tolSens);
            if (pt0 == null) pt0 = CreatePointConnection(crv.PointAtStart, null, tolSens, 1, actIds);
            if (pt1 == null) pt1 = CreatePointConnection(crv.PointAtEnd, null, tolSens, 1, actIds);
            // The member gets zero offsets, Vector3d.Unset as its orientation vector, no end
            // parameters and sequence id 1, and it is not added to Members.
            IfcStructuralCurveMember cm = new IfcStructuralCurveMember(this, pt0, new Vector3d(), pt1, new Vector3d(), tp, mat, Vector3d.Unset, null, null, 1, actIds);
            // This links the member to the first profile property's associates, so the profile
            // must have at least one property.
            profile.profileProperties[0].mAssociates.RelatedIds.Add(cm.StepId);
            return cm;
        }

        internal List<Guid> CreateRhinoObjects(double modelScale, Rhino.DocObjects.Layer lyParent, bool addRenderMaterial, ref int rec)
        {
            // A model without a name gets a fixed fallback layer name.
            ModelLayer = DALSALIORhino.GGRhino.CreateLayer(string.IsNullOrEmpty(Name) ? "|Layer -3DSolid" : Name, lyParent, System.Drawing.Color.Empty);

            List<Guid> newGuids = new List<Guid>();

            foreach (IfcRelAssignsToGroup rel in IsGroupedBy)
                foreach (IfcObjectDefinition obj in rel.RelatedObjects)
                {
                    IfcStructuralMember sm = obj as IfcStructuralMember;
                    // Members already assigned to a physical element are skipped, and only the
                    // returned ids of the baked members are collected.
                    if (sm != null && sm.getPhysical() == null) newGuids.AddRange(sm.BakeIntoDocument(modelScale, lyParent, addRenderMaterial, ref rec));
                    IfcStructuralPointConnection pc = obj as IfcStructuralPointConnection;
                    if (pc == null) continue;
                    // Point connections are baked as well, but their ids are not added to
                    // newGuids. The rec counter passes by reference through every bake.
                    pc.BakeIntoDocument(modelScale, lyParent, addRenderMaterial, ref rec);
                }
            return newGuids;
        }
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The node opens whenever any load or result group is referenced.
            base.RequestRootNode(node, expand || LoadGroupIds.Count > 0 || ResultGroupIds.Count > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // After the base nodes, load groups and then result groups are added as collapsed
            // child nodes.
            foreach (int ix in LoadGroupIds)
                ifcProject.Entities[ix].RequestRootNode(node, false);
            foreach (int ix in ResultGroupIds)
                ifcProject.Entities[ix].RequestRootNode(node, false);
        }

        /// <summary>
        /// The keyword text is read once from the resource string table.
        /// </summary>
        internal static string KeyWordText = ResourceStrings.LookupString(16543);
    }
}
