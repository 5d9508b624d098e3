/*
 * Models a structural member whose axis is a single edge between two point connections, and holds
 * the parameter bundles used to build such members. All constructors except the empty and copy
 * ones end in one that wraps an edge in an "Axis" topology representation, attaches a member
 * connection at each end, and records an optional orientation direction as a step id. Each end
 * connection is a targeted one with an offset edge when the offset is long enough, and a plain one
 * otherwise. Parse reads the curve fields after the shared member fields, in the order STPData
 * writes them; under the SAM schema no direction field is read and $ is written in its place.
 * GetEdgeLine and GetDirection recover the axis and orientation, and baking places the member on
 * material and profile sub-layers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using DALSALIO.Forms;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Structural curve member
    /// </summary>

    public class IfcStructuralCurveMember : IfcStructuralMember
    {
        internal static string m_keyword = "IFCSTRUCTURALCURVEMEMBER";
        public override string KeyWord { get { return m_keyword; } }
        /// <summary>
        /// Kind of curve member, read from and written as dotted enum text in the STEP record.
        /// </summary>
        internal IfcStructuralCurveTypeEnum CurveType;
        /// <summary>
        /// Step id of the IfcDirection for the local Z axis; it stays 0 when no valid direction was
        /// given, and the tree view code treats only values above 0 as a set direction.
        /// </summary>
        internal int DirectionIndex;

        /// <summary>
        /// Used by Parse, which fills the fields from the record afterwards.
        /// </summary>
        internal IfcStructuralCurveMember() { }

        /// <summary>
        /// Copies the curve type and the direction index.
        /// </summary>
        internal IfcStructuralCurveMember(IfcStructuralCurveMember source) : base(source)
        {
            CurveType = source.CurveType;
            DirectionIndex = source.DirectionIndex;
        }


        /// <summary>
        /// Passes zero offsets, an unset direction and no end parameters, so both ends get plain
        /// member connections with default end parameters and DirectionIndex stays 0.
        /// </summary>
        internal IfcStructuralCurveMember(IfcStructuralAnalysisModel sm, IfcElement physical,
            IfcStructuralPointConnection A, IfcStructuralPointConnection B, IfcStructuralCurveTypeEnum type,
            int sid, List<int> owner)
            : this(sm, physical, A, new Vector3d(), B, new Vector3d(), type, Vector3d.Unset, null, null, sid, owner)
        {
        }
        /// <summary>
        /// Constructor for a typical curved structural member
        /// </summary>
        public IfcStructuralCurveMember(IfcStructuralAnalysisModel sm, IfcElement physical,
            IfcStructuralPointConnection A, Vector3d offA, IfcStructuralPointConnection B, Vector3d offB,
            IfcStructuralCurveTypeEnum type,
            Vector3d dir, StructuralCurveMemberEndParams sp, StructuralCurveMemberEndParams ep,
            int id) : this(sm, physical,
            A, offA, B, offB,
            type,
            dir, sp, ep,
            id, new List<int>()
            )
        { }
        /// <param name="owner">Owner history for this curved member</param>
        internal IfcStructuralCurveMember(IfcStructuralAnalysisModel sm, IfcElement physical,
            IfcStructuralPointConnection A, Vector3d offA, IfcStructuralPointConnection B, Vector3d offB,
            IfcStructuralCurveTypeEnum type,
            Vector3d dir, StructuralCurveMemberEndParams sp, StructuralCurveMemberEndParams ep,
            int id, List<int> owner)
            : this(sm, A, offA, B, offB, type, physical == null ? null : physical.GetMaterialProfile(), dir, sp, ep, id, owner)
        {
            // The element is linked only after the whole chain has built the member; with no
            // physical element the material profile passed down is null as well.
            if (physical != null)
                physical.LinkStructuralMember(this, owner);
        }

        /// <summary>
        /// Builds the axis edge from the vertex points of the two connections and uses a new empty
        /// owner list; the FindVertexPoint results must be IfcVertex or the casts throw.
        /// </summary>
        internal IfcStructuralCurveMember(IfcStructuralAnalysisModel sm,
            IfcStructuralPointConnection A, Vector3d offA, IfcStructuralPointConnection B, Vector3d offB,
            IfcStructuralCurveTypeEnum type,
            IfcMaterialProfile mp,
            Vector3d dir, StructuralCurveMemberEndParams sp, StructuralCurveMemberEndParams ep, int id)
            : this(sm, new IfcEdge((IfcVertex)A.FindVertexPoint(), (IfcVertex)B.FindVertexPoint()),
                  A, offA, B, offB, type, mp, dir, sp, ep, id, new List<int>())
        {
        }
        /// <summary>
        /// Constructor without a physical element
        /// </summary>
        internal IfcStructuralCurveMember(IfcStructuralAnalysisModel sm,
            IfcStructuralPointConnection A, Vector3d offA, IfcStructuralPointConnection B, Vector3d offB,
            IfcStructuralCurveTypeEnum type,
            IfcMaterialProfile mp,
            Vector3d dir, StructuralCurveMemberEndParams sp, StructuralCurveMemberEndParams ep, int id, List<int> owner)
            : this(sm, new IfcEdge((IfcVertex)A.FindVertexPoint(), (IfcVertex)B.FindVertexPoint(), owner),
                  A, offA, B, offB, type, mp, dir, sp, ep, id, owner)
        {
        }
        
        /// <summary>
        /// All constructors except the empty and copy ones end here; the end connections and the
        /// direction are set up only after the base constructor has run with the axis
        /// representation and material profile.
        /// </summary>
        internal IfcStructuralCurveMember(IfcStructuralAnalysisModel sm, IfcEdge edge,
            IfcStructuralPointConnection A, Vector3d offA, IfcStructuralPointConnection B, Vector3d offB,
            IfcStructuralCurveTypeEnum type,
            IfcMaterialProfile mp,
            Vector3d dir, StructuralCurveMemberEndParams sp, StructuralCurveMemberEndParams ep,
            int id, List<int> owner)
            : base(sm, new IfcTopologyRepresentation(edge, "Axis", owner), mp, id, owner)
        {
            // Null end parameters become default bundles with a null condition, stiffness and
            // placement and zero eccentricity, so the code below never reads fields of null.
            StructuralCurveMemberEndParams startParams = sp == null ? new StructuralCurveMemberEndParams() : sp;
            StructuralCurveMemberEndParams endParams = ep == null ? new StructuralCurveMemberEndParams() : ep;
            CurveType = type;

            // Member connections at start and end, with an offset where one is given
            if (offA.IsValid && offA.Length > 2 * ModelContext.Tolerance)
            {
                // An offset counts only when valid and longer than twice the model tolerance: with
                // a tolerance of 0.001, an offset of length 0.0015 falls back to a plain
                // connection, while one of 0.003 gets a targeted connection whose vector edge runs
                // from A's vertex point along offA; the zero vectors from the short constructor
                // always take the plain branch.
                TargetedMemberConnection connection = new TargetedMemberConnection((IfcStructuralMember)this, A,
                new VectorEdge(ModelContext, (ConnectionGeometry)A.FindVertexPoint(), offA, owner),
                owner);
                connection.Description = "Member offset";
                // End parameters map onto the connection as Condition to BoundaryCondition,
                // Stiffness to Load, Value to Eccentricity and Placement to AxisPlacement; every
                // branch below repeats this mapping, using the end bundle for B.
                connection.BoundaryCondition = startParams.Condition;
                connection.Load = startParams.Stiffness;
                connection.Eccentricity = startParams.Value;
                connection.AxisPlacement = startParams.Placement;
            }
            else
            {
                // Without a usable offset, the connection links the member directly to A.
                MemberConnection connection = new MemberConnection(this, A, owner);
                connection.Description = "Member offset";
                connection.BoundaryCondition = startParams.Condition;
                connection.Load = startParams.Stiffness;
                connection.Eccentricity = startParams.Value;
                connection.AxisPlacement = startParams.Placement;
            }
            // Same threshold rule for the end connection B.
            if (offB.IsValid && offB.Length > 2 * ModelContext.Tolerance)
            {
                TargetedMemberConnection connection = new TargetedMemberConnection(this, B,
                    new VectorEdge(ModelContext, (ConnectionGeometry)B.FindVertexPoint(), offB, owner),
                    owner);
                connection.Description = "Member offset";
                connection.BoundaryCondition = endParams.Condition;
                connection.Load = endParams.Stiffness;
                connection.Eccentricity = endParams.Value;
                connection.AxisPlacement = endParams.Placement;
            }
            else
            {
                MemberConnection connection = new MemberConnection(this, B, owner);
                connection.Description = "Member offset";
                connection.BoundaryCondition = endParams.Condition;
                connection.Load = endParams.Stiffness;
                connection.Eccentricity = endParams.Value;
                connection.AxisPlacement = endParams.Placement;
            }
            // An unset direction is invalid, so DirectionIndex keeps 0; otherwise it takes the
            // step id of an IfcDirection found or created in the model for dir.
            if (dir.IsValid)
                DirectionIndex = IfcDirection.FindOrCreate(ModelContext, dir, owner).StepId;
        }
        /// <summary>
        /// Parse
        /// </summary>
        /// <param name="strDef"></param>
        /// <returns></returns>
        new internal static IfcStructuralCurveMember Parse(string strDef)
        {
            IfcStructuralCurveMember member = new IfcStructuralCurveMember();
            int index = 0;
            // Splits the record into its fields and reads them from the first field onward.
            ParseCurveFields(member, UtilityIFC.Options.Split(strDef), ref index); // #1265= IFCSTRUCTURALCURVEMEMBER($,#238,.RIGID_JOINED_MEMBER.)

            return member;
        }

        internal static void ParseCurveFields(IfcStructuralCurveMember member, List<string> p, ref int index)
        {
            // #1265= IFCSTRUCTURALCURVEMEMBER($,#238,.RIGID_JOINED_MEMBER.)
            IfcStructuralMember.ParseFieldsInto(member, p, ref index);
            string type = p[index++];
            // Example: the field .RIGID_JOINED_MEMBER. loses its first and last characters,
            // leaving RIGID_JOINED_MEMBER; Enum.Parse throws if the remaining text is not a member
            // name.
            member.CurveType = (IfcStructuralCurveTypeEnum)Enum.Parse(typeof(IfcStructuralCurveTypeEnum), type.Substring(1, type.Length - 2));
            // Under the SAM schema the record is read without a direction field, so index stops
            // after the curve type; otherwise the reference is parsed into DirectionIndex.
            if (UtilityIFC.ModelData.ExportFlag != Schema.SAM)
                member.DirectionIndex = UtilityIFC.Options.ParseRefValue(p[index++]);
            return;
        }
        internal override string STPData()
        {
            // #1265= IFCSTRUCTURALCURVEMEMBER($,#238,.RIGID_JOINED_MEMBER.)
            string data = base.STPData();
            // Wraps the curve type in dots, the inverse of the Substring step in ParseCurveFields,
            // then appends the direction reference, or $ under SAM.
            data += ",." + CurveType + ".";
            data += ModelContext.ExportFlag == Schema.SAM ? ",$" :
                "," + UtilityIFC.Options.FormatRefValue(DirectionIndex);
            return data;
        }
        /// <summary>
        /// Get the axis of the structural member
        /// </summary>
        /// <returns>The axis line in model coordinates</returns>
        internal Line GetEdgeLine()
        {
            // Scans the representations in order and returns the line of the first IfcEdge in the
            // first topology representation that holds one; a null representation or no edge gives
            // Line.Unset.
            IfcProductRepresentation r = Representation;
            if (r == null)
                return Line.Unset;
            foreach (var item in r.Representations)
            {
                IfcTopologyRepresentation topo;
                if ((topo = item as IfcTopologyRepresentation) == null)
                    continue;
                foreach (var i in topo.Items)
                {
                    IfcEdge edge;
                    if ((edge = i as IfcEdge) != null)
                        return edge.GetLine();
                }
            }
            return Line.Unset;
        }

        /// <summary>
        /// Obtains the local Z axis member orientation vector
        /// </summary>
        /// <returns>The Z orientation vector</returns>
        internal Vector3d GetDirection()
        {
            // Looks the step id up in the model's entities; anything that is not an IfcDirection
            // gives Vector3d.Unset.
            IfcDirection o = ModelContext.Entities[DirectionIndex] as IfcDirection;
            if (o != null)
                return o.DirectionVector;
            return Vector3d.Unset;
        }

        /// <summary>
        /// Bakes the member into the document, on sub-layers named after its material and profile
        /// </summary>
        /// <returns>The ids of the baked objects</returns>
        internal override List<Guid> BakeIntoDocument(double tolerance, Layer layer, bool findLayers,
            ref int counter)
        {
            // Starts from the analysis model's own layer when there is one, and otherwise from the
            // layer passed in.
            IfcStructuralAnalysisModel sam = FindStructAnalysisModel(false);
            Layer layer2 = sam != null && sam.ModelLayer != null ? sam.ModelLayer : layer;
            IfcProfileDef profile = null;
            IfcMaterial material = null;
            // A material profile supplies both material and profile. Without one, the material
            // comes from the material select only when that is an IfcMaterial, and the profile
            // from the first ProfileAssociation in AssociationList.
            IfcMaterialProfile mp = GetMaterialProfile();
            if (mp != null)
            {
                material = mp.Material;
                profile = mp.Profile;
            }
            else
            {
                material = GetMaterialSelect() as IfcMaterial;
                foreach (var r in AssociationList)
                {
                    ProfileAssociation ram;
                    if ((ram = r as ProfileAssociation) != null)
                    {
                        profile = ram.ProfileProperties.ProfileDefinition;
                        break;
                    }
                }
            }
            // First, search for a material layer
            if (material != null)
                layer2 = DALSALIO.DALSALIORhino.GGRhino.CreateLayer(material.Name, layer2, Color.Empty);
            // Now search for a profile layer
            if (profile != null)
                layer2 = DALSALIO.DALSALIORhino.GGRhino.CreateLayer(profile.ProfileName, layer2, Color.Empty);
            // Layers nest as start layer, then the layer returned for the material name, then the
            // one for the profile name; a level is skipped when its value is null, and the base
            // class bakes onto the innermost layer.
            return base.BakeIntoDocument(tolerance, layer2, findLayers, ref counter);
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // A set direction makes the node expandable, so that RequestNodes can list the
            // direction as a child.
            base.RequestRootNode(node, expand || DirectionIndex > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Adds the direction entity as a child after the children added by the base class.
            if (DirectionIndex > 0)
                ModelContext.Entities[DirectionIndex].RequestRootNode(node, false);
        }
    }

    /// <summary>
    /// Structural curve member connection parameters
    /// </summary>
    public class StructuralCurveMemberEndParams
    {
        /// <summary>
        /// Boundary condition for an end connection; with the fields below it becomes the
        /// connection's BoundaryCondition, Load, Eccentricity and AxisPlacement in the member
        /// constructor.
        /// </summary>
        internal IfcBoundaryCondition Condition;
        internal StepStringEntity Stiffness;
        internal double Value;
        internal IfcAxis2Placement3D Placement;
        /// <summary>
        /// empty constructor
        /// </summary>
        internal StructuralCurveMemberEndParams() { }
        internal StructuralCurveMemberEndParams(IfcBoundaryCondition bc, StepStringEntity spring, double value, IfcAxis2Placement3D placement)
        {
            Condition = bc;
            Stiffness = spring;
            Value = value;
            Placement = placement;
        }
    }

    public class StructuralCurveMemberParams
    {
        /// <summary>
        /// Defaults for an empty bundle: undefined type, default end parameters and all three
        /// counts at 1.
        /// </summary>
        internal IfcStructuralCurveTypeEnum CurveType = IfcStructuralCurveTypeEnum.NOTDEFINED;
        internal StructuralCurveMemberEndParams StartParams = new StructuralCurveMemberEndParams();
        internal StructuralCurveMemberEndParams EndParams = new StructuralCurveMemberEndParams();
        internal int PrimaryCount = 1;
        internal int SecondaryCount = 1;
        internal int TertiaryCount = 1;
        internal double Length;
        internal List<Point3d> Points = new List<Point3d>();
        internal List<Curve> Curves = new List<Curve>();
        /// <summary>
        /// empty constructor
        /// </summary>
        internal StructuralCurveMemberParams() { }

        /// <summary>
        /// Null start or end parameters keep the default bundles; points and curves are appended to
        /// the initial empty lists and must not be null, since AddRange throws on null.
        /// </summary>
        internal StructuralCurveMemberParams(IfcStructuralCurveTypeEnum type,
            StructuralCurveMemberEndParams start, StructuralCurveMemberEndParams end,
            int primary, int secondary, int tertiary, double length,
            List<Point3d> points, List<Curve> curves)
        {
            CurveType = type;
            if (start != null)
                StartParams = start;
            if (end != null)
                EndParams = end;
            PrimaryCount = primary;
            SecondaryCount = secondary;
            TertiaryCount = tertiary;
            Length = length;

            Points.AddRange(points);
            Curves.AddRange(curves);
        }
    }
}
