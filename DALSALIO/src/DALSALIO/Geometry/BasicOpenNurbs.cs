using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using Rhino;
using Rhino.Geometry.Intersect;

namespace DALSALIO.Geometry
{
    public static class BasicOpenNurbs
    {
        #region intersections
        /// <summary>
        /// returns a list of Points where the BBox and the plane intersect. Not sure how well this work on planes that intersect 3 BBox edges , will always return 3 values ?
        /// </summary>
        /// <param name="bb"> a boundingBox object </param>
        /// <param name="pln"> a plane to intersect with the box</param>
        /// <param name="infiniteLine">flag the intersecting line as infinite or not</param>
        /// <returns> a List of Point3d where the plane and the BBox intersect</returns>
        public static List<Point3d> intersectBBPlane(BoundingBox bb, Plane pln, bool infiniteLine)
        {
            // Tests the twelve box edges one by one against the plane; each hit adds one point in
            // edge order, so a plane through a corner adds that corner once per edge meeting it,
            // and the list can hold duplicates.
            List<Point3d> returnList = new List<Point3d>();
            Point3d min = bb.Corner(true, true, true);
            Point3d XY0 = bb.Corner(false, true, true);
            Point3d XY1 = bb.Corner(false, false, true);
            Point3d XZ0 = bb.Corner(true, false, true);
            Point3d XZ1 = bb.Corner(true, true, false);
            Point3d YZ0 = bb.Corner(false, true, false);
            Point3d YZ1 = bb.Corner(false, false, false);
            Point3d XnYZ0 = bb.Corner(true, false, false);
            // The edges run min->XY0->XY1->XZ0->min, then the four edges up from that face, then
            // the opposite face; the corner names do not describe their positions, so go by the
            // Corner flags.
            Line l = new Line(min, XY0);
            double param = 0;
            // from min along X parralel
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                // With infiniteLine false only hits within the edge segment count (param 0 to 1);
                // with true every non-parallel edge adds a point, so up to twelve points come
                // back, mostly off the box.
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(XY0, XY1);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(XY1, XZ0);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(XZ0, min);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(min, XZ1);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(XY0, YZ0);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(XY1, YZ1);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(XZ0, XnYZ0);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(XZ1, YZ0);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(YZ0, YZ1);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(YZ1, XnYZ0);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            l = new Line(XnYZ0, XZ1);
            if (Rhino.Geometry.Intersect.Intersection.LinePlane(l, pln, out param))
            {
                if (infiniteLine || (param >= 0.0 && param <= 1.0))
                    returnList.Add(l.PointAt(param));
            }
            return returnList;
        }

        #endregion intersections

        #region arcs

        /// <summary>
        /// this method will create an arc spanning between 2 points, bulging above above at either 90 or 270 degrees up or down to the tangent plane
        /// </summary>
        /// <param name="p1"> first point</param>
        /// <param name="t1"> tangent vector at p1 </param>
        /// <param name="p2"> second point</param>
        /// <returns>an arc with a height being 1/4 of the circle it could make depending on which direction "up" it choses</returns>
        internal static Arc calcArc(Point3d p1, Vector3d t1, Point3d p2)
        {
            Vector3d v = p2 - p1;
            // IsParallelTo returns 1 or -1 for parallel and antiparallel; a chord along the
            // tangent has no defined bulge direction, so Arc.Unset is returned.
            if (Math.Abs(t1.IsParallelTo(v)) == 1)
            {
                //Parallel
                return Arc.Unset;
            }
            double vLength = v.Length;
            // Angle between tangent and chord in radians, 0 to pi; the division assumes neither t1
            // nor the chord has zero length.
            double angle = Math.Acos(Vector3d.Multiply(t1,v)/t1.Length/vLength);
            Point3d midPt = calcMidPoint(p1, p2);
            Vector3d v2 = Vector3d.CrossProduct(v, t1);
            // ensure that the normal vector 'points' in a good direction'
            Vector3d v3 = Vector3d.CrossProduct(v, -v2);
            v3.Unitize();
            // recalc the magnitude of the arcs bulge by trig
            double finalBulge = vLength / (2 * Math.Sin(angle));
            // the universal 1 - cos(theta) pythagorean identity moves the midpoint so the arc bulges off onto a 90 or 270 degree arc
            Point3d finalMidPoint = midPt + (v3 * finalBulge * (1 - Math.Cos(angle)));
            // Three-point arc; p1, the shifted mid point and p2 must not be collinear, otherwise
            // the arc is not valid.
            return new Arc(p1, finalMidPoint, p2);
        }
        #endregion arcs

        #region brep stuff

        #region create
        /// <summary>
        /// creates a brep Box aligned to the world coordinates defined by its 2 corner points.
        /// </summary>
        /// <param name="pt1"> a corner Point3d of the box</param>
        /// <param name="pt2"> the opposit corner Point3d of teh box</param>
        /// <returns> a Brep that aligned to teh world planes defined by the 2 corner points entered.</returns>
        public static Brep genBrepBox(Point3d pt1, Point3d pt2)
        {
            // Starting from Empty and taking the union of both points orders the corners, so pt1
            // and pt2 can be given in any order; equal points give a degenerate box.
            BoundingBox bb = BoundingBox.Empty;
            bb.Union(pt1);
            bb.Union(pt2);
            return bb.ToBrep();
        }

        #endregion create

        #region info
        /// <summary>
        /// Gets all the edges that are in a brep and in an OpenNurbs compliant incapsulation
        /// </summary>
        /// <param name="brep"> a Brep to search</param>
        /// <returns> a list of Curves that surround the brep</returns>
        public static List<Curve> getEdges(Brep brep)
        {
            // A null brep returns null, not an empty list, so callers must check for null.
            if (brep != null)
            {
                List<Curve> edgeList = new List<Curve>();
                for (int i = 0; i < brep.Edges.Count; i++)
                {
                    edgeList.Add((Curve)brep.Edges[i]);
                }
                return edgeList;
            }
            return null;
        }

        /// <summary>
        /// Gets all the edge curves in a brep that are naked.  
        /// </summary>
        /// <param name="brep"> a Brep to search</param>
        /// <returns> a list of Curves that surround the brep</returns>
        public static List<Curve> GetNakedEdgeCurves(Brep brep)
        {
            if (brep != null)
            {
                List<Curve> edgeList = new List<Curve>();
                for (int i = 0; i < brep.Edges.Count; i++)
                {
                    BrepEdge edge = brep.Edges[i];
                    // A naked edge has exactly one trim, so it borders only one face; edges shared
                    // by two faces are skipped.
                    if (edge.TrimCount == 1)
                    {
                        edgeList.Add(edge);
                    }
                }
                return edgeList;
            }
            return null;
        }
        #endregion info

        #endregion brep stuff

        #region xForms

        /// <summary>
        /// Utility function that serialises an openNURBS transform.
        /// </summary>
        /// <param name="xform"> the xForm to serialize.</param>
        /// <returns>string containing the serialized xForm.</returns>
        public static string XFormToString(Transform xform)
        {
            // Writes the 16 entries row by row, row 0 first, with the same separator between them;
            // XFormFromString reads them back in the same order, so the two must change together.
            string s = xform[0, 0].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[0, 1].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[0, 2].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[0, 3].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[1, 0].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[1, 1].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[1, 2].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[1, 3].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[2, 0].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[2, 1].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[2, 2].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[2, 3].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[3, 0].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[3, 1].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[3, 2].ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) +
                            xform[3, 3].ToString(ggBasic.niDOT);
            return s;
        }

        /// <summary>
        /// Utility function that deserialises an openNURBS transform from a string.
        /// </summary>
        /// <param name="str"> a String to be deserialized</param>
        /// <returns> a Transform object that is created from the input string</returns>
        public static Transform XFormFromString(String str)
        {
            if (str != null)
            {
                // An empty string gives Identity, not a zero matrix, the same as null.
                if (str == "")
                    return Transform.Identity;

                // Each character of the separator string splits the text, and empty pieces are
                // kept; fewer than 16 pieces throws IndexOutOfRangeException, and a bad number
                // throws FormatException.
                string[] thing = str.Split(ResourceStrings.LookupString(120181).ToCharArray());
                // Starts as a zero matrix; every entry is overwritten below.
                Transform xf = new Transform(0);
                xf[0, 0] = double.Parse(thing[0], ggBasic.niDOT);
                xf[0, 1] = double.Parse(thing[1], ggBasic.niDOT);
                xf[0, 2] = double.Parse(thing[2], ggBasic.niDOT);
                xf[0, 3] = double.Parse(thing[3], ggBasic.niDOT);
                xf[1, 0] = double.Parse(thing[4], ggBasic.niDOT);
                xf[1, 1] = double.Parse(thing[5], ggBasic.niDOT);
                xf[1, 2] = double.Parse(thing[6], ggBasic.niDOT);
                xf[1, 3] = double.Parse(thing[7], ggBasic.niDOT);
                xf[2, 0] = double.Parse(thing[8], ggBasic.niDOT);
                xf[2, 1] = double.Parse(thing[9], ggBasic.niDOT);
                xf[2, 2] = double.Parse(thing[10], ggBasic.niDOT);
                xf[2, 3] = double.Parse(thing[11], ggBasic.niDOT);
                xf[3, 0] = double.Parse(thing[12], ggBasic.niDOT);
                xf[3, 1] = double.Parse(thing[13], ggBasic.niDOT);
                xf[3, 2] = double.Parse(thing[14], ggBasic.niDOT);
                xf[3, 3] = double.Parse(thing[15], ggBasic.niDOT);
                return xf;
            }
            return Transform.Identity;
        }

        #endregion xForms

        #region utils

        #region information
        internal static Point2d isRect(Curve crv, double tol)
        {
            return Point2d.Unset;
        }
        #endregion information

        #region modification
        /// <summary>
        /// Will break a [,]polyline into multiple polylines by verticies that bend more than ( angTol ) angle 
        /// </summary>
        /// <param name="pl">the polyline to break</param>
        /// <param name="angTol">how much turn to break at </param>
        /// <returns>a list of polylines that was the broken up version of the inbound pl</returns>
        internal static List<Polyline> breakPolylineAngle(Polyline pl, double angTol)
        {
            List<Polyline> returnList = new List<Polyline>();
            List<Point3d> pts = new List<Point3d>();
            // Needs at least two points, since pl[1] is read at once; each piece ends at the sharp
            // vertex and the next piece starts there, so break vertices appear in two polylines.
            pts.Add(pl[0]);
            Vector3d v0 = pl[1] - pl[0];
            int len = pl.Count - 1;
            for (int i = 1; i < len; i++)
            {
                Point3d p1 = pl[i];
                Point3d p2 = pl[i + 1];
                Vector3d v1 = p2 - p1;
                double angle = calcAngleBetweenVectors(v0, v1);
                pts.Add(p1);
                // angTol is in radians, the same unit calcAngleBetweenVectors returns; a straight
                // run gives an angle near 0 and never breaks.
                if (angle > angTol)
                {
                    returnList.Add(new Polyline(pts));
                    pts.Clear();
                    pts.Add(p1);
                }

                p1 = p2;
                v0 = v1;
            }
            pts.Add(pl.Last);
            returnList.Add(new Polyline(pts));
            return returnList;
        }

        #endregion modification

        #region tests
        internal static bool BBOverlap(BoundingBox b1, BoundingBox b2, double tol)
        {
            // A corner of b2 inside b1 ends the test early; otherwise the overlap is taken from
            // the box intersection being valid. tol is not read.
            foreach (Point3d p in b2.GetCorners())
                if (b1.Contains(p)) return true;
            BoundingBox intersect = BoundingBox.Intersection(b1, b2);
            return intersect.IsValid;
        }
        #endregion tests

        #region calculators

        #region Distance calculators

        /// <summary> 
        /// calculates the squared distance between the 2 specified points.
        /// </summary>
        /// <param name="p1"> first point</param>
        /// <param name="p2"> second point</param>
        /// <returns> squared distance between p1 and p2</returns>
        public static double distSq(Point3d p1, Point3d p2)
        {
            return Math.Pow(p1.X - p2.X, 2) + Math.Pow((p1.Y - p2.Y), 2) + Math.Pow((p1.Z - p2.Z), 2);
        }

        /// <summary>
        /// calculates the squared distance between the 2 specified points.
        /// </summary>
        /// <param name="p1"> first point</param>
        /// <param name="p2"> second point</param>
        /// <returns> squared distance between p1 and p2</returns>
        public static double distSq(Point3f p1, Point3f p2)
        { 
            return Math.Pow(p1.X - p2.X, 2) + Math.Pow((p1.Y - p2.Y), 2) + Math.Pow((p1.Z - p2.Z), 2);
        }
        #endregion Distance calculators

        #region location calculators

        /// <summary>
        /// calculates the midpoint between 2 poinst in place.
        /// </summary>
        /// <param name="pt1"> first point</param>
        /// <param name="pt2"> second point</param>
        /// <returns> the point half way between the 2 input points</returns>
        public static Point3d calcMidPoint(Point3d pt1, Point3d pt2)
        {
            return new Point3d((pt1.X + pt2.X) / 2, (pt1.Y + pt2.Y) / 2, (pt1.Z + pt2.Z) / 2);
        }

        #endregion location calculators

        #region angle calculations

        /// <summary>
        /// calculates the angle between the specified 2 vectors. 
        /// </summary>
        /// <param name="x"> vector 1</param>
        /// <param name="y"> vector 2</param>
        /// <returns>the absolute value of the angle between the 2 vectors.</returns>
        public static double calcAngleBetweenVectors(Vector3d x, Vector3d y)
        {
            // Zero-length vectors, or rounding that puts the cosine outside -1..1, give NaN;
            // angleBetweenVectors clamps that cosine.
            return Math.Acos(Vector3d.Multiply(x, y) / x.Length / y.Length);
        }
        /// <summary>
        /// Calculates the absolute angle between 2 vectors in along an axis
        /// </summary>
        /// <param name="Z"> the axis of the angle</param>
        /// <param name="xy1"> vector one</param>
        /// <param name="xy2"> vector two</param>
        /// <returns>an angle for the 2 vectors in XY as they twist around the Z axis</returns>
        public static double calcAngleBetweenVectors(Vector3d Z, Vector3d xy1, Vector3d xy2)
        {
            //setup a plane for Z, and the vectors
            Point3d origin = Point3d.Origin;
            Vector3d _Z = Z;
            Vector3d X = xy1;
            // Plane with Z as its x axis and xy1 in its XY plane, so after the change of basis xy1
            // lies along the Y axis and Z along X.
            Plane zToXYZ = new Plane(origin, _Z, X);
            // Needs an open active document; the tolerance is held at 0.001 or finer.
            double tol = Math.Min(0.001, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);

            Vector3d _XY = xy2;
            //move the Y plane vector into the Global coordinates
            _XY.Transform(Transform.ChangeBasis(Plane.WorldXY, zToXYZ));
            //zero on the Y plane
            _XY.X = 0;
            _XY.Unitize();
            //setup for using the Y vector after the XY have been done

            //the angle will be the same as the angle between the X projection and the Y projection
            Vector3d YAxis = new Vector3d(0, 1, 0);
            // Same direction as xy1 within tolerance gives 0; opposite direction gives pi.
            if ((YAxis - _XY).IsTiny(tol))
                return 0.0;
            if ((YAxis + _XY).IsTiny(tol))
                return Math.PI;

            //calc dot
            double dot = Vector3d.Multiply(YAxis, _XY);
            //get angle
            double angle = Math.Acos(dot);
            if (double.IsNaN(angle))
                return 0.0;
            // A projection with almost no Z part has no sign to read: Y <= 0 returns pi, else the
            // unsigned angle. Otherwise the sign of Z gives the sign of the result, from -pi to
            // pi.
            if (Math.Abs(_XY.Z) < tol)
            {
                if (_XY.Y <= 0)
                {
                    return Math.PI;
                }
                else
                    return angle;
            }

            if (_XY.Z > 0)
            {
                return angle;
            }
            else
            {
                return -1 * angle;
            }
        }
        /// <summary>
        /// Calcs a signed angle between 2 vectors where positive angles will be counter clockwise around world Z axis
        /// </summary>
        /// <param name="v1"> first vector to calc</param>
        /// <param name="v2"> second vector to calc</param>
        /// <returns> a signed angle of the 2 vectors around the World Z axis</returns>
        public static double calcAngleBetweenXYVectors(Vector3d v1, Vector3d v2)
        {
            // Only X and Y are kept; a vector along world Z leaves a zero vector, which Unitize
            // cannot scale.
            Vector3d V1 = new Vector3d(v1.X, v1.Y, 0);
            Vector3d V2 = new Vector3d(v2.X, v2.Y, 0);
            V1.Unitize();
            V2.Unitize();
            double angle = Math.Acos(Vector3d.Multiply(V1, V2));
            // Turning V1 onto world X puts V2 above X for a counter clockwise turn, so a negative
            // Y gives a negative angle; the result runs from -pi to pi.
            Transform rot = Transform.Rotation(V1, Vector3d.XAxis, Point3d.Origin);
            V2.Transform(rot);
            if (V2.Y < 0)
            {
                return -angle;
            }
            return angle;
        }
        /// <summary>
        /// calculates the angle between the specified 2 vectors by dot product.  
        /// </summary>
        /// <param name="v0"> vector 1</param>
        /// <param name="v1"> vector 2</param>
        /// <returns>the absolute value of the angle between the 2 vectors.</returns>
        private static double angleBetweenVectors(Vector3d v0, Vector3d v1)
        {
            v0.Unitize();
            v1.Unitize();
            double theta = Vector3d.Multiply(v0, v1);
            // Clamped so rounding just past -1 or 1 does not make Acos return NaN.
            if (theta < -1)
                theta = -1;
            else if (theta > 1)
                theta = 1;

            return Math.Acos(theta);
        }

        #endregion angle calculations

        #endregion calculators

        #region Vector Data Writing

        /// <summary>
        /// stores a 3d Vector data into a string.
        /// </summary>
        /// <param name="vec"> Vector3d data to write to string.</param>
        /// <returns> a string containing a serialized version of the vector.</returns>
        public static string VecToString(Vector3d vec)
        {
            // Three components with the same separator and number format as the transform text;
            // VecFromString needs at least three pieces.
            return vec.X.ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) + vec.Y.ToString(ggBasic.niDOT) + ResourceStrings.LookupString(120181) + vec.Z.ToString(ggBasic.niDOT);
        }

        /// <summary>
        /// Constructs a new Vector data element from a string
        /// </summary>
        /// <param name="str"> a string containing serialized data to create a Vector3d upon.</param>
        /// <returns> a Vector3d created from the inbound string.</returns>
        public static Vector3d VecFromString(String str)
        {

            if (str != null)
            {
                // An empty or null string gives Vector3d.Unset, not a zero vector; check with
                // IsValid before use.
                if (str == "")
                    return Vector3d.Unset;
                string[] thing = str.Split(ResourceStrings.LookupString(120181).ToCharArray());

                return new Vector3d(double.Parse(thing[0], ggBasic.niDOT),
                    double.Parse(thing[1], ggBasic.niDOT), double.Parse(thing[2], ggBasic.niDOT));
            }
            return Vector3d.Unset;
        }
        #endregion Vector Data Writing

        #endregion utils

        /// <summary>
        /// Scale by 1 about the origin, the same values as the identity transform.
        /// </summary>
        internal static Transform unitXform = Rhino.Geometry.Transform.Scale(Rhino.Geometry.Point3d.Origin, 1.0);
    }
}
