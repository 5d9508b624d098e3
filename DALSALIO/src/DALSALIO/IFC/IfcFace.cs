/*
 * Represents an IFC face as a list of bound references, stored as STEP line numbers and looked up
 * in the model context's object table whenever the bound objects are needed. Faces are read from
 * STEP text by Parse or parseFields and written back by STPData. They become geometry in one of
 * two ways: a RhinoCommon Brep from getBrep, which getGeom and AddRhino use, or an OpenNURBS face
 * built loop by loop in setBrepFace. Both paths need the outer bound first. getSortedBounds
 * supplies that order for getBrep and GetBoundingBox, while setBrepFace does its own outer-loop
 * search. Destruct, Optimize and the tree-view methods walk the same bound list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RMA.OpenNURBS;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using DALSALIO.Geometry;
using DALSALIO.Forms;


namespace DALSALIO.IFC
{
    public class IfcFace : IfcTopologicalRepresentationItem
    {
        /// <summary>
        /// Hides the base keyword so this entity type writes its own STEP name, which KeyWord
        /// returns.
        /// </summary>
        internal new static string mstrKeyWord = "IFCFACE";
        public override string KeyWord
        {
            get { return mstrKeyWord; }
        }

        /// <summary>
        /// Looks up each stored id on every call, so the list reflects the current object table; an
        /// id whose object is not an IfcFaceBound gives null in that slot.
        /// </summary>
        internal List<IfcFaceBound> Bounds
        {
            get { return mBoundIds.ConvertAll(x => ModelContext.mSTPObjects[x] as IfcFaceBound); }

        }

        /// <summary>
        /// Bounds are kept as STEP line numbers rather than objects, and their order matters
        /// because getSortedBounds and setBrepFace treat the position of the outer bound specially.
        /// </summary>
        internal List<int> mBoundIds = new List<int>();

        internal IfcFace() : base() { }  //default

        internal IfcFace(IfcFace el)  //copy
          : base(el)
        {
            // Copies the id list so later edits to either face leave the other alone; the bound
            // objects themselves stay shared.
            mBoundIds = new List<int>(el.mBoundIds.ToArray());
        }

        public IfcFace(IfcFaceOuterBound outer)
          : base(outer.ModelContext, new List<int>())
        {
            // Only the bound's line number is kept; the face reaches the bound object later
            // through ModelContext.
            mBoundIds.Add(outer.mnSTPLineNumber);
        }

        public IfcFace(IfcFaceOuterBound outer, IfcFaceBound inner)
          : this(outer)
        {
            mBoundIds.Add(inner.mnSTPLineNumber);
        }

        internal IfcFace(IfcFaceOuterBound bound, List<int> genList)          // constructor with data
          : base(bound.ModelContext, genList)
        {
            mBoundIds.Add(bound.mnSTPLineNumber);
        }

        internal IfcFace(List<IfcFaceBound> bound, List<int> genList)
          : base(bound[0].ModelContext, genList)
        {
            mBoundIds = bound.ConvertAll(x => x.mnSTPLineNumber);
        }

        internal IfcFace(IfcFaceOuterBound bounds, IfcFaceBound bounds2, List<int> genList)          // constructor with data
                : this(bounds, genList)
        {
            mBoundIds.Add(bounds2.mnSTPLineNumber);
        }

        internal IfcFace(List<IfcCartesianPoint> Points, List<int> genList) // constructor used for single outer items (e.g. cubes)	
          : base(Points[0].ModelContext, genList)
        {
            // Wraps the points in a new polyloop and an outer bound with flag true, and keeps only
            // that bound's line number, giving a face with exactly one bound.
            mBoundIds.Add(new IfcFaceOuterBound(new IfcPolyloop(Points, genList), true, genList).mnSTPLineNumber);
        }

        internal IfcFace(List<IfcVertexPoint> vertexes, List<int> genList) // constructor used for single outer items (e.g. cubes)	
          : base(vertexes[0].ModelContext, genList)
        {
            mBoundIds.Add(new IfcFaceOuterBound(vertexes, genList).mnSTPLineNumber);
        }

        public override bool Destruct(bool children)
        {
            if (children)
            {
                // When children is true, each bound is destructed first and then the face itself
                // through the base class.
                for (int i = 0; i < mBoundIds.Count; i++)
                {
                    IfcFaceBound bl = ModelContext.mSTPObjects[mBoundIds[i]] as IfcFaceBound;
                    IfcFaceBound blc;
                    if ((blc = bl) != null)
                        bl.Destruct(children);
                }
            }
            return base.Destruct(children);
        }

        internal static IfcFace Parse(string str)
        {
            IfcFace face = new IfcFace();
            int pos = 0;
            // Reads the bound id list from the raw argument string, starting at position 0; no
            // other fields are parsed here.
            face.mBoundIds = UtilityIFC.Options.matchTwoLevelLineNums(str, ref pos);

            return face;
        }

        internal static void parseFields(IfcFace o, List<string> arrFields, ref int ipos)
        {
            // The base fields are consumed first, so ipos points at the bound list; the increment
            // leaves ipos on the next field for subclasses such as IfcFaceSurface.
            IfcTopologicalRepresentationItem.parseFields(o, arrFields, ref ipos);
            o.mBoundIds = UtilityIFC.Options.matchTwoLevelLineNum(arrFields[ipos++]);
        }

        // #i= IFCFACE( (#i) [, #i];
        internal override string STPData()
        {
            // With face output suppressed, the whole entity line is empty.
            if (ModelContext.mSuppressFaces) return "";
            string strRes = base.STPData() + "(";
            int n = mBoundIds.Count;

            if (n > 0)
            {
                // Writes the ids comma-separated inside parentheses: ids 12 and 15 give
                // FormatRefValue(12), a comma and FormatRefValue(15) between the brackets, and an
                // empty list gives just ().
                strRes += UtilityIFC.Options.FormatRefValue(mBoundIds[0]);

                for (int i = 1; i < mBoundIds.Count; i++)
                    strRes = strRes + ',' + UtilityIFC.Options.FormatRefValue(mBoundIds[i]);
            }
            strRes = strRes + ")";
            return strRes;
        }

        internal override bool isDuplicate(STPEntity e)
        {
            IfcFace l;
            if ((l = e as IfcFace) == null)
                return false;
            // Faces with different bound counts differ; otherwise the bounds are compared in pairs
            // in stored order, so the same bounds in another order count as different.
            if (mBoundIds.Count != l.mBoundIds.Count)
                return false;
            List<IfcFaceBound> a1 = Bounds;
            List<IfcFaceBound> a2 = l.Bounds;
            for (int i = 0; i < a1.Count; i++)
            {
                if (!a1[i].isDuplicate(a2[i])) // go through bounds comparing each for this and givenFace
                    return false;
            }
            // The base comparison decides only after every bound pair matches.
            return base.isDuplicate(e);
        }

        internal List<IfcFaceBound> getSortedBounds()
        {
            List<IfcFaceBound> lsbounds = mBoundIds.ConvertAll(x => (IfcFaceBound)ModelContext.mSTPObjects[x]);
            // With zero or one bound, the list is returned as read.
            if (lsbounds.Count > 1)
            {
                //move user-defined outerbound to front of collection
                IfcFaceOuterBound outer = lsbounds[0] as IfcFaceOuterBound;
                // If the first bound is not an outer bound, the first outer bound found later is
                // moved to the front, so [inner, inner, outer] becomes [outer, inner, inner].
                if (outer == null)
                {
                    for (int i = 1; i < lsbounds.Count; i++)
                    {
                        outer = lsbounds[i] as IfcFaceOuterBound;
                        if (outer != null)
                        {
                            lsbounds.RemoveAt(i);
                            lsbounds.Insert(0, outer);
                            break;
                        }
                    }
                }
                // auto-find biggest bound as outerbound

                if (outer == null)
                {                   
                    // find biggest boundingbox
                    BoundingBox b_max = lsbounds[0].GetBoundingBox(true);
                    // With no outer bound at all, the bound with the largest bounding-box diagonal
                    // goes to the front: diagonals 3, 5, 4 move the second bound first. The strict
                    // comparison keeps the earlier bound on ties.
                    int i_max = 0;
                    IfcFaceBound outer2 = lsbounds[0];

                    for (int i = 1; i < lsbounds.Count; i++)
                    {
                        BoundingBox b_test = lsbounds[i].GetBoundingBox(true);
                        if (b_test.Diagonal.Length > b_max.Diagonal.Length)
                        {
                            i_max = i;
                            b_max = b_test;
                            outer2 = lsbounds[i];
                        }
                    }
                    if (i_max != 0)
                    {
                        lsbounds.RemoveAt(i_max);
                        lsbounds.Insert(0, outer2);
                    }
                }
            }
            return lsbounds;
        }

        internal bool Optimize(NodeOctTree ocTree)
        {
            bool retv = false;
            for (int i = 0; i < mBoundIds.Count; i++)
            {
                IfcFaceBound b = ModelContext.mSTPObjects[mBoundIds[i]] as IfcFaceBound;
                if (b != null)
                    retv = b.Optimize(ocTree) || retv;

            }
            return retv;
        }

        internal IfcFaceBound getLargestBound()
        {
            List<IfcFaceBound> lsbounds = getSortedBounds();
            // The first sorted bound is the outer bound or, if there is none, the bound with the
            // largest bounding-box diagonal.
            if (lsbounds != null && lsbounds.Count > 0)
                return lsbounds[0];

            return null;
        }

        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            Brep b = getBrep();
            if (b == null)
                return new List<Guid>();
            // The transform is applied before the uniform scale, so translations in tr get scaled
            // as well.
            b.Transform(tr);
            b.Scale(scale);
            Guid[] gA = new Guid[1];
            // Adds the single Brep to the active Rhino document with the given attributes and
            // returns a one-element list holding its id.
            gA[0] = RhinoDoc.ActiveDoc.Objects.AddBrep(b, atts);
            return new List<Guid>(gA);
        }

        public override GeometryBase getGeom(bool precise)
        {
            return getBrep();
        }
        internal virtual Brep getBrep()
        {
            List<IfcFaceBound> lsBounds = getSortedBounds(); // this method ensures outeredge is first

            // list to hold new curves
            List<Curve> lsNC = new List<Curve>(lsBounds.Count);
            foreach (IfcFaceBound ifb in lsBounds)
            {
                Curve resC = ifb.getCurve();
                if (resC != null && !resC.IsClosed && resC.IsClosable(ModelContext.Tolerance))  // Not sure if needed,
                    resC.MakeClosed(ModelContext.Tolerance);  // getCurve should return a closed curve, but sometimes it doesn't		
                if (resC != null)
                    lsNC.Add(resC);
            }
            // First attempt: one planar Brep from all loops at once. It is accepted only when
            // exactly one Brep comes back; otherwise the loops are sorted into outer and inner
            // below.
            Brep[] bta = Brep.CreatePlanarBreps(lsNC);
            if (bta != null && bta.Length == 1)
                return bta[0];

            // make own algortihm to discern between the outer and inner bounds. 
            Curve outer = null;
            List<Curve> inner = new List<Curve>();
            // LOOP TO DISCERN OUTER LOOP FROM INNER LOOPS      
            for (int i = 0; i < mBoundIds.Count; i++)
            {
                // This pass uses stored order, not the sorted list. If several outer bounds exist,
                // the last one wins, and an outer bound whose curve is null leaves outer null.
                IfcFaceBound Loop = (IfcFaceBound)ModelContext.mSTPObjects[mBoundIds[i]];
                Curve rhino_Curve = Loop.getCurve();  // convert to rhino geometry
                IfcFaceOuterBound outerLoop = Loop as IfcFaceOuterBound;
                if (outerLoop != null)
                {
                    outer = rhino_Curve;   //place in outer arraylist

                }
                else if (rhino_Curve != null)
                    inner.Add(rhino_Curve);    // rest
            }
            if (outer == null && inner.Count > 0)
            {  // if no outerloop is given, set the largest piece as the outer-boundary
                outer = inner[0];
                // A single inner curve simply becomes the outer one; otherwise the curve with the
                // largest bounding-box diagonal is chosen and removed from the inner list.
                if (inner.Count == 1)
                    inner.Clear();
                else
                {
                    int iMax = 0;
                    double dMax = outer.GetBoundingBox(true).Diagonal.Length;
                    for (int k = 1; k < inner.Count; k++)
                    {
                        double dm = inner[k].GetBoundingBox(true).Diagonal.Length;
                        if (dm > dMax) // using bbox, curves are not always closed, and length is not, gives slight variation in larger curves             
                        {
                            iMax = k;
                            dMax = dm;
                        }
                    }
                    outer = inner[iMax];
                    inner.RemoveAt(iMax);
                }
            }
            if (outer == null)
            {
                ggBasic.printMessage("Face with no outer boundary: #" + ToString());
                return null;
            }

            // Builds a planar surface from the outer curve alone, then cuts it with the inner
            // curves.
            Brep[] bt = Brep.CreatePlanarBreps(outer);
            if (bt != null)
            {
                Brep brepres = bt[0];
                if (inner.Count > 0)
                {
                    var b1 = brepres.Faces[0].Split(inner, ModelContext.Tolerance);
                    if (b1 != null)
                    {
                        // Splitting gives the hole pieces plus the piece around them; that piece
                        // spans the outer boundary's box, so the largest diagonal picks it.
                        brepres = b1.Faces[0].DuplicateFace(true);
                        double dMax = brepres.GetBoundingBox(true).Diagonal.Length;
                        for (int i = 1; i < b1.Faces.Count; i++)
                        {
                            Brep dm = b1.Faces[i].DuplicateFace(true);
                            double d = dm.GetBoundingBox(true).Diagonal.Length;
                            if (d > dMax)
                            {
                                brepres = dm;
                                dMax = d;
                            }
                        }

                    }
                }
                return brepres;
            }
            // Fallbacks for when the outer curve gives no planar Brep.
            PolylineCurve plc = outer as PolylineCurve;
            if (plc != null)
            {
                // A closed polyline repeats its first point, so 5 points describe a quadrilateral
                // and 4 a triangle, and each is built directly from its corners.
                if (plc.PointCount == 5)
                {
                    return Brep.CreateFromCornerPoints(plc.Point(0), plc.Point(1), plc.Point(2), plc.Point(3), ModelContext.Tolerance);

                }
                else if (plc.PointCount == 4)
                {
                    return Brep.CreateFromCornerPoints(plc.Point(0), plc.Point(1), plc.Point(2), ModelContext.Tolerance);

                }
                else
                {
                    // Problem with nonplanar points? fit to plane, and see if that helps
                    Plane pl = Plane.WorldXY;
                    // For other point counts, the points are projected onto a best-fit plane so
                    // that a slightly non-planar loop can still give a planar Brep.
                    List<Point3d> pts = new List<Point3d>();

                    for (int k = 0; k < plc.PointCount; k++)
                        pts.Add(plc.Point(k));

                    Plane.FitPlaneToPoints(pts, out pl);

                    for (int i = 0; i < pts.Count; i++)
                        pts[i] = pl.ClosestPoint(pts[i]);

                    bt = Brep.CreatePlanarBreps(new PolylineCurve(pts));
                    if (bt != null)
                        return bt[0];
                }
            }
            PolyCurve pcc = outer as PolyCurve;
            if (pcc != null)
            {
                // A poly curve with 3 or 4 segments is treated as the edges of a patch and filled
                // with an edge surface, which need not be planar.
                if (pcc.SegmentCount == 3 || pcc.SegmentCount == 4)
                {
                    List<Curve> pccSegmentCurves = new List<Curve>();
                    for (int i = 0; i < pcc.SegmentCount; i++)
                        pccSegmentCurves.Add(pcc.SegmentCurve(i));

                    Brep b = Brep.CreateEdgeSurface(pccSegmentCurves);
                    if (b != null)
                        return b;
                }
            }
            // Reaching this point means every strategy failed; the face is reported and null
            // returned, which AddRhino turns into an empty id list.
            ggBasic.printMessage("Face without planar boundary: #" + ToString());
            return null;
        }

        /// <summary>
        /// Adds this face to the OpenNURBS Brep b. One bound becomes the face's outer loop, and the
        /// others are attached to it through setBrepFaceInnerLoop, sharing ocTree, edges and tol.
        /// </summary>
        internal virtual OnBrepFace setBrepFace(ref OnBrep b, NodeOctTree ocTree, List<List<ETopo>> edges, double tol)
        {
            if (mBoundIds.Count == 0)
                return null;  //there has to be atleast one bound

            // algorithm to ensure that outer loop is identified correctly
            List<IfcFaceBound> usedBounds = Bounds;
            List<IfcFaceBound> innerLoops = new List<IfcFaceBound>(); // list of shifting length

            // A single bound becomes the whole face with no outer-loop search.
            if (usedBounds.Count == 1)
            {
                IfcFaceBound bt = usedBounds[0];
                if (bt != null)
                    return bt.setBrepFace(ref b, ocTree, edges, tol);
                return null;
            }

            OnBrepFace newFace;

            // LOOP TO DISCERN OUTER LOOP FROM INNER LOOPS      
            for (int i = 0; i < usedBounds.Count; i++)
            {
                IfcFaceBound Loop = usedBounds[i];
                if (Loop != null)
                {
                    IfcFaceOuterBound outerLoop = Loop as IfcFaceOuterBound;
                    if (outerLoop != null) //check so that outer bound is located firsth
                    {
                        // Bounds met before the outer one were held in innerLoops; they are
                        // attached first, then the loop continues past the outer bound to attach
                        // the rest.
                        newFace = outerLoop.setBrepFace(ref b, ocTree, edges, tol); // create new face...
                        if (newFace == null)
                            return null;
                        // run through all the other loops accepting those that don't intersect
                        for (int j = 0; j < innerLoops.Count; j++)
                            innerLoops[j].setBrepFaceInnerLoop(ref b, ref newFace, ocTree, edges, tol);
                        for (i++; i < mBoundIds.Count; i++) // check for all that did not fit between inner- and outer-loops
                        {
                            Loop = usedBounds[i];
                            if (Loop != null)
                                Loop.setBrepFaceInnerLoop(ref b, ref newFace, ocTree, edges, tol);
                        }
                        return newFace;  // return face
                    }
                    innerLoops.Add(Loop); // rest

                }
            }
            // No bound is an outer bound, so the first non-null bound in stored order becomes the
            // outer loop and the rest become inner loops, with no size comparison.
            newFace = innerLoops[0].setBrepFace(ref b, ocTree, edges, tol);
            if (newFace == null)
                return null;

            for (int j = 1; j < innerLoops.Count; j++)
                innerLoops[j].setBrepFaceInnerLoop(ref b, ref newFace, ocTree, edges, tol);

            return newFace;

        }

        // overrides for rhino makeup

        public override BoundingBox GetBoundingBox(bool accurate)
        {
            List<IfcFaceBound> lsbounds = getSortedBounds(); // this method ensures outerbound is first
            if (lsbounds != null && lsbounds.Count > 0)
                return lsbounds[0].GetBoundingBox(accurate);

            return BoundingBox.Empty;
        }

        internal bool calcMesh(Mesh m, NodeOctTree ocTree)
        {
            // Only faces with a single bound are meshed; a face with more bounds returns false
            // without touching m.
            if (mBoundIds.Count > 1)
                return false;

            return Bounds[0].calcMesh(m, ocTree);
        }

        // Other names of the bounds, loops and meshing used by callers.
        internal List<IfcFaceBound> GetBounds() { return Bounds; }
        /// <summary>
        /// Returns the loop of the first stored bound, which is not necessarily the outer one.
        /// </summary>
        internal IfcLoop getPolyloop() { return Bounds[0].Bound; }
        internal List<Curve> getCurves() { return getLoops(); }
        internal bool addToMesh(Mesh m, NodeOctTree ocTree) { return calcMesh(m, ocTree); }

        internal List<Curve> getLoops()
        {
            List<Curve> res = new List<Curve>(mBoundIds.Count);
            for (int i = 0; i < mBoundIds.Count; i++)
                res.Add((ModelContext.mSTPObjects[mBoundIds[i]] as IfcFaceBound).getCurve()); // required on all
            return res;
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The node is expanded whenever the face has bounds, since RequestNodes adds them as
            // its child nodes.
            base.RequestRootNode(node, expand || (mBoundIds.Count > 0));
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);

            // Each bound is added as a collapsed child node, in stored order.
            for (int i = 0; i < mBoundIds.Count; i++)
                ModelContext.mSTPObjects[mBoundIds[i]].RequestRootNode(node, false);

        }
    }
}
