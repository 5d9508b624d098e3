/*
 * Converts between Rhino polycurves and an indexed polycurve entity. That entity is a point list
 * plus line and arc segments that refer to the list by 1-based positions. FromPolyCurve reduces a
 * Rhino curve to lines and three-point arcs, then builds the point list and the index segments in
 * one pass. getCurve reverses this by reading the points back through those indices. The point
 * list is held only by its step id and looked up in the model on each access, so it must be
 * registered before PointList, getCurve, GetBoundingBox or the tree nodes are used.
 * ParseIndexedFields and STPData share one field order: base fields, point list reference, segment
 * list, then the self-intersection flag.
 */
using System.Collections.Generic;
using System.Linq;
using DALSALIO.Forms;
using System;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;

namespace DALSALIO.IFC
{
    public class IfcIndexedPolyCurve : IfcBoundedCurve
    {
        static internal string IndexedKeyword = ResourceStrings.LookupString(14940);
        override public string KeyWord { get { return IndexedKeyword; } }

        /// <summary>
        /// Step id of the point list. PointList resolves it through mModel on every read and yields
        /// null if the id maps to an entity of another type.
        /// </summary>
        int pointListId;
        internal IfcCartesianPointList PointList { get { return mModel.Entities[pointListId] as IfcCartesianPointList; } }
        internal List<IfcSegmentIndexSelect> Segments = new List<IfcSegmentIndexSelect>();
        /// <summary>
        /// Stays UNKNOWN unless a constructor or the parser sets it; FromPolyCurve only ever sets
        /// TRUE or FALSE.
        /// </summary>
        internal IfcLogicalEnum SelfIntersection = IfcLogicalEnum.UNKNOWN;

        internal IfcIndexedPolyCurve() : base() { }
        internal IfcIndexedPolyCurve(IfcIndexedPolyCurve a) : base(a) { pointListId = a.pointListId; Segments.AddRange(a.Segments); SelfIntersection = a.SelfIntersection; }
        /// <summary>
        /// Null segments leave Segments empty, which getCurve reads as a polyline through every
        /// point in order.
        /// </summary>
        internal IfcIndexedPolyCurve(IfcCartesianPointList pointList, IfcLogicalEnum selfIntersect) : this(pointList, null, selfIntersect, new List<int>()) { }
        internal IfcIndexedPolyCurve(IfcCartesianPointList pointList, List<IfcSegmentIndexSelect> segments, IfcLogicalEnum selfIntersect) : this(pointList, segments, selfIntersect, new List<int>()) { }
        /// <summary>
        /// The model is taken from the point list, so the curve and its points always share one
        /// model.
        /// </summary>
        internal IfcIndexedPolyCurve(IfcCartesianPointList pointList, List<IfcSegmentIndexSelect> segments, IfcLogicalEnum selfIntersect, List<int> ids) : base(pointList.mModel, ids)
        {
            pointListId = pointList.StepId;
            if (segments != null) { Segments.AddRange(segments); }
            SelfIntersection = selfIntersect;
        }

        /// <summary>
        /// Needs an active Rhino document for its tolerances. Returns null when any exploded piece
        /// is not linear, not an arc, and not within tolerance of the arc through its start,
        /// middle-by-length and end points, so callers must handle a null result.
        /// </summary>
        internal static IfcIndexedPolyCurve FromPolyCurve(STPModelData model, PolyCurve segments, bool preferCartesian2D, List<int> ids)
        {
            double mti = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            double ati = Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
            // Rebuilding and exploding yields simple pieces that can each be tested as a line or
            // an arc.
            var subCurves = CurveUtilities.RebuildPolyCurve(segments, false, mti, ati, false).Explode();
            var curve = new PolyCurve();
            foreach (var part in subCurves)
            {
                if (part.IsLinear(mti)) { curve.Append(new Line(part.PointAtStart, part.PointAtEnd)); }
                else
                {
                    Arc arc = Arc.Unset;
                    if (part.TryGetArc(out arc, mti)) { curve.Append(arc); }
                    else
                    {
                        arc = new Arc(part.PointAtStart, part.PointAtNormalizedLength(0.5), part.PointAtEnd);
                        // The fallback arc is kept only if its minimum distance to the piece is
                        // under tolerance; a single failure abandons the whole conversion.
                        double l = CurveUtilities.GetMinimumCurveDistance(new ArcCurve(arc), part, mti);
                        if (l < mti) { curve.Append(arc); }
                        else { curve = null; break; }
                    }
                }
            }
            if (curve == null) { return null; }
            // Any self intersection found within tolerance marks the result TRUE, otherwise FALSE.
            var sI = Rhino.Geometry.Intersect.Intersection.CurveSelf(curve, mti);
            IfcLogicalEnum isSelfIntersecting = (sI != null && sI.Count > 0) ? IfcLogicalEnum.TRUE : IfcLogicalEnum.FALSE;
            List<IfcSegmentIndexSelect> segs = new List<IfcSegmentIndexSelect>();
            IfcCartesianPointList pts = null;
            // Closure is tested with the model's tolerance rather than the document's. When the
            // curve is closed, the last segment refers back to index 1 instead of adding an end
            // point that would duplicate the start.
            bool closed = curve.PointAtStart.DistanceTo(curve.PointAtEnd) < model.Tolerance;
            if (preferCartesian2D) // we prefer CARTESIAN2D here
            {
                // Only X and Y are kept in this branch; Z is dropped.
                Point2d pTx = new Point2d(curve.PointAtStart.X, curve.PointAtStart.Y);
                // segCounter is the 1-based index of the last point added. Trace: start at P1; a
                // line to P2 makes LineIndex(1,2) and the counter becomes 2; a second line adds P3
                // and appends 3; an arc then flushes (1,2,3), adds its middle and end points and
                // makes ArcIndex(3,4,5), leaving the counter at 5. This relies on C# evaluating
                // arguments left to right.
                int segCounter = 1;
                List<Point2d> pList = new List<Point2d>(); pList.Add(pTx); // a point list
                // Consecutive line pieces extend one LineIndex rather than making one per piece;
                // it is added to segs when an arc follows or when the loop ends.
                IfcLineIndex prevLI = null; // the previous connected LineSegment
                for (int idx = 0; idx < curve.SegmentCount; ++idx)
                {
                    Curve iCV = curve.SegmentCurve(idx); if (iCV.GetLength() < mti) { continue; } // just ignore vanishing segments
                    if (iCV.IsLinear(mti))
                    {
                        // a LineSegment
                        if (closed && idx + 1 == subCurves.Length) { if (prevLI != null) { prevLI.Indices.Add(1); } else { prevLI = new IfcLineIndex(segCounter, 1); } } // PointList is referenced only as start point later
                        else
                        {
                            pList.Add(new Point2d(iCV.PointAtEnd.X, iCV.PointAtEnd.Y));
                            if (prevLI != null) { prevLI.Indices.Add(++segCounter); }
                            else { prevLI = new IfcLineIndex(segCounter++, segCounter); }
                        }
                    }
                    else
                    {
                        // a NurbsCurve == ArcSegment
                        if (prevLI != null) { segs.Add(prevLI); prevLI = null; }
                        // The middle point is taken at the middle of the parameter domain, so
                        // three stored points define each arc.
                        Point3d midPt = iCV.PointAt(iCV.Domain.Mid);
                        pList.Add(new Point2d(midPt.X, midPt.Y));
                        if (closed && idx + 1 == subCurves.Length) { segs.Add(new IfcArcIndex(segCounter++, segCounter++, 1)); }// PointList is referenced only as start point later
                        else
                        {
                            pList.Add(new Point2d(iCV.PointAtEnd.X, iCV.PointAtEnd.Y));
                            segs.Add(new IfcArcIndex(segCounter++, segCounter++, segCounter));
                        }
                    }
                }
                // Flushes a trailing run of lines that no arc ended.
                if (prevLI != null) { segs.Add(prevLI); }
                pts = new IfcCartesianPointList2D(model, pList.ToArray(), ids);
            }
            else
            {
                // Same indexing as the 2D branch, but full 3D points are stored.
                Point3d pTx = curve.PointAtStart;
                int segCounter = 1;
                List<Point3d> pList = new List<Point3d>(); pList.Add(pTx); // a point list
                IfcLineIndex prevLI = null; // the previous connected LineSegment
                for (int idx = 0; idx < curve.SegmentCount;++idx)
                {
                    Curve iCV = curve.SegmentCurve(idx); if (iCV.GetLength() < mti) { continue; } // just ignore vanishing segments
                    if (iCV.IsLinear(mti))
                    {
                        // a LineSegment
                        if (closed && idx + 1 == subCurves.Length) { if (prevLI != null) { prevLI.Indices.Add(1); } else { prevLI = new IfcLineIndex(segCounter, 1); } } // PointList is referenced only as start point later
                        else
                        {
                            pList.Add(iCV.PointAtEnd);
                            if (prevLI != null) { prevLI.Indices.Add(++segCounter); }
                            else { prevLI = new IfcLineIndex(segCounter++, segCounter); }
                        }
                    }
                    else
                    {
                        // a NurbsCurve == ArcSegment
                        if (prevLI != null) { segs.Add(prevLI); prevLI = null; }
                        pList.Add(iCV.PointAt(iCV.Domain.Mid));
                        if (closed && idx + 1 == subCurves.Length) { segs.Add(new IfcArcIndex(segCounter++, segCounter, 1)); }
                        else
                        {
                            pList.Add(iCV.PointAtEnd);
                            segs.Add(new IfcArcIndex(segCounter++, segCounter++, segCounter));
                        }
                    }
                }
                if(prevLI != null) { segs.Add(prevLI); }
                pts = new IfcCartesianPointList3D(model, pList.ToArray(), ids);
            }
            return new IfcIndexedPolyCurve(pts, segs, isSelfIntersecting, ids);
        }

        /// <summary>
        /// Reads the fields in the order STPData writes them and advances pos past each one.
        /// </summary>
        internal static void ParseIndexedFields(IfcIndexedPolyCurve a, List<string> fields, ref int pos)
        {
            IfcBoundedCurve.parseFields(a, fields, ref pos);
            a.pointListId = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[pos++]);
            string s;
            if ((s = fields[pos++]) != ResourceStrings.LookupString(6139)) // $
            {
                // Strips the enclosing brackets of the list and splits it into one string per
                // segment.
                List<string> arcs = DALSALIO.IFC.UtilityIFC.Options.Split(s.Substring(1, s.Length - 2)); // we have a set of elements in the Segments list
                foreach (string seg in arcs)
                {
                    // Text whose upper-cased form starts with the looked-up prefix becomes a line
                    // index list of any length. Its fixed-length leading part and final character
                    // are cut off before the numbers are parsed.
                    if (seg.ToUpper().StartsWith(ResourceStrings.LookupString(14929))) { a.Segments.Add(new IfcLineIndex(DALSALIO.IFC.UtilityIFC.Options.ParseRefs(seg.Substring(13, seg.Length - 14)).ToArray())); }
                    else // an arc
                    {
                        // Every other segment is taken as an arc and must hold at least three
                        // integers; only the first three are used.
                        List<int> ints = DALSALIO.IFC.UtilityIFC.Options.ParseRefs(seg.Substring(12, seg.Length - 13));
                        a.Segments.Add(new IfcArcIndex(ints[0], ints[1], ints[2]));
                    } 
                }
            }
            // a selfIntersect always given, either absent, either false, either true
            if ((s = fields[pos++])[0] == '.') { a.SelfIntersection = s[1] == 'T' ? IfcLogicalEnum.TRUE : IfcLogicalEnum.FALSE; }
        }
        /// <summary>
        /// Starts from an empty instance, so SelfIntersection stays UNKNOWN when the last field
        /// does not begin with a dot.
        /// </summary>
        internal static IfcIndexedPolyCurve Parse(string strDef) { IfcIndexedPolyCurve res = new IfcIndexedPolyCurve(); int pos = 0; ParseIndexedFields(res, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref pos); return res; }

        internal override string STPData()
        {
            // The point list is written as its raw step id after the base data and a separator.
            string result = base.STPData() + ResourceStrings.LookupString(1242) + pointListId;
            int cnt = Segments.Count;
            if (cnt > 0)
            {
                // Segments are joined by a separator between opening and closing strings; each
                // segment formats itself through its own ToString.
                string valueString = ResourceStrings.LookupString(2240) + Segments[0].ToString(); for (int i = 1; i < Segments.Count; ++i) { valueString += ResourceStrings.LookupString(5752) + Segments[i].ToString(); }
                result += valueString + ResourceStrings.LookupString(3962);
            }
            else { result += ResourceStrings.LookupString(6073); }
            // UNKNOWN writes the same token that parsing treats as absent, so it reads back as
            // UNKNOWN.
            result += SelfIntersection == IfcLogicalEnum.UNKNOWN ? ResourceStrings.LookupString(6139) : (SelfIntersection == IfcLogicalEnum.TRUE ? ResourceStrings.LookupString(5934) : ResourceStrings.LookupString(6033));
            return result;
        }

        internal override Rhino.Geometry.Curve getCurve()
        {
            // Segment indices are 1-based, hence the minus one on every lookup below.
            var ptsPolyCurve = PointList.PointList;
            if (Segments.Count == 0) { return new PolylineCurve(ptsPolyCurve); }
            PolyCurve ptsPC = new PolyCurve();
            foreach (var item in Segments)
            {
                IfcLineIndex lI = item as IfcLineIndex;
                if (lI != null)
                {
                    Point3d pA = ptsPolyCurve[lI.Indices[0] - 1]; 
                    // Each consecutive pair of indices becomes one line, so n indices add n-1
                    // lines; for example (1,2,3) adds P1-P2 and P2-P3.
                    for (int i = 1; i < lI.Indices.Count; ++i) { Point3d pB = ptsPolyCurve[lI.Indices[i] - 1]; ptsPC.Append(new Line(pA, pB)); pA = pB; }
                    continue;
                }
                IfcArcIndex aI = item as IfcArcIndex;
                // The arc index gives start, middle and end points, and the arc passes through all
                // three.
                if (aI != null) { ptsPC.Append(new Arc(ptsPolyCurve[aI.FirstIndex - 1], ptsPolyCurve[aI.MiddleIndex - 1], ptsPolyCurve[aI.LastIndex - 1])); }
            }
            return ptsPC;
        }

        /// <summary>
        /// The box is taken from the stored points alone.
        /// </summary>
        public override Rhino.Geometry.BoundingBox GetBoundingBox(bool accurate) { return PointList.GetBoundingBox(accurate); }

        /// <summary>
        /// Always asks for expansion, whatever expand says.
        /// </summary>
        public override void RequestRootNode(TreeNodeBase node, bool expand) { base.RequestRootNode(node, true); }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            // Adds the point list as a child node under this curve.
            base.RequestNodes(treeView, node); mModel.Entities[pointListId].RequestRootNode(node, false);
        }

    }
}
