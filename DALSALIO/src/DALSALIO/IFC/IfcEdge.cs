using DALSALIO.Forms;
using DALSALIO.Geometry;
using Rhino;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using RMA.OpenNURBS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Security;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DALSALIO.IFC
{
    #region IFC schema data classes

    #region IfcGeometricRepresentationItem subtypes

    /// <summary>
    /// Provides objects that IfcAxis2Placement3d implicitly references with the Z- and X- axes (if needed).
    /// This is a subtype of IfcGeometricRepresentationItem.
    /// </summary>
    public class IfcDirection : IfcGeometricRepresentationItem
    {
        internal static string DirectionKeyWord = "IFCDIRECTION";
        public override string KeyWord { get { return DirectionKeyWord; } }
        internal Vector3d Direction3d = Vector3d.Unset;
        internal Vector2d Direction2d = Vector2d.Unset;

        internal IfcDirection() { }
        internal IfcDirection(IfcDirection dir) : base(dir) 
        { 
            if (dir.Direction3d.IsValid)  Direction3d = dir.Direction3d;
            else                          Direction2d = dir.Direction2d;
        }
        internal static IfcDirection createFromVector(STPModelData m, Vector3d v, List<int> local) { return new IfcDirection(m, v, local); }
        /// <summary>
        /// Returns the model's shared global-axis direction when v points the same way as X, Y or
        /// Z, so those unit vectors are written once and reused. A vector pointing the opposite
        /// way, such as (-1,0,0), gets a new instance.
        /// </summary>
        internal static IfcDirection FindOrCreate(STPModelData m, Vector3d v, List<int> local)
        {
            const double tol = 0.0001;
            // The angle tolerance is the smaller of 0.0001 radians and the document's model angle
            // tolerance, so a loose document setting can never widen the match.
            double angTol = Math.Min(tol, RhinoDoc.ActiveDoc.ModelAngleToleranceRadians);
            // Each shared axis is checked only when the model already holds it; otherwise the
            // search falls through to creating a new direction.
            if (m.m_xAxisIsGlobalX != null)
                if (v.IsParallelTo(Vector3d.XAxis, angTol) == 1)
                    return m.m_xAxisIsGlobalX;
            if (m.m_yAxisIsGlobalY != null)
                if (v.IsParallelTo(Vector3d.YAxis, angTol) == 1)
                    return m.m_yAxisIsGlobalY;
            if (m.m_zAxisIsGlobalZ != null)
                if (v.IsParallelTo(Vector3d.ZAxis, angTol) == 1)
                    return m.m_zAxisIsGlobalZ;
            return new IfcDirection(m, v, local);
        }
        /// <summary>
        /// Creates an IfcDirection vector.  Please use the FindOrCreate method to coerce this method to reuse
        /// an existing x,y,z unit vector.
        ///</summary>
        public IfcDirection(STPModelData m, double x, double y, double z) : this(m, new Vector3d(x, y, z), new List<int>()) { }
        internal IfcDirection(STPModelData m, Vector3d v, List<int> local) : base(m, local)
        {
            // The vector is unitized first, so components below 0.000001 are snapped to exactly 0.
            // For example, (1, 1e-9, 0) is stored as (1, 0, 0).
            v.Unitize();
            const double tol = 0.000001;
            Direction3d = new Vector3d(Math.Abs(v.X) > tol ? v.X : 0,Math.Abs(v.Y) > tol ? v.Y : 0,Math.Abs(v.Z) > tol ? v.Z : 0);
        }
        internal IfcDirection(STPModelData m, Vector2d v, List<int> local) : base(m, local)
        {
            // A zero-length vector gives NaN components here, because nothing guards the division.
            double length = v.Length;
            Direction2d = new Vector2d(v.X / length, v.Y / length);
            const double tol = 0.0001;
            // 2D components use a looser snap of 0.0001, so (0.99999, 0.00005) becomes (0.99999,
            // 0).
            if (Math.Abs(Direction2d.X) < tol)
                Direction2d.X = 0;
            if (Math.Abs(Direction2d.Y) < tol)
                Direction2d.Y = 0;
        }

        internal static void ReadFields(IfcDirection ifc, List<string> _fields, ref int startPosition)
        {
            IfcGeometricRepresentationItem.parseFields(ifc, _fields, ref startPosition);
            string tmp = _fields[startPosition++];
            // The field arrives wrapped in parentheses; the first and last characters are stripped
            // before the inner list is split. Three values give a 3D direction, two a 2D one, and
            // a single value a 2D direction with Y set to 0. Any other count leaves both vectors
            // unset.
            List<string> values = UtilityIFC.Options.ParseLOL(tmp.Substring(1, tmp.Length - 2));
            if (values.Count == 3)     // 3D
                ifc.Direction3d = new Vector3d(double.Parse(values[0], ggBasic.NumberInfo),
                                                double.Parse(values[1], ggBasic.NumberInfo),
                                                double.Parse(values[2], ggBasic.NumberInfo));
            else if (values.Count == 2)    //2D
                ifc.Direction2d = new Vector2d(double.Parse(values[0], ggBasic.NumberInfo),
                                                double.Parse(values[1], ggBasic.NumberInfo));
            else if (values.Count == 1)    //1D
                ifc.Direction2d = new Vector2d(double.Parse(values[0], ggBasic.NumberInfo),0);
        }
        internal static IfcDirection Parse(string strDef) 
        { 
            var result = new IfcDirection(); 
            int pos = 0; 
            ReadFields(result, UtilityIFC.Options.ParseLOL(strDef), ref pos);
            return result; 
        }

        internal override string STPData()
        {
            // Writes nothing when the model's isMonoTrans flag is set.
            if (m.isMonoTrans)
                return "";
            // A valid 3D vector takes priority. Otherwise the 2D vector is written, with each
            // component rounded to 8 decimals.
            if (Direction3d.IsValid)
                return base.STPData() + "(" + UtilityIFC.Options.toString(Math.Round(Direction3d.X, 8)) + "," 
                                           + UtilityIFC.Options.toString(Math.Round(Direction3d.Y, 8)) + "," 
                                           + UtilityIFC.Options.toString(Math.Round(Direction3d.Z, 8)) + ")";
            else
                return base.STPData() + "(" + UtilityIFC.Options.toString(Math.Round(Direction2d.X,8)) + "," 
                                           + UtilityIFC.Options.toString(Math.Round(Direction2d.Y,8)) + ")";
        }
        internal override bool isDuplicate(STPEntity e) 
        {
            IfcDirection another = e as IfcDirection; 
            if (another == null) 
                return false; 
            Vector3d test1 = this.DirectionVector, test2 = another.DirectionVector;
            // Both directions are compared through DirectionVector, so a 2D direction can match a
            // 3D one that has Z = 0.
            if (Math.Abs(test1.Length - test2.Length) > m.Tolerance)
                return false; 
            // IsParallelTo returns 1 only for the same orientation, so opposite vectors are never
            // treated as duplicates.
            if (test1.IsParallelTo(test2) != 1) 
                return false;
            return base.isDuplicate(e); 
        }
        #region C# interface
        /// <summary>
        /// Gives a 3D view of either form, lifting a 2D direction onto the XY plane with Z = 0.
        /// </summary>
        internal Vector3d DirectionVector {
            get {
                if (Direction3d.IsValid)
                    return Direction3d; 
                else
                    return new Vector3d(Direction2d.X, Direction2d.Y, 0); 
            }
        }
        #endregion

        #region IStepFileObject Members
        public override bool Destruct(bool children) 
        {
            // The shared global-axis directions handed out by FindOrCreate are never destroyed
            // here, because other entities may reuse them. A field that is not yet set is skipped.
            if ((m.m_xAxisIsGlobalX != null && n == m.m_xAxisIsGlobalX.n) || (m.m_yAxisIsGlobalY != null && n == m.m_yAxisIsGlobalY.n) || (m.m_zAxisIsGlobalZ != null && n == m.m_zAxisIsGlobalZ.n)) // from FindOrCreate method
                return false; 
            return base.Destruct(children); 
        }
        #endregion
    }
    /// <summary>  
    /// Specifies the underlying shape for an oriented edge.  The geometry representataion of an edge 
    /// curve is different from the geometry representation of the edge curve's underlying curve, 
    /// in that the edge curve has a start and end vertex.  Consequently, the edge curve geometry
    /// has the same shape as only the portion of the underlying curve geometry that falls within 
    /// the parameter range implied by the start and end vertices.  For example, if the edge curve end
    /// vertices have coordinates (1.0, 2.0, 0.0) and (5.0, 9.0, 0.0) and the edge curve underlying curve 
    /// is a straight line curve, then the edge curve geometry has the same shape as a bounded line 
    /// with the endpoints (1.0, 2.0, 0.0) and (5.0, 9.0, 0.0), even though the assocoated underlying curve 
    /// is an infinite line.
    /// </summary>
    public class IfcEdge : IfcTopologicalRepresentationItem
    {
        internal static string EdgeKeyWord = "IFCEDGE";
        public override string KeyWord { get { return EdgeKeyWord; } }
        internal int StartIndex, EndIndex; // Points to an IfcVertex
        internal IfcEdge() { }
        internal IfcEdge(IfcEdge edge) : base(edge) { StartIndex = edge.StartIndex; EndIndex = edge.EndIndex; }
        internal IfcEdge(IfcVertex start, IfcVertex end) : this(start, end, new List<int>()) { }
        /// <summary>
        /// start.m is read before the null checks below, so a null start throws. A null end just
        /// leaves EndIndex at 0.
        /// </summary>
        internal IfcEdge(IfcVertex start, IfcVertex end, List<int> local) : base(start.m, local)
        {
            if (start != null) StartIndex = start.n;
            if (end != null) EndIndex = end.n;
        }
        internal static IfcEdge Parse(string strDef) { var result = new IfcEdge(); int pos = 0; ReadFields(result, UtilityIFC.Options.ParseLOL(strDef), ref pos); return result; }
        internal static void ReadFields(IfcEdge ifc, List<string> _fields, ref int startPosition)
        {
            IfcTopologicalRepresentationItem.parseFields(ifc, _fields, ref startPosition);
            ifc.StartIndex = UtilityIFC.Options.ParseRef(_fields[startPosition++]);
            ifc.EndIndex = UtilityIFC.Options.ParseRef(_fields[startPosition++]);
        }
        internal override string STPData()
        {
            // An oriented edge writes only the base fields, leaving out the start and end
            // references.
            var oe = this as IfcOrientedEdge;
            return base.STPData() + (oe != null ? "" : "," + UtilityIFC.Options.toString(StartIndex) + "," + UtilityIFC.Options.toString(EndIndex));
        }
        #region C# interface
        /// <summary>
        /// Both indices must refer to IfcVertexPoint entities, or the casts throw.
        /// </summary>
        internal virtual Line GetLine() { return new Line(((IfcVertexPoint)m.m[StartIndex])._Pt3d, ((IfcVertexPoint)m.m[EndIndex])._Pt3d); }
        internal virtual Curve getCurve() { return new LineCurve(GetLine()); }
        public override GeometryBase getGeom(bool precise) { return getCurve(); }
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            Line ln = GetLine();
            ln.Transform(tr);
            // The transform is applied first and then the scale about the world origin, so the
            // translation in tr is scaled as well.
            ln.Transform(Transform.Scale(Point3d.Origin, scale));
            var r = new List<Guid>();
            r.Add(RhinoDoc.ActiveDoc.Objects.AddLine(ln, atts));
            return r;
        }
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
        {
            return base.AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);
        }
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The node expands when either vertex reference is set, since index 0 is treated as
            // "no vertex".
            base.RequestRootNode(node, expand || StartIndex > 0 || EndIndex > 0);
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            if (StartIndex > 0)
                m.m[StartIndex].RequestRootNode(node, false);
            if (EndIndex > 0)
                m.m[EndIndex].RequestRootNode(node, false);
        }
        #endregion
    }
    /// <summary>
    /// A topologically connected edge of topological dimension of one.  An edge curve 
    /// has two vertices that are connected by the edge.  The associated underlying curve 
    /// bounds the edge.  The extent of the edge in the length direction along the curve 
    /// is defined by the vertices.
    /// </summary>
    public class IfcEdgeCurve : IfcEdge
    {
        internal static string EdgeCurveKeyWord = "IFCEDGECURVE";
        public override string KeyWord { get { return EdgeCurveKeyWord; } }
        internal int CurveIndex; // Pointer to an IfcCurve
        internal bool SameSense;  // Indicates whether the semantic sense of the curve is the same or the opposite sense of the edge.
        internal IfcCurve Curve { get { return m.m[CurveIndex] as IfcCurve; } }
        internal IfcEdgeCurve() { }
        internal IfcEdgeCurve(IfcEdgeCurve edge) : base(edge) { CurveIndex = edge.CurveIndex; SameSense = edge.SameSense; }
        public IfcEdgeCurve(IfcVertexPoint start, IfcVertexPoint end, IfcCurve edge, bool sense) : base(start, end, new List<int>()) { CurveIndex = edge.n; SameSense = sense; }
        /// <summary>
        /// An edge built from a bounded curve always follows the curve's own direction.
        /// </summary>
        internal IfcEdgeCurve(IfcBoundedCurve line, IfcVertexPoint start, IfcVertexPoint end, List<int> local)
            : base(start, end, local)
        {
            CurveIndex = line.n;
            SameSense = true;
        }
        internal static IfcEdgeCurve Parse(string strDef) { var result = new IfcEdgeCurve(); int pos = 0; ReadCurveFields(result, UtilityIFC.Options.ParseLOL(strDef), ref pos); return result; }
        /// <summary>
        /// The field order is the edge's start and end first, then the curve reference and the
        /// sense flag. This order must match what STPData writes.
        /// </summary>
        internal static void ReadCurveFields(IfcEdgeCurve ifc, List<string> _fields, ref int startPosition)
        {
            IfcEdge.ReadFields(ifc, _fields, ref startPosition);
            ifc.CurveIndex = UtilityIFC.Options.ParseRef(_fields[startPosition++]);
            ifc.SameSense = UtilityIFC.Options.ParseBool(_fields[startPosition++]);
        }
        internal override string STPData()
        {
            return base.STPData() + "," + UtilityIFC.Options.toString(CurveIndex) + "," + UtilityIFC.Options.toString(SameSense);
        }
        /// <summary>
        /// The curve keeps a back-reference to this edge. Nothing is attached when CurveIndex does
        /// not refer to an IfcCurve.
        /// </summary>
        internal void AttachToCurve()
        {
            var ifcCurve = Curve;
            if (ifcCurve != null)
                ifcCurve.EdgeCurve = this;   // back pointer to the source that derives an "IfcEdgeCurve" object
        }
        #region C# interface
        /// <summary>
        /// Only bounded curves supply their own geometry; any other curve falls back to a straight
        /// line between the vertices. When SameSense is false, the result is reversed so that it
        /// runs from the start vertex to the end vertex.
        /// </summary>
        internal override Rhino.Geometry.Curve getCurve()
        {
            Rhino.Geometry.Curve crv;
            var l = m.m[CurveIndex] as IfcBoundedCurve;
            if (l != null)
                crv = l.getCurve();
            else
                crv = new LineCurve(GetLine());
            if (crv == null) return null;
            if (!SameSense) crv.Reverse();
            return crv;
        }
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            var r = new List<Guid>();
            // getCurve can return null, in which case nothing is added.
            var c = getCurve();
            if (c == null) return r;
            c.Transform(tr);
            c.Scale(scale);
            r.Add(RhinoDoc.ActiveDoc.Objects.AddCurve(c, atts));
            return r;
        }
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // Always expands, because an edge curve always references a curve.
            base.RequestRootNode(node, true);
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // The node for the referenced curve is requested without checking that CurveIndex is
            // set.
            m.m[CurveIndex].RequestRootNode(node, false);
        }
        #endregion
    }
    /// <summary>
    /// Specifies a topological loop.
    /// This is a subtype of IfcTopologicalRepresentationItem.
    /// </summary>
    public class IfcLoop : IfcTopologicalRepresentationItem
    {
        internal static string LoopKeyWord = "IFCLOOP";
        public override string KeyWord { get { return LoopKeyWord; } }
        internal IfcLoop() { }
        internal IfcLoop(IfcLoop l) : base(l) { }
        internal IfcLoop(STPModelData m, List<int> local) : base(m, local) { }
        internal static IfcLoop Parse(string strDef) { var result = new IfcLoop(); int pos = 0; ReadFields(result, UtilityIFC.Options.ParseLOL(strDef), ref pos); return result; }
        internal static void ReadFields(IfcLoop ifc, List<string> _fields, ref int startPosition)
        {
            IfcTopologicalRepresentationItem.parseFields(ifc, _fields, ref startPosition);
        }
        #region C# interface
        /// <summary>
        /// The base loop has no geometry. Subtypes override these members, and callers must handle
        /// a null result.
        /// </summary>
        internal virtual Curve getCurve() { return null; }
        internal virtual Curve[] GetCurves() { return null; }
        internal virtual Polyline GetPolyline() { return null; }
        /// <summary>
        /// Joins consecutive polyline points into line segments. A polyline with fewer than two
        /// points gives an empty PolyCurve, not null.
        /// </summary>
        internal virtual PolyCurve GetPolyCurve()
        {
            var pl = GetPolyline();
            if (pl == null)
                return null;
            var pc = new PolyCurve();
            for (int i=1;i<pl.Count;i++)
                pc.Append(new Line(pl[i-1],pl[i]));
            return pc;
        }
        internal virtual bool IsInside(Mesh m, NodeOctTree ocTree) { return false; }
        #endregion
        #region RMA member functions
        internal IfcLoop(IOnBrep brp, int subi) : this() { }
        internal virtual OnBrepFace setBrepFace(ref OnBrep b, NodeOctTree ocTree, List<List<ETopo>> edges, double tol) { return null; }
        internal virtual bool setBrepFaceInnerLoop(ref OnBrep b, ref OnBrepFace bf, NodeOctTree ocTree, List<List<ETopo>> edges, double tol) { return false; }
        internal virtual bool Optimize(NodeOctTree ocTree) { return false; }
        #endregion
    }
    #endregion

    #endregion
}
