/*
 * Represents one boundary of a face as an id pointing to an IfcLoop plus an orientation flag.
 * Constructors either wrap an existing loop or build a new IfcEdgeLoop or IfcPolyloop from
 * vertices, a polyline or a polycurve, using octrees passed in by the caller or created fresh.
 * Geometry queries and mesh and brep face building all go to the resolved loop. Parsing, STEP
 * output, duplicate checks and destruction handle the two fields declared here and chain to the
 * base class.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO;
using DALSALIO.IFC;
using DALSALIO.Geometry;
using DALSALIO.Forms;
using RMA.OpenNURBS;

namespace DALSALIO.IFC
{
    public class IfcFaceBound : IfcTopologicalRepresentationItem
    {
        internal static string FaceBoundKeyWord = "IFCFACEBOUND";
        public override string KeyWord
        {
            get
            {
                return FaceBoundKeyWord;
            }
        }
        /// <summary>
        /// Model id of the loop. A value above 0 makes the tree node expandable.
        /// </summary>
        internal int mBound;
        /// <summary>
        /// Defaults to true. It is written as a STEP enumeration and must match in duplicate
        /// checks.
        /// </summary>
        internal bool mOrientation = true;

        /// <summary>
        /// Resolved through the model on each access; gives null if the id is not an IfcLoop.
        /// </summary>
        internal IfcLoop Bound
        {
            get
            {
                return StpMdl[mBound] as IfcLoop;
            }
        }

        internal IfcFaceBound()
            : base()
        {
        }

        internal IfcFaceBound(IfcFaceBound i)
            : base(i)
        {
            mBound = i.mBound;
            mOrientation = i.mOrientation;
        }


        public IfcFaceBound(IfcLoop l, bool orientation)
            : base(l.StpMdl, new List<int>())
        {
            mBound = l.mStpID;
            mOrientation = orientation;
        }


        internal IfcFaceBound(IfcLoop l, bool orientation, List<int> genData)
            : base(l.StpMdl, genData)
        {
            mBound = l.mStpID;
            mOrientation = orientation;
        }

        /// <summary>
        /// The model is taken from the first vertex, so the list must hold at least one vertex.
        /// Orientation keeps its default of true.
        /// </summary>
        internal IfcFaceBound(List<IfcVertexPoint> vertex, List<int> genData)
            : base(vertex[0].StpMdl, genData)
        {
            mBound = new IfcEdgeLoop(vertex, genData).mStpID;					// here be polymorphic
        }

        internal IfcFaceBound(STPModelData m, Polyline pl, NodeOctTree ocTree, List<int> genData)
            : base(m, genData)
        {
            mBound = new IfcPolyloop(m, pl, ocTree, genData).mStpID;
        }

        /// <summary>
        /// Creates two fresh octrees at model tolerance, so this loop shares none with loops built
        /// elsewhere.
        /// </summary>
        internal IfcFaceBound(STPModelData m, PolyCurve pc, List<int> genData)
            : this(m, pc, new NodeOctTree(m.Tolerance), new NodeOctTree(m.Tolerance), genData)
        {
        }

        internal IfcFaceBound(STPModelData m, PolyCurve pc, NodeOctTree vertexOcTree, NodeOctTree cpOcTree, List<int> genData)
            : base(m, genData)
        {
            mBound = new IfcEdgeLoop(m, pc, vertexOcTree, cpOcTree, genData).mStpID;					// here be polymorphic
        }

        /// <summary>
        /// Reads the bound id and orientation straight from the string, starting at position 0,
        /// without SplitFields.
        /// </summary>
        internal static IfcFaceBound Parse(string str)
        {
            IfcFaceBound v = new IfcFaceBound();
            int ilp = 0;
            parseString(v, str, ref ilp);
            return v;
        }

        /// <summary>
        /// Unlike parseFields, this reads no base class fields.
        /// </summary>
        protected static void parseString(IfcFaceBound b, string str, ref int pos)
        {
            b.mBound = UtilityIFC.Options.GetIntegerSingleArg(str, ref pos);
            b.mOrientation = UtilityIFC.Options.GetOrientationSingleArg(str, ref pos);
        }

        /// <summary>
        /// Base fields come first, then the bound id, then the orientation, which is the order
        /// STPData writes them.
        /// </summary>
        internal static void parseFields(IfcFaceBound b, List<string> arrFields, ref int ipos)
        {
            IfcTopologicalRepresentationItem.parseFields(b, arrFields, ref ipos);
            b.mBound = UtilityIFC.Options.ConvertToInteger(arrFields[ipos++]);
            b.mOrientation = UtilityIFC.Options.ConvertToBoolean(arrFields[ipos++]);
        }

        /// <summary>
        /// Writes nothing when STPFCADExport is set.
        /// </summary>
        internal override string STPData()
        {
            if (StpMdl.STPFCADExport)
                return "";
            else
                return base.STPData() + ", "
                    + UtilityIFC.Options.ConvertToSTPAttribute(mBound) + ", "
                    + UtilityIFC.Options.ConvertToSTPAttributeEnumeration(mOrientation);
        }


        public override bool Destruct(bool children)
        {
            if (children)
            {
                IfcLoop e = StpMdl[mBound] as IfcLoop;
                if (e != null)
                    e.Destruct(children);
            }
            return base.Destruct(children);
        } // Destruct


        /// <summary>
        /// Orientation is compared first. The loops are then compared by content rather than by id,
        /// and the base attributes are checked only if the loops match.
        /// </summary>
        internal override bool isDuplicate(STPEntity entity)
        {
            IfcFaceBound fb = entity as IfcFaceBound;
            if (fb == null)
                return false;

            if (mOrientation != fb.mOrientation)
                return false;

            if (Bound.isDuplicate(fb.Bound))
                return base.isDuplicate(entity);
            return false;
        }

        /// <summary>
        /// Returns false when the id does not resolve to a loop; otherwise returns the loop's own
        /// result.
        /// </summary>
        internal bool Optimize(NodeOctTree ocTree)
        {
            IfcLoop e = Bound;
            if (e != null)
                return e.Optimize(ocTree);
            return false;
        }

        public override BoundingBox GetBoundingBox(bool accurate)
        {
            return Bound.GetBoundingBox(accurate);
        }

        internal Curve getCurve()
        {
            return Bound.getCurve();
        }
        internal Polyline GetPolyline()
        {
            return Bound.GetPolyline();
        }

        internal PolyCurve getPolyCurve()
        {
            return Bound.GetPolyCurve();
        }

        /// <summary>
        /// Returns whatever the loop's IsInside reports for the given mesh and octree.
        /// </summary>
        internal bool calcMesh(Mesh m, NodeOctTree nt)
        {
            return Bound.IsInside(m, nt);
        }

        /// <summary>
        /// Hands the OnBrep, the shared octree, the edge lists and the tolerance to the loop. The
        /// loop adds the face and returns it.
        /// </summary>
        internal virtual OnBrepFace setBrepFace(ref OnBrep b, NodeOctTree ocTree, List<List<ETopo>> edges, double tol)
        {
            return Bound.setBrepFace(ref b, ocTree, edges, tol);
        }

        internal virtual bool setBrepFaceInnerLoop(ref OnBrep b, ref OnBrepFace bf, NodeOctTree ocTree, List<List<ETopo>> edges, double tol)
        {
            return Bound.setBrepFaceInnerLoop(ref b, ref bf, ocTree, edges, tol);
        }
        /// <summary>
        /// Expands when asked, or when a bound id above 0 is set.
        /// </summary>
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, (expand || mBound > 0));
        }
        /// <summary>
        /// After the base children, the loop is added as a collapsed child.
        /// </summary>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);

            // subsidiary data
            StpMdl[mBound].RequestRootNode(node, false);

        }

    }
} // namespace DALSALIO.IFC
