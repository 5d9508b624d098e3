/*
 * Base class for members of a structural analysis model, plus parameter holders for surface
 * members. Building a member stores its material select, gives it a default name when none is set
 * and adds it to the analysis model's Members list. A member keeps an optional link to a physical
 * element and a list of subordinate member connections; Destruct tears both down, and the tree
 * view lists them as children. The material is read and written through MaterialSelect, which goes
 * through GetMaterialSelect and AssignMaterial.
 */
using DALSALIO.Forms;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Structural member of a model, e.g., curve member, surface member or volume member.
    /// </summary>
    public class IfcStructuralMember : IfcStructuralItem
    {
        /// <summary>
        /// Link to the physical element; under the SAM schema getPhysical reads the element through
        /// it.
        /// </summary>
        internal ElementMemberLink PhysicalPart = null;
        internal static string KeywordValue = "INFRAMEBASEFIELDNAME";
        public override string KeyWord { get { return KeywordValue; } }

        /// <summary>
        /// Member connections held by this member; Destruct destroys each one together with its
        /// children.
        /// </summary>
        internal List<MemberConnection> Subordinates = new List<MemberConnection>();
        /// <summary>
        /// Empty constructor
        /// </summary>
        public IfcStructuralMember() { }
        internal IfcStructuralMember(IfcStructuralMember source) : base(source) { }
        internal IfcStructuralMember(IfcStructuralAnalysisModel sm, IfcShapeModel def, IfcMaterialSelect mss, int id, List<int> owner)
            : base(sm, def, id, owner)
        {
            MaterialSelect = mss;
            // When the base constructor leaves Name empty, a member with id 42 is named struct42.
            if (string.IsNullOrEmpty(Name))
                Name = "struct" + id;
            // Registers the member with the analysis model, so sm must not be null.
            sm.Members.Add(this);
        }
        /// <summary>
        /// Parse
        /// </summary>
        /// <param name="strDef"></param>
        /// <returns></returns>
        internal static IfcStructuralMember Parse(string strDef)
        {
            IfcStructuralMember member = new IfcStructuralMember();
            int index = 0;
            ParseFieldsInto(member, UtilityIFC.Options.Split(strDef), ref index);
            return member;
        }

        /// <summary>
        /// Curve members call this before reading their own fields, so the item fields always come
        /// first in the record.
        /// </summary>
        internal static void ParseFieldsInto(IfcStructuralMember member, List<string> p, ref int index)
        {
            IfcStructuralItem.parseFields(member, p, ref index);
        }

        /// <summary>
        /// Destroys the subordinate connections with their children, then the physical link with
        /// the caller's flag, and only then the member itself through the base class.
        /// </summary>
        public override bool Destruct(bool children)
        {
            for (int i = 0; i < Subordinates.Count; i++)
                Subordinates[i].Destruct(true);
            if (PhysicalPart != null)
                PhysicalPart.Destruct(children);
            return base.Destruct(children);
        }

        /// <summary>
        /// Returns the material select itself when it is an IfcMaterial, otherwise the material it
        /// carries, or null when no material is assigned.
        /// </summary>
        public IfcMaterial Material
        {
            get
            {
                IfcMaterialSelect mss = MaterialSelect;
                if (mss == null)
                    return null;
                IfcMaterial mat;
                if ((mat = mss as IfcMaterial) != null)
                    return mat;
                return mss.Material;
            }
        }
        public IfcMaterialSelect MaterialSelect { get { return GetMaterialSelect(); } set { AssignMaterial(value); } }


        /// <summary>
        /// Under the SAM schema a linked physical part takes precedence; without a link, or under
        /// other schemas, the base lookup decides.
        /// </summary>
        internal override IfcElement getPhysical()
        {
            if (ModelContext.ExportFlag == Schema.SAM)
                if (PhysicalPart != null)
                    return PhysicalPart.GetElement();
            return base.getPhysical();
        }

        /// <summary>
        /// Request a view to add this structural member t the tree as a root node
        /// </summary>
        /// <param name="node"></param>
        /// <param name="expand"></param>
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The node is expandable when the caller asks, or when there is a physical link or at
            // least one subordinate connection to list.
            base.RequestRootNode(node, expand || PhysicalPart != null || Subordinates.Count > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            if (PhysicalPart != null)
                PhysicalPart.RequestRootNode(node, false);
            foreach (var i in Subordinates)
                i.RequestRootNode(node, false);
        }
    }

}

namespace DALSALIO.IFC
{
    /// <summary>
    /// Edge parameters of a structural surface member
    /// </summary>
    public class StructuralSurfaceMemberEdgeParams
    {
        /// <summary>
        /// Boundary condition for a surface member edge; Value holds the ecc_z eccentricity and
        /// Placement the displacement placement passed to the constructor.
        /// </summary>
        internal IfcBoundaryCondition Condition;
        internal StepStringEntity Stiffness;
        internal double Value;
        internal IfcAxis2Placement3D Placement;

        internal StructuralSurfaceMemberEdgeParams() { }
        internal StructuralSurfaceMemberEdgeParams(IfcBoundaryCondition bc, StepStringEntity spring, double ecc_z, IfcAxis2Placement3D displacement)
        {
            Condition = bc;
            Stiffness = spring;
            Value = ecc_z;
            Placement = displacement;
        }
    }

    public class StructuralSurfaceMemberParams
    {
        /// <summary>
        /// Defaults for an empty bundle: undefined type, no edges, PointCount 1 and enabled.
        /// </summary>
        internal IfcStructuralSurfaceTypeEnum SurfaceType = IfcStructuralSurfaceTypeEnum.NOTDEFINED;
        internal List<StructuralSurfaceMemberEdgeParams> Edges = new List<StructuralSurfaceMemberEdgeParams>();
        internal int PointCount = 1;
        internal bool IsEnabled = true;
        internal BoundaryFaceCondition SurfaceProperties;

        internal StructuralSurfaceMemberParams() { }
        /// <summary>
        /// Stores planar in IsEnabled and orientation in PointCount; start is kept as Edges itself,
        /// so passing null leaves Edges null instead of the empty default.
        /// </summary>
        internal StructuralSurfaceMemberParams(IfcStructuralSurfaceTypeEnum type, bool planar,
            List<StructuralSurfaceMemberEdgeParams> start,
            int orientation, BoundaryFaceCondition poly)
        {
            SurfaceType = type;
            IsEnabled = planar;
            PointCount = orientation;
            Edges = start;
            SurfaceProperties = poly;
        }
    }

}
