/*
 * Defines profile types that refer to their boundary curves by index (line number) into the
 * model's entity table, m_IfcModel.STPEntityData, rather than by object reference.
 * IfcArbitraryClosedProfileDef holds one outer bounded curve, CompositeClosedProfileDef adds a
 * list of inner curve indices, CurveProfileDef holds one curve, and OffsetProfileDef adds a double
 * to it. Profiles come either from Rhino geometry, where the curve entities are created first and
 * their line numbers kept, or from a text record via Parse. In Parse, each field reader calls its
 * base reader first and then takes its own fields at a shared, advancing position. STPData writes
 * the fields back in that same order, and Rhino curves are rebuilt from the referenced entities on
 * demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using DALSALIO.IFC;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    #region IfcProfileDef

    /// <summary>
    /// Profile bounded by a single closed curve entity, stored as an index so copies and the model
    /// share the same curve entity.
    /// </summary>
    public class IfcArbitraryClosedProfileDef : IfcProfileDef
    {
        internal static string ProfileKeyWord = ResourceStrings.LookupString(24220);
        public override string KeyWord
        {
            get { return ProfileKeyWord; }
        }

        /// <summary>
        /// Index into m_IfcModel.STPEntityData of the boundary curve. It stays 0 until a
        /// constructor or ReadFieldsInto sets it.
        /// </summary>
        private int mCurveIndex = 0;
        /// <summary>
        /// Returns null when the indexed entry is not an IfcBoundedCurve, because the lookup uses
        /// an "as" cast.
        /// </summary>
        internal IfcBoundedCurve BoundedCurve
        {
            get { return m_IfcModel.STPEntityData[mCurveIndex] as IfcBoundedCurve; }
        }

        internal IfcArbitraryClosedProfileDef() { }
        /// <summary>
        /// The copy keeps the same curve index, so both objects point at one curve entity rather
        /// than at separate curves.
        /// </summary>
        internal IfcArbitraryClosedProfileDef(IfcArbitraryClosedProfileDef baseObj) : base(baseObj) { mCurveIndex = baseObj.mCurveIndex; }

        /// <summary>
        /// Starts a fresh alreadyOut list, so this profile does not share tracking with any other
        /// construction.
        /// </summary>
        public IfcArbitraryClosedProfileDef(string name, IfcBoundedCurve boundedCurve) : this(name, boundedCurve, new List<int>()) { }
        /// <summary>
        /// The model is taken from the curve, so the curve must already belong to the model the
        /// profile is added to.
        /// </summary>
        internal IfcArbitraryClosedProfileDef(string name, IfcBoundedCurve boundedCurve, List<int> alreadyOut) : base(boundedCurve.m_IfcModel, name, alreadyOut)
        {
            mCurveIndex = boundedCurve.lineNumber;
        }

        internal IfcArbitraryClosedProfileDef(STPModelData ifcDoc, string name, Rhino.Geometry.Polyline crv, List<int> alreadyOut) : base(ifcDoc, name, alreadyOut)
        {
            // Writes the Rhino polyline as a new IfcPolyline entity in ifcDoc and keeps only its
            // line number.
            mCurveIndex = (new IfcPolyline(ifcDoc, crv, alreadyOut)).lineNumber;
        }

        /// <summary>
        /// Turns a single planar face into a profile, returning null for a null brep, more than one
        /// face, a non-planar face or edges that fail to join. One joined edge loop gives an
        /// arbitrary profile, and several give a composite profile with holes. profilePlane
        /// receives the plane the curves were expressed in.
        /// </summary>
        internal static IfcProfileDef CreateFromBrep(STPModelData ifcDoc, string name, Rhino.Geometry.Brep brep, double scaleFactor, Rhino.Geometry.Vector3d normalDirection, List<int> alreadyOut, out Rhino.Geometry.Plane profilePlane)
        {
            // Assigned first so every early null return still leaves the out parameter defined.
            profilePlane = Rhino.Geometry.Plane.Unset;
            if (brep == null)
                return null;
            // Works on a copy because the face is transformed further down, and the caller's brep
            // must stay as it was.
            Rhino.Geometry.Brep face1 = brep.DuplicateBrep();
            if (face1.Faces.Count > 1)
            {
                return null;
            }
            Rhino.Geometry.BrepFace face = face1.Faces[0];
            if (!face.TryGetPlane(out profilePlane, scaleFactor))
                return null;
            // The plane's Z axis is the cross product of its X and Y axes, so negating Y flips Z.
            // That makes Z point to the same side as normalDirection when the angle between them
            // exceeds 90 degrees.
            if (normalDirection.IsValid && DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(normalDirection, profilePlane.ZAxis) > Math.PI / 2.0)
            {
                profilePlane = new Rhino.Geometry.Plane(profilePlane.Origin, profilePlane.XAxis, -profilePlane.YAxis);
            }
            Rhino.Geometry.BoundingBox facebbox = face.GetBoundingBox(profilePlane);
            // A plane lying on world XY within scaleFactor and parallel to world Z within PI/1800
            // (0.1 degree) is snapped to WorldXY, and the face is left as it is. IsParallelTo
            // returns 1 only for the same direction, so an anti-parallel plane takes the else
            // branch.
            if (Rhino.Geometry.Plane.WorldXY.ClosestPoint(profilePlane.Origin).DistanceTo(profilePlane.Origin) < scaleFactor
                && profilePlane.ZAxis.IsParallelTo(Rhino.Geometry.Vector3d.ZAxis, Math.PI / 1800.0) == 1)
            {
                profilePlane = Rhino.Geometry.Plane.WorldXY;
            }
            else
            {
                // The box centre is found in plane coordinates and moved back to world space. The
                // new plane keeps its axes but is centred on the face. The face is then
                // re-expressed relative to that plane, so its edges lie in XY around the origin.
                Rhino.Geometry.Point3d movetoPt = facebbox.Center;
                movetoPt.Transform(Rhino.Geometry.Transform.ChangeBasis(profilePlane, Rhino.Geometry.Plane.WorldXY));
                profilePlane = new Rhino.Geometry.Plane(movetoPt, profilePlane.XAxis, profilePlane.YAxis);
                face1.Transform(Rhino.Geometry.Transform.ChangeBasis(Rhino.Geometry.Plane.WorldXY, profilePlane));
            }
            // Copies every edge curve of the face and joins them with tolerance scaleFactor, which
            // gives one closed curve per boundary loop when the edges connect.
            int[] edgeIndices = face1.Faces[0].AdjacentEdges();
            List<Rhino.Geometry.Curve> edgeCurves = new List<Rhino.Geometry.Curve>(edgeIndices.Length);
            for (int c = 0; c < edgeIndices.Length; c++)
            {
                edgeCurves.Add(face1.Edges[edgeIndices[c]].DuplicateCurve());
            }
            Rhino.Geometry.Curve[] edges = Rhino.Geometry.Curve.JoinCurves(edgeCurves, scaleFactor);
            if (edges == null || edges.Length == 0)
            {
                return null;
            }
            // Angle tolerance comes from the active Rhino document, so one must be open.
            double anglTol = Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
            // Only one loop means no holes, so a plain arbitrary profile is built. A PolyCurve is
            // first passed through CurveUtilities.RebuildPolyCurve.
            if (edges.Length == 1)
            {
                Rhino.Geometry.Curve singleEdge = edges[0];
                if (singleEdge is Rhino.Geometry.PolyCurve singleCrv)
                    singleEdge = CurveUtilities.RebuildPolyCurve(singleCrv, false, scaleFactor, anglTol, true);
                return new IfcArbitraryClosedProfileDef(name, IfcBoundedCurve.CreateWithTolerance(ifcDoc, singleEdge, scaleFactor, alreadyOut), alreadyOut);
            }
            // With several loops, the loop whose bounding box has the longest diagonal is taken as
            // the outer boundary. For diagonals 10, 3 and 2, loop 0 is outer and loops 1 and 2
            // become inner curves. Because the test is strictly greater, a tie keeps the earlier
            // loop.
            int largestExtentIndex = 0;
            Rhino.Geometry.Curve edge = edges[0];
            double largestExtent = edge.GetBoundingBox(true).Diagonal.Length;
            for (int c = 1; c < edges.Length; c++)
            {
                edge = edges[c];
                double x = edge.GetBoundingBox(true).Diagonal.Length;
                if (x > largestExtent)
                {
                    largestExtent = x;
                    largestExtentIndex = c;
                }
            }
            {
                edge = edges[largestExtentIndex];
                
				if (edge is Rhino.Geometry.PolyCurve plyCrv)
                    edge = CurveUtilities.RebuildPolyCurve(plyCrv, false, scaleFactor, anglTol, true);
                // The outer loop goes through CreateWithTolerance and inner loops through
                // IfcCurve.CreateFromCurve. All of them share alreadyOut.
                IfcBoundedCurve outerCurve = IfcBoundedCurve.CreateWithTolerance(ifcDoc, edge, scaleFactor, alreadyOut);
                List<IfcCurve> innerCurves = new List<IfcCurve>(edges.Length - 1);
                for (int c = 0; c < edges.Length; c++)
                {
                    if (c != largestExtentIndex)
                    {
                        edge = edges[c];
                        if (edge is Rhino.Geometry.PolyCurve plyCrv1)
                            edge = CurveUtilities.RebuildPolyCurve(plyCrv1, false, scaleFactor, anglTol, true);
                        innerCurves.Add(IfcCurve.CreateFromCurve(ifcDoc, edge, alreadyOut));
                    }
                }
                return new CompositeClosedProfileDef(name, outerCurve, innerCurves, alreadyOut);
            }
        }

        /// <summary>
        /// Reads a record into a new instance, starting at field 0.
        /// </summary>
        internal static IfcArbitraryClosedProfileDef Parse(string strDef)
        {
            IfcArbitraryClosedProfileDef arbitraryClosedProfileDef = new IfcArbitraryClosedProfileDef();
            int Pos = 0;
            ReadFieldsInto(arbitraryClosedProfileDef, UtilityIFC.Options.SplitListOfAttributes(strDef), ref Pos);
            return arbitraryClosedProfileDef;
        }

        /// <summary>
        /// Reads the base profile fields and then the curve reference, advancing Pos by ref so
        /// subclass readers carry on from the next field. The order must match STPData.
        /// </summary>
        internal static void ReadFieldsInto(IfcArbitraryClosedProfileDef entity, List<string> arrFields, ref int Pos)
        {
            IfcProfileDef.parseFields(entity, arrFields, ref Pos);
            entity.mCurveIndex = UtilityIFC.Options.RefAttribute(arrFields[Pos++]);
        }

        /// <summary>
        /// Writes the curve reference after the base fields, in the order ReadFieldsInto expects.
        /// </summary>
        internal override string STPData()
        {
            // An entity already written (IsSkipped) yields an empty string so it is not written twice.
            return (m_IfcModel.IsSkipped(lineNumber) ? "" : base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.Attribute(mCurveIndex));
        }

        /// <summary>
        /// Returns false for any other type. When the curve indices differ, the two curve entities
        /// are compared by their own isDuplicate, and equal indices skip that comparison. The base
        /// profile fields decide the rest.
        /// </summary>
        internal override bool isDuplicate(STPEntity e)
        {
            IfcArbitraryClosedProfileDef baseEntity = e as IfcArbitraryClosedProfileDef;
            if (baseEntity == null)
                return false;
            if (baseEntity.mCurveIndex != mCurveIndex)
            {
                IfcBoundedCurve ifcCurve = m_IfcModel.STPEntityData[mCurveIndex] as IfcBoundedCurve;
                IfcBoundedCurve baseCurve = m_IfcModel.STPEntityData[baseEntity.mCurveIndex] as IfcBoundedCurve;
                if (!ifcCurve.isDuplicate(baseCurve))
                {
                    return false;
                }
            }
            return base.isDuplicate(e);
        }

        /// <summary>
        /// Caches the built curve in mProfileCurve and hands out duplicates, so callers can change
        /// the result without altering the cache. Both precision modes return the same curve, and
        /// null comes back when the entry is not a bounded curve or yields no curve.
        /// </summary>
        internal override Rhino.Geometry.Curve getOuterProfileCurve(bool precise)
        {
            if (mProfileCurve != null)
                return mProfileCurve.DuplicateCurve();

            if (BoundedCurve is IfcBoundedCurve crv)
            {
                mProfileCurve = crv.getCurve();
                if (mProfileCurve != null)
                    return mProfileCurve.DuplicateCurve();
            }

            return null;
        }

        /// <summary>
        /// Adds the outer curve to mCurves in precise mode and to mCurvesSimp otherwise. Nothing is
        /// added when no curve can be built.
        /// </summary>
        protected override void fillProfileCurves(bool precise)
        {
            Rhino.Geometry.Curve crv = getOuterProfileCurve(precise);
            if (crv == null)
                return;
            if (precise)
                mCurves.Add(crv);
            else
                mCurvesSimp.Add(crv);
        }

        /// <summary>
        /// Handles only polyline and composite boundaries and returns null for any other curve
        /// type. A composite becomes its start point plus each segment's end point, so arcs turn
        /// into chords. Four segments give five points, and for a closed curve the last point
        /// repeats the first.
        /// </summary>
        internal override Rhino.Geometry.Polyline getPolyline(bool accurate)
        {
            if (m_IfcModel.STPEntityData[mCurveIndex] is IfcBoundedCurve ifcCurve)
            {
                { if (ifcCurve is IfcPolyline line) return line.PolylineGeometry; }
                if (ifcCurve is IfcCompositeCurve compositeCurve)
                {
                    Rhino.Geometry.Polyline pl = new Rhino.Geometry.Polyline();
                    Rhino.Geometry.PolyCurve polyCrv = compositeCurve.PolyCurve;
                    pl.Add(polyCrv.PointAtStart);
                    for (int c = 0; c < polyCrv.SegmentCount; c++)
                        pl.Add(polyCrv.SegmentCurve(c).PointAtEnd);
                    return pl;
                }
            }
            return null;
        }

        /// <summary>
        /// When children is true, the boundary curve entity is destroyed before the profile itself.
        /// </summary>
        public override bool Destruct(bool children)
        {
            if (children)
                if (BoundedCurve is IfcBoundedCurve ifcCurve)
                    ifcCurve.Destruct(children);
            return base.Destruct(children);
        }

        /// <summary>
        /// Passes the schema on to the boundary curve as well, so the profile and its curve are
        /// translated together.
        /// </summary>
        internal override void TranslateSchema(Schema schema)
        {
            base.TranslateSchema(schema);
            BoundedCurve.TranslateSchema(schema);
        }

        /// <summary>
        /// Only a polyline boundary has its planar coordinates refreshed. Other curve types are
        /// left unchanged.
        /// </summary>
        internal override void repair()
        {
            if (m_IfcModel.STPEntityData[mCurveIndex] is IfcPolyline line)
            {
                line.UpdatePlanarCoords();
            }
        }

        /// <summary>
        /// Builds a planar surface from the outer curve and accepts only a result of exactly one
        /// brep. The property is virtual so the composite form can add holes.
        /// </summary>
        internal virtual Rhino.Geometry.Brep PlanarBrep
        {
            get
            {
                Rhino.Geometry.Brep[] breps = Rhino.Geometry.Brep.CreatePlanarBreps(BoundedCurve.getCurve());
                if (breps != null && breps.Length == 1)
                {
                    return breps[0];
                }
                return null;
            }
        }

        /// <summary>
        /// Cuts the profile's planar brep with a plane and converts each piece back into a profile.
        /// It returns null when the cut gives one piece or none.
        /// </summary>
        internal List<IfcProfileDef> SplitIntoProfiles(Rhino.Geometry.Plane cuttingPlane)
        {
            Rhino.Geometry.Brep profileBrep = PlanarBrep;
            Rhino.Geometry.BoundingBox bbox = profileBrep.GetBoundingBox(false);
            Rhino.Geometry.Vector3d diag = bbox.Diagonal;
            // The cutter is made from the profile's box inflated on every side by a tenth of its
            // diagonal, so it crosses the whole profile. A diagonal of 50 inflates the box by 5.
            double cutterSize = diag.Length / 10.0;
            Rhino.Geometry.Brep breppedCutter;
            Rhino.Geometry.Brep[] splits;
            bbox.Inflate(cutterSize);
            breppedCutter = Rhino.Geometry.PlaneSurface.CreateThroughBox(cuttingPlane, bbox).ToBrep();
            splits = profileBrep.Split(breppedCutter, m_IfcModel.Tolerance);
            if (splits == null || splits.Length <= 1)
            {
                return null;
            }
            List<IfcProfileDef> faceDefs = new List<IfcProfileDef>();
            List<int> alreadyOut = new List<int>();
            Rhino.Geometry.Plane dummyRef = Rhino.Geometry.Plane.Unset;
            double tol = m_IfcModel.Tolerance;
            // Each piece is converted with the model tolerance as scaleFactor and world Z as the
            // normal, sharing one alreadyOut. The returned plane is discarded, and a piece that
            // CreateFromBrep rejects appears as a null entry.
            foreach (Rhino.Geometry.Brep face in splits)
            {
                faceDefs.Add(CreateFromBrep(m_IfcModel, "", face, tol, Rhino.Geometry.Vector3d.ZAxis, alreadyOut, out dummyRef));
            }
            return faceDefs;
        }

        /// <summary>
        /// Expands the node when a curve index has been set.
        /// </summary>
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, expand || mCurveIndex > 0);
        }
        /// <summary>
        /// Adds the boundary curve entity as a child node under this profile.
        /// </summary>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            m_IfcModel.STPEntityData[mCurveIndex].RequestRootNode(node, false);
        }
    }

    #endregion
}

/// <summary>
/// Arbitrary closed profile with inner curves as holes, stored as line numbers. With no inner
/// curves it uses the base keyword and writes only the base fields, so it is written out as a plain
/// arbitrary profile.
/// </summary>
internal class CompositeClosedProfileDef : IfcArbitraryClosedProfileDef
{
    internal static string CompositeKeyWord = ResourceStrings.LookupString(24251);
    public override string KeyWord => innerCurves.Count > 0 ? CompositeKeyWord : base.KeyWord;

    /// <summary>
    /// Line numbers of the inner curve entities in STPEntityData.
    /// </summary>
    private List<int> innerCurves = new List<int>();
    internal List<IfcCurve> InnerCurves
    {
        // Resolves each index anew on every access. An entry that is not an IfcCurve becomes null
        // in the returned list.
        get { return innerCurves.ConvertAll(new Converter<int, IfcCurve>(curveFromIndex)); }
    }

    internal CompositeClosedProfileDef() : base() { }
    /// <summary>
    /// Copies the index list so later edits to one object's list do not affect the other.
    /// </summary>
    internal CompositeClosedProfileDef(CompositeClosedProfileDef baseObj) : base(baseObj) { innerCurves = new List<int>((baseObj.innerCurves).ToArray()); }

    internal CompositeClosedProfileDef(string name, IfcBoundedCurve boundedCurve, IfcCurve innerCurve, List<int> alreadyOut) : base(name, boundedCurve, alreadyOut)
    {
        innerCurves.Add(innerCurve.lineNumber);
    }
    /// <summary>
    /// Keeps only the line numbers of the given curve entities.
    /// </summary>
    internal CompositeClosedProfileDef(string name, IfcBoundedCurve boundedCurve, List<IfcCurve> innerCurves, List<int> alreadyOut) : base(name, boundedCurve, alreadyOut)
    {
        this.innerCurves = innerCurves.ConvertAll(new Converter<IfcCurve, int>(linenums));
    }

    /// <summary>
    /// Hides the base Parse so a record of this type is read together with its inner curve list.
    /// </summary>
    internal static new CompositeClosedProfileDef Parse(string strDef)
    {
        CompositeClosedProfileDef arbitraryClosedProfileDef = new CompositeClosedProfileDef();
        int Pos = 0;
        ReadCompositeFields(arbitraryClosedProfileDef, UtilityIFC.Options.SplitListOfAttributes(strDef), ref Pos);
        return arbitraryClosedProfileDef;
    }

    /// <summary>
    /// The inner curve list is read after all of the base fields, matching the order STPData writes
    /// them.
    /// </summary>
    internal static void ReadCompositeFields(CompositeClosedProfileDef entity, List<string> arrFields, ref int Pos)
    {
        IfcArbitraryClosedProfileDef.ReadFieldsInto(entity, arrFields, ref Pos);
        entity.innerCurves = UtilityIFC.Options.RefET_Arr(arrFields[Pos++]);
    }

    /// <summary>
    /// Inner references are written as one list. For inner curves [12, 15], the output is the base
    /// fields, the list opener, the reference to 12, the separator, the reference to 15 and the
    /// closing string.
    /// </summary>
    internal override string STPData()
    {
        if (m_IfcModel.IsSkipped(lineNumber))
            return "";
        if (innerCurves.Count > 0)
        {
            string result = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.Attribute(innerCurves[0]);
            for (int i = 1; i < innerCurves.Count; i++)
                result += ResourceStrings.LookupString(5752) + UtilityIFC.Options.Attribute(innerCurves[i]);
            return result + ResourceStrings.LookupString(5920);
        }
        return base.STPData();
    }

    /// <summary>
    /// When children is true, each inner curve entity is destroyed, and the base then handles the
    /// outer curve and the profile.
    /// </summary>
    public override bool Destruct(bool children)
    {
        if (children)
            for (int r = 0; r < innerCurves.Count; r++)
                m_IfcModel.STPEntityData[innerCurves[r]].Destruct(true);
        return base.Destruct(children);
    }

    /// <summary>
    /// Inner curves are added only in precise mode. The simplified curve set holds just the outer
    /// boundary.
    /// </summary>
    protected override void fillProfileCurves(bool precise)
    {
        base.fillProfileCurves(precise);
        if (precise)
        {
            List<IfcCurve> ifcCurves = InnerCurves;
            Rhino.Geometry.Curve modelCurve;
            foreach (IfcCurve aCurve in ifcCurves)
                if (aCurve != null)
                {
                    modelCurve = aCurve.getCurve();
                    if (modelCurve != null)
                        mCurves.Add(modelCurve);
                }
        }
    }

    /// <summary>
    /// Passes the inner and outer curves together, so nested loops become holes in a single planar
    /// brep. Any result other than exactly one brep gives null.
    /// </summary>
    internal override Rhino.Geometry.Brep PlanarBrep
    {
        get
        {
            List<Rhino.Geometry.Curve> frmrs = InnerCurves.ConvertAll(new Converter<IfcCurve, Rhino.Geometry.Curve>(getCurveFromIfc));
            frmrs.Add(BoundedCurve.getCurve());
            Rhino.Geometry.Brep[] breps = Rhino.Geometry.Brep.CreatePlanarBreps(frmrs);
            if (breps != null && breps.Length == 1)
            {
                return breps[0];
            }
            return null;
        }
    }

    /// <summary>
    /// Expands the node when there are inner curves, or when the base rule already asks for it.
    /// </summary>
    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        base.RequestRootNode(node, expand || innerCurves.Count > 0);
    }
    /// <summary>
    /// Adds a child node for each inner curve after the base adds the outer curve.
    /// </summary>
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);
        foreach (int rep in innerCurves)
            m_IfcModel.STPEntityData[rep].RequestRootNode(node, false);
    }

    /// <summary>
    /// Refreshes planar coordinates for the outer polyline through the base and then for each inner
    /// polyline.
    /// </summary>
    internal override void repair()
    {
        base.repair();
        foreach (int c in innerCurves)
            if (m_IfcModel.STPEntityData[c] is IfcPolyline line)
            {
                line.UpdatePlanarCoords();
            }
    }

    /// <summary>
    /// Applies the transform only to inner curves that are polylines. The outer curve is not
    /// touched here.
    /// </summary>
    internal void TransformCurves(Rhino.Geometry.Transform x)
    {
        foreach (int c in innerCurves)
        {
            if (m_IfcModel.STPEntityData[c] is IfcPolyline line)
                line.TransformPoints(x);
        }
    }

    /// <summary>
    /// Converter used by InnerCurves to turn an index into its entity.
    /// </summary>
    private IfcCurve curveFromIndex(int index)
    {
        return m_IfcModel.STPEntityData[index] as IfcCurve;
    }
    /// <summary>
    /// Converter used by the list constructor to keep each inner curve's line number.
    /// </summary>
    static int linenums(IfcCurve inner)
    {
        return inner.lineNumber;
    }
    /// <summary>
    /// Converter used by PlanarBrep to turn each inner entity into Rhino geometry.
    /// </summary>
    static Rhino.Geometry.Curve getCurveFromIfc(IfcCurve inner)
    {
        return inner.getCurve();
    }
}

#region curves
/// <summary>
/// Profile defined by one referenced bounded curve, written as that single reference after the base
/// fields.
/// </summary>
class CurveProfileDef : IfcProfileDef
{
    internal static string CurveKeyWord = ResourceStrings.LookupString(20827);
    public override string KeyWord
    {
        get { return CurveKeyWord; }
    }

    /// <summary>
    /// Index into STPEntityData of the curve, set by the constructor or by ReadCurveFields.
    /// </summary>
    private int curveLineNum;
    internal IfcBoundedCurve BoundedCurve
    {
        get { return m_IfcModel.STPEntityData[curveLineNum] as IfcBoundedCurve; }
    }
    internal CurveProfileDef() : base() { }
    internal CurveProfileDef(CurveProfileDef baseObj) : base(baseObj) { curveLineNum = baseObj.curveLineNum; }
    internal CurveProfileDef(string name, IfcBoundedCurve curveDef, List<int> alreadyOut) : base(curveDef.m_IfcModel, name, alreadyOut) { curveLineNum = curveDef.lineNumber; }
    internal static CurveProfileDef Parse(string strDef)
    {
        CurveProfileDef circleProfile = new CurveProfileDef();
        int Pos = 0;
        ReadCurveFields(circleProfile, UtilityIFC.Options.SplitListOfAttributes(strDef), ref Pos);
        return circleProfile;
    }

    /// <summary>
    /// Reads the base fields and then one curve reference, advancing Pos so OffsetProfileDef can
    /// continue from the next field.
    /// </summary>
    internal static void ReadCurveFields(CurveProfileDef entity, List<string> arrFields, ref int Pos)
    {
        IfcProfileDef.parseFields(entity, arrFields, ref Pos);
        entity.curveLineNum = UtilityIFC.Options.RefAttribute(arrFields[Pos++]);
    }

    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.Attribute(curveLineNum);
    }

    /// <summary>
    /// Builds a new curve on every call without caching, and returns null when the entry is not a
    /// bounded curve.
    /// </summary>
    internal override Rhino.Geometry.Curve getOuterProfileCurve(bool precise)
    {
        return (m_IfcModel.STPEntityData[curveLineNum] as IfcBoundedCurve)?.getCurve();
    }

    /// <summary>
    /// Puts the curve into the precise or the simplified set, and skips it when no curve can be
    /// built.
    /// </summary>
    protected override void fillProfileCurves(bool precise)
    {
        Rhino.Geometry.Curve crv = getOuterProfileCurve(precise);
        if (crv == null)
            return;
        if (precise)
            mCurves.Add(crv);
        else
            mCurvesSimp.Add(crv);
    }
    
    /// <summary>
    /// Always expands, whatever the caller requests.
    /// </summary>
    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        base.RequestRootNode(node, true);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);
        m_IfcModel.STPEntityData[curveLineNum].RequestRootNode(node, false);
    }
}
/// <summary>
/// Curve profile with an extra double that is read and written after the curve reference.
/// </summary>
class OffsetProfileDef : CurveProfileDef
{
    internal static string OffsetKeyWord = ResourceStrings.LookupString(20852);
    public override string KeyWord
    {
        get { return OffsetKeyWord; }
    }

    /// <summary>
    /// Set only by the copy constructor and ReadOffsetFields, otherwise it defaults to 0.
    /// </summary>
    internal double Offset;

    internal OffsetProfileDef() : base() { }
    internal OffsetProfileDef(OffsetProfileDef baseObj) : base(baseObj) { Offset = baseObj.Offset; }
    internal static OffsetProfileDef Parse(string strDef)
    {
        OffsetProfileDef circleProfile = new OffsetProfileDef();
        int Pos = 0;
        ReadOffsetFields(circleProfile, UtilityIFC.Options.SplitListOfAttributes(strDef), ref Pos);
        return circleProfile;
    }

    /// <summary>
    /// The offset value is read from the field that follows the curve reference.
    /// </summary>
    internal static void ReadOffsetFields(OffsetProfileDef entity, List<string> arrFields, ref int Pos)
    {
        CurveProfileDef.ReadCurveFields(entity, arrFields, ref Pos);
        entity.Offset = UtilityIFC.Options.DoubleAttribute(arrFields[Pos++]);
    }

    /// <summary>
    /// Appends the offset after the curve reference, in the same order ReadOffsetFields reads it.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.Attribute(Offset);
    }
}

#endregion
