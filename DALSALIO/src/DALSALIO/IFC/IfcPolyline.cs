/*
 * Represents an IFC polyline as an ordered list of integer ids of IfcCartesianPoint entities held
 * by the owning model, resolved through model lookup whenever the points are needed. Constructors
 * either create new point entities from Rhino lines, polylines or point lists, or reuse existing
 * points. Parse and ParseAttributes fill the ids from STEP text, and STPData writes them back.
 * Curve, evaluation and bounding-box queries read point positions through the model, so every id
 * must already resolve there. A closed loop is stored by repeating the first point's id as the
 * last entry.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;

using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public class IfcPolyline : IfcBoundedCurve
    {
        /// <summary>
        /// Vertex order is list order; a closed loop ends with the same id it starts with.
        /// </summary>
        private List<int> pointIds = new List<int>();
        internal static string KeyWordText = "IFCPOLYLINE";

        internal List<IfcCartesianPoint> Points
        {
            // Builds a new list on each read; an id that does not resolve to an IfcCartesianPoint
            // yields a null entry.
            get { return pointIds.ConvertAll<IfcCartesianPoint>(pointById); }
        }

        internal IfcPolyline() : base()
        {
        }
        internal IfcPolyline(IfcPolyline o) : base(o)
        {
            // Only the ids are copied, so the copy refers to the same point entities as the
            // source.
            pointIds = new List<int>(o.pointIds.ToArray());
        }
        public IfcPolyline(IfcCartesianPoint start, IfcCartesianPoint end) : base(start.model, new List<int>())
        {
            pointIds.Add(start.self);
            pointIds.Add(end.self);
        }
        internal IfcPolyline(STPModelData model, Line l, List<int> inverses) : base(model, inverses)
        {
            pointIds.Add(new IfcCartesianPoint (model, l.From, inverses).self);
            pointIds.Add(new IfcCartesianPoint (model, l.To, inverses).self);
        }
        internal IfcPolyline(STPModelData model, Polyline l, List<int> inverses) : base(model, inverses)
        {
            // A closed Rhino polyline repeats its first vertex at the end, so that vertex is
            // skipped and the first id reused; vertices A,B,C,D,A give ids a,b,c,d,a with one
            // entity for A.
            if (l.IsClosed)
            {
                int last = l.Count - 1;
                for (int i = 0; i < last; i++)
                {
                    pointIds.Add(new IfcCartesianPoint(model, l[i], inverses).self);
                }
                pointIds.Add(pointIds[0]);
            }
            else
            {
                for (int i = 0; i < l.Count; i++)
                {
                    pointIds.Add(new IfcCartesianPoint(model, l[i], inverses).self);
                }
            }
        }
        internal IfcPolyline(STPModelData model, List<Point3d> List,double tole, List<int> inverses) : base(model, inverses)
        {
            // The last point is written only after comparing it with the first by tole: within
            // tolerance the first id is reused to close the loop, otherwise a new point is
            // created; the list must hold points, as an empty one fails when indexing the last.
            int last = List.Count - 1;
            for (int i = 0; i < last; i++)
                pointIds.Add(new IfcCartesianPoint(model, List[i], inverses).self);

            if (List[last].DistanceTo(List[0])< tole)
                pointIds.Add(pointIds[0]);
            else
                pointIds.Add(new IfcCartesianPoint(model, List[last], inverses).self);
        }

        /// <summary>
        /// The model is taken from the second point, so the list needs at least two entries.
        /// </summary>
        internal IfcPolyline(List<IfcCartesianPoint> a, List<int> inverses) : base(a[1].model, inverses)
        {
            pointIds = a.ConvertAll<int>(pointId);
        }
        internal IfcPolyline(IfcCartesianPoint a, IfcCartesianPoint b, List<int> inverses) : base(a.model, inverses)
        {
            pointIds.Add(a.self);
            pointIds.Add(b.self);
        }
        static internal void ParseAttributes(IfcPolyline pol, List<string> arrFields, ref int fieldIndex)
        {
            IfcBoundedCurve.parseFields(pol, arrFields, ref fieldIndex);
            // The base fields are consumed first, advancing fieldIndex to the reference list of
            // points.
            pol.pointIds = UtilityIFC.Options.ParseReferenceList(arrFields[fieldIndex++]);
        }
        static internal IfcPolyline Parse(string strDef)
        {
            IfcPolyline ifcPolyline = new IfcPolyline();
            int num = 0;
            List<string> arrFields = UtilityIFC.Options.SplitParameters(strDef);
            ParseAttributes(ifcPolyline, arrFields, ref num);
            return ifcPolyline;
        }
        internal override string STPData()
        {
            // When the model uses persistence, no text is produced here.
            if (model.use_persistance)
            {
                return "";
            }
            // Ids follow the base output inside parentheses, separated by ", ".
            string STPPoints = base.STPData() + "(";
            if(pointIds.Count > 0)
            { 
                STPPoints +=  UtilityIFC.Options.WriteId(pointIds[0]);

                for (int i = 1; i < pointIds.Count; i++)
                {
                    STPPoints += ", " + UtilityIFC.Options.WriteId(pointIds[i]);
                }
            }

            STPPoints += ")";
            return STPPoints;
        }
        internal override bool isDuplicate(STPEntity ent)
        {
            IfcPolyline ipl = ent as IfcPolyline;
            if (ipl == null) return false;
            // Points are compared in order: equal ids match at once, otherwise the resolved
            // positions must lie within model.Tolerance, so the same path in reverse order does
            // not count as a duplicate.
            if (pointIds.Count != ipl.pointIds.Count) return false;
            for (int i = 0; i < pointIds.Count; i++)
            {
                if (pointIds[i] == ipl.pointIds[i])
                    continue;
                IfcCartesianPoint p1 = model[pointIds[i]] as IfcCartesianPoint;
                IfcCartesianPoint p2 = model[ipl.pointIds[i]] as IfcCartesianPoint;
                if (p1.Position3d.DistanceTo(p2.Position3d) > model.Tolerance)
                    return false;
            }
            return base.isDuplicate(ent);
        }

        public override bool Destruct(bool children)
        {
            foreach (IfcCartesianPoint pt in Points)
            {
                // Points lying at the origin within tolerance are left in place; all others are
                // destructed with their children.
                if (pt != null && pt.Position3d.DistanceTo(Point3d.Origin) > model.Tolerance)
                    pt.Destruct(true);
            }
            return base.Destruct(children);
        }
        internal void CloseLoop()
        {
            int first = pointIds[0];
            int last = pointIds[pointIds.Count - 1];
            // Closes only when the end ids differ but their positions coincide; the last id is
            // replaced by the first, and the former last point entity stays in the model.
            if (first != last)
            {
                List<IfcCartesianPoint> points = Points;
                if (points[0].Position3d.DistanceTo(points[points.Count - 1].Position3d) < model.Tolerance)
                    pointIds[pointIds.Count - 1] = pointIds[0];
            }

        }

        internal override Curve getCurve()
        {
            // The cached curve is duplicated so callers cannot alter it; the two-point LineCurve
            // below is built fresh and not cached.
            if (mCurve != null)
                return mCurve.DuplicateCurve();
            if (pointIds.Count == 2)
            {
                return new LineCurve(((IfcCartesianPoint)model[pointIds[0]]).Position3d,
                    ((IfcCartesianPoint)model[pointIds[1]]).Position3d);
            }
            mCurve = new PolylineCurve(PolylineGeometry);
            return mCurve.DuplicateCurve();
        }

        internal Polyline PolylineGeometry
        {
            get {
                // Points within model.Tolerance of the last kept point are dropped; with tolerance
                // 0.01, (0,0,0),(0.005,0,0),(1,0,0) keeps only the first and third.
                if (pointIds.Count == 0) return null;
                Polyline p = new Polyline();
                List<IfcCartesianPoint> points = Points;
                Point3d old = points[0].Position3d;
                p.Add(old);
                for (int i = 1; i < points.Count; i++)
                {
                    Point3d n = points[i].Position3d;
                    if (old.DistanceTo(n)> model.Tolerance)
                    {
                        old = n;
                        p.Add(old);
                    }
                }
                return p;
            }
		}

        internal override Interval domain()
        {
            // Each segment spans one unit of parameter, so three points give the range 0 to 2.
            return new Interval(0, pointIds.Count-1);
        }
        internal override Point3d getPointAt(double t)
        {
            // The negated comparisons also reject NaN, which fails both tests.
            if (!(t >= 0)) return Point3d.Unset;
            if (!(t <= pointIds.Count - 1)) return Point3d.Unset;
            // For t = 1.25, st = 1 and the result lies a quarter of the way from point 1 to point
            // 2; at t = Count-1 the exact-vertex branch returns before st+1 would be read.
            int st = (int)Math.Floor(t);
            if (Math.Abs(st - t) < 1e-6)
                return (((IfcCartesianPoint)model[pointIds[st]]).Position3d);
            var t1 = model[pointIds[st]] as IfcCartesianPoint;
            Point3d a = t1.Position3d; t1 = (IfcCartesianPoint)model[pointIds[st + 1]];

            Point3d b = t1.Position3d;
            Vector3d v = (b - a);
            return a + (t - st) * v;
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The node is expanded if asked to or if there are points to show.
            base.RequestRootNode(node, expand | pointIds.Count>0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            for (int i = 0; i < pointIds.Count; i++)
                model[pointIds[i]].RequestRootNode(node, false);
        }

        internal void UpdatePlanarCoords ()
        {
            // X and Y are copied into Coords2d and Z is dropped.
            foreach (var p in Points)
            {
                Point3d pt = p.Position3d;
                p.Coords2d = new Point2d(pt.X, pt.Y);
            }
        }
        internal void TransformPoints (Transform t)
        {
            List<IfcCartesianPoint> points = Points;
            for (int i = 0; i < points.Count; i++)
            {
                // A repeated closing id is the same entity as the first point, so processing stops
                // rather than handling it twice.
                if (i == points.Count - 1 && points[i].self == points[0].self)
                    return;
                IfcCartesianPoint pt = points[i];
                Point3d p = pt.Position3d;
                // Point3d is a value type, so only this local copy is transformed; just its X and
                // Y are stored in Coords2d, leaving Position3d unchanged.
                p.Transform(t);
                pt.Coords2d = new Point2d(p.X, p.Y);
            }
        }
        internal override void Scale(double scaleFactor)
        {
            foreach (var p in Points)
                p.ScaleInPlace(scaleFactor);
        }

        public override BoundingBox GetBoundingBox(bool accurate)
        {
            // With no points the box stays empty.
            BoundingBox bb = BoundingBox.Empty;
            foreach (IfcCartesianPoint pt in Points)
                bb.Union(pt.Position3d);
            return bb;
        }

        private IfcCartesianPoint pointById(int n)
        {
            // Returns null when the id refers to some other entity type.
            return model[n] as IfcCartesianPoint;
        }
        static private int pointId(IfcCartesianPoint a)
        {
            return a.self;
        }
        public override string KeyWord
        {
            get { return KeyWordText; }
        }
    }
}
