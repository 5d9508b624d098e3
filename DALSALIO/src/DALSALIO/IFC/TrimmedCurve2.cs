/*
 * Represents a trimmed curve entity in an IFC/STEP model as a basis-curve entity index, two
 * trimming selects (a parameter, a point reference, or both), a sense flag and a trimming
 * preference. Instances come from parsing a STEP attribute list, from copying, or from a Rhino arc
 * or a pair of points; those constructors also create the basis circle or line and register
 * endpoint points. STPData writes the attributes in the same order ParseAttributes reads them.
 * getCurve builds Rhino geometry by trying a circle basis, then an ellipse basis, then the basis
 * curve's own getCurve. Every reference is resolved through ModelContext.Entities, so the
 * referenced entities must be registered there before geometry or tree nodes are requested.
 */
using Rhino.Geometry;
using DALSALIO.Forms;
using DALSALIO.Geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DALSALIO.IFC
{
    //
    // Trimmed Curve
    //   Identifier: IfcTrimmedCurve
    //    Superclass: IfcBoundedCurve
    //   Abstract Supertype of:
    //       ONEOF
    //         (END_OF_IfcTrimmedCurve)
    //
    internal class TrimmedCurve2 : IfcBoundedCurve
    {
        /// <summary>
        /// Looked up once for the class and returned by the KeyWord override.
        /// </summary>
        internal static string KeywordText = ResourceStrings.LookupString(12498);
        public override string KeyWord { get { return KeywordText; } }

        /// <summary>
        /// Only the entity index is stored. BasisCurve and the geometry methods resolve it through
        /// ModelContext.Entities on each use.
        /// </summary>
        private int basisCurveId; // BasisCurve
        internal TrimmingSelect StartTrim;    // Trip1: SET(1:2) OF IfcTrimmingSelect
        internal TrimmingSelect EndTrim;    // Trip2: SET(1:2) OF IfcTrimmingSelect
        private bool senseAgreement; // SenseAgreement (Sense delle Trip1 e Trip2, T = uguali, False= invertiti)
        /// <summary>
        /// Stays UNSPECIFIED until a constructor or the parser sets it. The arc and two-point
        /// constructors set CARTESIAN, and the geometry methods treat every value other than
        /// PARAMETER as point-based trimming.
        /// </summary>
        internal IfcTrimmingPreference TrimmingPreference = IfcTrimmingPreference.UNSPECIFIED;

        /// <summary>
        /// The 'as' cast gives null when the index refers to an entity that is not an IfcCurve.
        /// </summary>
        internal IfcCurve BasisCurve { get { return ModelContext.Entities[basisCurveId] as IfcCurve; } }    // BasisCurve

        internal bool SenseAgreement { get { return senseAgreement; } }

        /// <summary>
        /// Used by Parse, which fills every field afterwards through ParseAttributes.
        /// </summary>
        internal TrimmedCurve2() : base()
        {
        }
        /// <summary>
        /// TrimmingSelect is a struct, so both trims are copied by value. The basis curve is shared
        /// by index, not duplicated.
        /// </summary>
        internal TrimmedCurve2(TrimmedCurve2 a) : base(a)
        {
            basisCurveId = a.basisCurveId;
            StartTrim = a.StartTrim;
            EndTrim = a.EndTrim;
            senseAgreement = a.senseAgreement;
            TrimmingPreference = a.TrimmingPreference;
        }
        /// <summary>
        /// Keeps only b.Index, so b must already be registered in the model for BasisCurve to
        /// resolve it later.
        /// </summary>
        internal TrimmedCurve2(STPModelData a, IfcCurve b, TrimmingSelect c, TrimmingSelect d, bool e, IfcTrimmingPreference f) : base(a, new List<int>())
        {
            basisCurveId = b.Index;
            StartTrim = c;
            EndTrim = d;
            senseAgreement = e;
            TrimmingPreference = f;
        }
        /// <summary>
        /// Converts a Rhino arc. c selects 2D output (XY coordinates only). d is an optional
        /// existing start point. e is an octree used to reuse point entities at matching locations.
        /// g returns the end point so a caller can pass it as d for the next segment. Each trim
        /// gets both an angle parameter and a point.
        /// </summary>
        internal TrimmedCurve2(STPModelData a, Arc b, bool c, IfcCartesianPoint d, NodeOctTree e, List<int> f, out IfcCartesianPoint g) : base(a, f)
        {
            var arc = b;

            Point3d centro = arc.Plane.Origin;
            Point3d startPoint = arc.StartPoint;
            Point3d endPoint = arc.EndPoint;
            // The start radius vector becomes the reference direction of the circle placement, so
            // angle 0 on the basis circle lies at the arc start and the end lies at arc.Angle.
            Vector3d StartV = startPoint - centro;
            senseAgreement = true;

            TreeNode leaf = null;
            // A start point supplied by the caller skips the octree lookup entirely.
            if (d == null)
            {
                leaf = e.FindNode(startPoint);
                if (leaf == null)
                {
                    if (c)
                        d = new IfcCartesianPoint(a, new Point2d(startPoint.X, startPoint.Y), f);
                    else
                        d = new IfcCartesianPoint(a, startPoint, f);
                    // Registering the new point lets later arcs that start or end here find it
                    // through FindNode and reuse the same entity.
                    e.AddNode(d.Index, startPoint);
                }
                else
                    d = ModelContext.Entities[leaf.Id] as IfcCartesianPoint;
            }
            // The end point always goes through the octree, even when a start point was supplied.
            leaf = e.FindNode(endPoint);
            if (leaf == null)
            {
                if (c)
                    g = new IfcCartesianPoint(a, new Point2d(endPoint.X, endPoint.Y), f);
                else
                    g = new IfcCartesianPoint(a, endPoint, f);
                e.AddNode(g.Index, endPoint);
            }
            else
                g = ModelContext.Entities[leaf.Id] as IfcCartesianPoint;

            if (c)
            {
                // A 2D placement has no normal, so a clockwise arc (normal pointing down) cannot
                // be expressed by the circle's orientation. Instead, the reference direction is
                // taken from the end point, the trims are swapped, and senseAgreement is set to
                // false. Example: for a clockwise quarter arc about the origin from (1,0) to
                // (0,-1), the reference direction is (0,-1). The start trim sits at π/2
                // counterclockwise from it, which is (1,0), and the end trim is 0.
                if (arc.Plane.ZAxis.Z < 0.0)
                {
                    senseAgreement = false;
                    StartV = endPoint - centro;
                    IfcAxis2Placement2D axis2Placement2D = new IfcAxis2Placement2D(a, new Point2d(centro.X, centro.Y), new Vector2d(StartV.X, StartV.Y), f);
                    Circle2 circle = new Circle2(axis2Placement2D, arc.Radius, f);
                    basisCurveId = circle.Index;
                    // arc.Angle is in radians. Dividing by PlaneAngleFactor stores it in the
                    // model's plane-angle unit, and the readers multiply by the same factor.
                    StartTrim = new TrimmingSelect(arc.Angle / ModelContext.PlaneAngleFactor, d);
                    EndTrim = new TrimmingSelect(0.0, g);
                }
                else
                {
                    IfcAxis2Placement2D axis2Placement2D = new IfcAxis2Placement2D(a, new Point2d(centro.X, centro.Y), new Vector2d(StartV.X, StartV.Y), f);
                    Circle2 circle = new Circle2(axis2Placement2D, arc.Radius, f);
                    basisCurveId = circle.Index;
                    StartTrim = new TrimmingSelect(0.0, d);
                    EndTrim = new TrimmingSelect(arc.Angle / ModelContext.PlaneAngleFactor, g);
                }
            }
            else
            {
                // Crossing the arc normal with the start vector gives a Y axis in the arc plane.
                // The placement therefore keeps the arc's normal, and the arc runs from 0 to
                // arc.Angle in the positive sense, so senseAgreement stays true.
                Vector3d midV = Vector3d.CrossProduct(arc.Plane.ZAxis, StartV);
                Plane pln = new Plane(centro, StartV, midV);
                IfcAxis2Placement3D axis2Placement = new IfcAxis2Placement3D(a, pln, f);

                Circle2 circle = new Circle2(axis2Placement, arc.Radius, f);
                basisCurveId = circle.Index;
                StartTrim = new TrimmingSelect(0.0, d);
                EndTrim = new TrimmingSelect(arc.Angle / ModelContext.PlaneAngleFactor, g);
            }
            TrimmingPreference = IfcTrimmingPreference.CARTESIAN;
        }

        /// <summary>
        /// Creates a line basis curve through the two existing points. The trims carry only point
        /// references, so Parameter is NaN on both.
        /// </summary>
        internal TrimmedCurve2(STPModelData a, IfcCartesianPoint b, IfcCartesianPoint c, List<int> d) : base(a, d)
        {
            LineEntity line = new LineEntity(a, b, c, d);

            basisCurveId = line.Index;
            StartTrim = new TrimmingSelect(b);
            EndTrim = new TrimmingSelect(c);
            TrimmingPreference = IfcTrimmingPreference.CARTESIAN;
            senseAgreement = true;
        }
        /// <summary>
        /// Reads the base fields through parseFields, then this entity's fields in declaration
        /// order, advancing c past each one. A list that is too short throws when indexed.
        /// </summary>
        internal static void ParseAttributes(TrimmedCurve2 a, List<string> b, ref int c)
        {
            parseFields(a, b, ref c);
            a.basisCurveId = UtilityIFC.Options.ParseEntityId(b[c++]);
            a.StartTrim = TrimmingSelect.Parse(b[c++]);
            a.EndTrim = TrimmingSelect.Parse(b[c++]);
            a.senseAgreement = UtilityIFC.Options.ParseBoolean(b[c++]);
            // A fixed resource string is removed from the token before Enum.Parse. Enum.Parse is
            // case-sensitive and throws on a name that is not an IfcTrimmingPreference member.
            a.TrimmingPreference = (IfcTrimmingPreference)Enum.Parse(typeof(IfcTrimmingPreference),
                  b[c++].Replace(ResourceStrings.LookupString(8080), ""));
        }

        /// <summary>
        /// Splits the definition into fields and parses from index 0. Any exception from
        /// ParseAttributes propagates to the caller.
        /// </summary>
        internal static TrimmedCurve2 Parse(string strDef)
        {
            TrimmedCurve2 result = new TrimmedCurve2();
            int idx = 0;
            ParseAttributes(result, UtilityIFC.Options.SplitFields(strDef), ref idx);
            return result;
        }

        /// <summary>
        /// Fields follow the order that ParseAttributes consumes. The trims are written by
        /// TrimmingSelect.ToString, which Parse reads back.
        /// </summary>
        internal override string STPData()
        {
            string[] ret = {
                base.STPData(),
                ResourceStrings.LookupString(5752),
                UtilityIFC.Options.FormatEntityId(basisCurveId),
                ResourceStrings.LookupString(5752),
                StartTrim.ToString(),  // Parameter/Point ref on the untrimmed curve
                ResourceStrings.LookupString(5752),
                EndTrim.ToString(),  // Parameter/Point ref on the untrimmed curve
                ResourceStrings.LookupString(5752),
                UtilityIFC.Options.FormatBoolean(senseAgreement),
                ResourceStrings.LookupString(5656),
                TrimmingPreference.ToString(),
                ResourceStrings.LookupString(8080)
            };
            return string.Concat(ret);
        }
        override public bool Destruct(bool children)
        {
            // With children set, only the basis curve is destructed along with this entity. The
            // trim point entities are left in place.
            if (children)
                ModelContext.Entities[basisCurveId].Destruct(children);
            return base.Destruct(children);
        }

        /// <summary>
        /// Handles only an IfcEllipse basis. Any other basis returns false with a null curve. d is
        /// a tolerance, and on success c is the ellipse geometry trimmed to the trims and oriented
        /// by senseAgreement.
        /// </summary>
        internal bool TryGetTrimmedCurve(out Curve c, double d)
        {
            Curve result = null;
            if (ModelContext.Entities[basisCurveId] is IfcEllipse line)
            {
                c = line.getCurve();
                Plane p = line.PlacementPlane;
                line.ToEllipse();
                if (TrimmingPreference == IfcTrimmingPreference.PARAMETER)
                {
                    // Converts the stored parameters from the model angle unit back to radians.
                    double start = StartTrim.Parameter * ModelContext.PlaneAngleFactor;
                    double end = EndTrim.Parameter * ModelContext.PlaneAngleFactor;

                    // Removes whole turns from values above 2π. For example, 7.0 gives
                    // floor(7/6.2832) = 1, leaving 0.7168. Values at or below 2π, including
                    // negative ones, are left unchanged.
                    if (start > DALSALIO.ggBasic.TWOPI)
                    {
                        int actualPiTurn = (int)Math.Floor(start / DALSALIO.ggBasic.TWOPI);
                        start -= actualPiTurn * DALSALIO.ggBasic.TWOPI;
                    }
                    if (end > DALSALIO.ggBasic.TWOPI)
                    {
                        int actualPiTurn = (int)Math.Floor(end / DALSALIO.ggBasic.TWOPI);
                        end -= actualPiTurn * DALSALIO.ggBasic.TWOPI;
                    }
                    // Both trims at angle 0 are treated as the whole closed curve, which is
                    // returned untrimmed.
                    if (start < d && end < d)  // tra 0 e 0
                        return true;
                    else if (start < d && end > d) // tra 0 e ?
                    {
                        // The Rhino curve parameter need not equal the ellipse angle. The angle is
                        // therefore turned into a point with line.PointAt and projected back onto
                        // c with ClosestPoint to get a parameter that Trim accepts.
                        Point3d p2 = line.PointAt(end);
                        c.ClosestPoint(p2, out end);
                        // When the senses agree, the piece from the domain start to the end angle
                        // is kept. Otherwise the complementary piece is kept and reversed, so it
                        // runs from the start at 0 backwards to the end.
                        if (senseAgreement)
                            c = c.Trim(c.Domain.Min, end);                      
                        else
                        {
                            c = c.Trim(end, c.Domain.Max);
                            c.Reverse();
                        }
                    }
                    else if (end < d && start > d) // tra ? e 0
                    {
                        // Mirror of the previous branch: the end is at 0, so the piece on either
                        // side of the start angle is chosen by the sense.
                        Point3d p2 = line.PointAt(start);
                        c.ClosestPoint(p2, out start);
                        if (senseAgreement)
                            c = c.Trim(start, c.Domain.Max);
                        else
                        {
                            c = c.Trim(c.Domain.Min, start);
                            c.Reverse();
                        }
                    }
                    else  // tra ? e ?
                    {
                        // Both trims lie away from 0. The ordering of end and start, together with
                        // the sense, decides whether the wanted piece crosses angle 0.
                        if (end > start)
                        {
                            if (senseAgreement)
                            {
                                Point3d p2 = line.PointAt(start);
                                c.ClosestPoint(p2, out start);
                                p2 = line.PointAt(end);
                                c.ClosestPoint(p2, out end);
                                c = c.Trim(start, end);
                            }
                            else
                            {
                                // This is a reflection through the plane that passes through the
                                // placement origin with the placement X axis as its normal. It
                                // reverses the rotation direction, so the oppositely-sensed piece
                                // can be trimmed between the mirrored points in c's increasing
                                // direction and then mirrored back.
                                Transform transformation = Transform.Mirror(p.Origin, p.XAxis);
                                Point3d p2 = line.PointAt(start);
                                p2.Transform(transformation);
                                c.ClosestPoint(p2, out start);
                                p2 = line.PointAt(end);
                                p2.Transform(transformation);
                                c.ClosestPoint(p2, out end);
                                c = c.Trim(start, end);
                                c.Transform(transformation);
                            }
                        }
                        else
                        {
                            // With end below start and agreeing sense, the piece wraps through
                            // angle 0. The reflection turns it into a non-wrapping piece between
                            // the mirrored end and start, which is trimmed, mirrored back and
                            // reversed so it begins at the start trim.
                            if (senseAgreement)
                            {
                                Point3d p2 = line.PointAt(start);
                                Transform transformation = Transform.Mirror(p.Origin, p.XAxis);
                                p2.Transform(transformation);
                                c.ClosestPoint(p2, out start);
                                p2 = line.PointAt(end);
                                p2.Transform(transformation);
                                c.ClosestPoint(p2, out end);
                                c = c.Trim(end, start);
                                c.Transform(transformation);
                                c.Reverse();
                            }
                            else
                            {
                                // With opposite sense, going backwards from start to end equals
                                // the increasing piece from end to start, reversed.
                                Point3d p2 = line.PointAt(end);
                                c.ClosestPoint(p2, out end);
                                p2 = line.PointAt(start);
                                c.ClosestPoint(p2, out start);
                                c = c.Trim(end, start);
                                c.Reverse();
                            }
                        }
                    }
                }
                else
                {
                    // Non-parameter preferences trim by the referenced points, which are projected
                    // onto c. The explicit casts throw if an id refers to an entity that is not an
                    // IfcCartesianPoint.
                    IfcCartesianPoint start = (IfcCartesianPoint)ModelContext.Entities[StartTrim.PointId];
                    IfcCartesianPoint end = (IfcCartesianPoint)ModelContext.Entities[EndTrim.PointId];

                    Point3d p2 = start.Position3d;
                    Point3d p3 = end.Position3d;
                    double par2; c.ClosestPoint(p2, out par2);
                    double par3; c.ClosestPoint(p3, out par3);
                    // Both points lying within d of the curve's start point are treated as the
                    // whole closed curve.
                    if (p2.DistanceTo(c.PointAtStart) < d && p3.DistanceTo(c.PointAtStart) < d) // tra 0 e 0
                        return true;
                    else if (par2 < par3) // tra ? e ?
                    {
                        if (senseAgreement)
                        {
                            c = c.Trim(par2, par3);
                        }
                        else
                        {
                            Transform transformation = Transform.Mirror(p.Origin, p.XAxis);
                            p2.Transform(transformation);
                            p3.Transform(transformation);
                            c.ClosestPoint(p2, out par2);
                            c.ClosestPoint(p3, out par3);
                            c = c.Trim(par2, par3);
                            c.Transform(transformation);
                        }
                    }
                    else
                    {
                        if (senseAgreement)
                        {
                            Transform transformation = Transform.Mirror(p.Origin, p.XAxis);
                            p2.Transform(transformation);
                            p3.Transform(transformation);
                            c.ClosestPoint(p2, out par2);
                            c.ClosestPoint(p3, out par3);
                            c = c.Trim(par3, par2);
                            c.Transform(transformation);
                            c.Reverse();
                        }
                        else
                        {
                            c = c.Trim(par2, par3);
                            c.Reverse();
                        }
                    }
                }
                return true;
            }
            else
            {
                // result is never assigned, so the out curve is null on this path.
                c = result;
                return false;
            }
        }

        /// <summary>
        /// Applies only to a Circle2 basis, returning false with a default arc otherwise. For a
        /// circle basis it always returns true, so getCurve never reaches TryGetTrimmedCurve for
        /// circles.
        /// </summary>
        internal bool TryGetArc(out Arc a2, double d)
        {
            if ((BasisCurve is Circle2 circumference) == false)
            {
                a2 = default(Arc);
                return false;
            }
            Circle c = circumference.CircleGeometry;
            // Converts the length tolerance to an angle, because d / r radians subtend an arc of
            // length d. For example, d = 0.01 and r = 2 give 0.005 rad.
            double tolr = d / c.Radius;
            if (TrimmingPreference == IfcTrimmingPreference.PARAMETER)
            {
                {
                    double start = StartTrim.Parameter * ModelContext.PlaneAngleFactor;
                    double end = EndTrim.Parameter * ModelContext.PlaneAngleFactor;
                    if (start > DALSALIO.ggBasic.TWOPI)
                    {
                        int actualPiTurn = (int)Math.Floor(start / DALSALIO.ggBasic.TWOPI);
                        start -= actualPiTurn * DALSALIO.ggBasic.TWOPI;
                    }
                    if (end > DALSALIO.ggBasic.TWOPI)
                    {
                        int actualPiTurn = (int)Math.Floor(end / DALSALIO.ggBasic.TWOPI);
                        end -= actualPiTurn * DALSALIO.ggBasic.TWOPI;
                    }
                    // The first three tests each yield a full circle: start near 2π with end near
                    // 0, end near 2π with start near 0, or both below the tolerance.
                    if (Math.Abs(start - DALSALIO.ggBasic.TWOPI) < tolr && Math.Abs(end) < tolr) // tra 0 e 0
                        a2 = new Arc(c, DALSALIO.ggBasic.TWOPI);
                    else if (Math.Abs(end - DALSALIO.ggBasic.TWOPI) < tolr && Math.Abs(start) < tolr) // tra 0 e 0
                        a2 = new Arc(c, DALSALIO.ggBasic.TWOPI);
                    else if (start < tolr && end < tolr) // tra 0 e 0
                        a2 = new Arc(c, DALSALIO.ggBasic.TWOPI);
                    else if (start < tolr && end > tolr) // tra 0 e ?
                        a2 = new Arc(c.PointAt(0.0), senseAgreement ? c.PointAt(end / 2.0) : c.PointAt((DALSALIO.ggBasic.TWOPI + end) / 2.0), c.PointAt(end));
                    else if (end < tolr && start > tolr) // tra ? e 0
                        a2 = new Arc(c.PointAt(start), senseAgreement ? c.PointAt((DALSALIO.ggBasic.TWOPI + start) / 2.0) : c.PointAt(start / 2.0), c.PointAt(0.0));
                    else
                    {// tra ? e ?
                        // The three-point Arc constructor passes through the middle point, so that
                        // point chooses which way round the circle the arc goes. For start π/2 and
                        // end π, agreeing sense uses 3π/4; opposite sense uses the point at 0,
                        // which lies on the complementary arc. When end is below start, the
                        // agreeing-sense arc must wrap through 0, so that point is used instead.
                        if (end > start)
                            a2 = new Arc(c.PointAt(start), senseAgreement ? c.PointAt((start + end) / 2.0) : c.PointAt(0.0), c.PointAt(end));
                        else
                            a2 = new Arc(c.PointAt(start), senseAgreement ? c.PointAt((0.0)) : c.PointAt((start + end) / 2.0), c.PointAt(end));
                    }
                }
            }
            else
            {
                // Point trims are read as 3D positions. The casts throw if an id does not refer to
                // an IfcCartesianPoint.
                Point3d p2 = ((IfcCartesianPoint)ModelContext.Entities[StartTrim.PointId]).Position3d;
                Point3d p3 = ((IfcCartesianPoint)ModelContext.Entities[EndTrim.PointId]).Position3d;
                double d1;
                double d2;
                // Both points near the circle's parameter-0 point give a full circle, whose radius
                // is measured from the centre to the start point.
                if (p2.DistanceTo(c.PointAt(0.0)) < d && p3.DistanceTo(c.PointAt(0.0)) < d)
                    a2 = new Arc(c.Plane, c.Plane.Origin.DistanceTo(p2), DALSALIO.ggBasic.TWOPI);
                else if (StartTrim.Parameter < d && EndTrim.Parameter > d)
                {
                    // Reached only when the stored parameters place the start below d and the end
                    // above it. Point-only trims have NaN parameters, which make every comparison
                    // false, so those trims fall through to the general branch.
                    c.ClosestParameter(p3, out d2);
                    a2 = new Arc(p2, senseAgreement ? c.PointAt(d2 / 2.0) : c.PointAt((d2 + DALSALIO.ggBasic.TWOPI) / 2.0), p3);
                }
                else if (EndTrim.Parameter < d && StartTrim.Parameter > d)
                {
                    c.ClosestParameter(p2, out d1);
                    a2 = new Arc(p2, senseAgreement ? c.PointAt((d1 + DALSALIO.ggBasic.TWOPI) / 2.0) : c.PointAt(d1 / 2.0), p3);
                }
                else
                {
                    c.ClosestParameter(p2, out d1);
                    // Checks whether the start point lies on the circle within d before trusting
                    // its projected parameter for choosing the middle point.
                    if (c.PointAt(d1).DistanceTo(p2) < d)
                    {
                        c.ClosestParameter(p3, out d2);
                        // When d1 < d2, the increasing direction runs from start to end, so
                        // agreeing sense takes their average. Otherwise the middle point is taken
                        // on the other side of 2π.
                        if (d1 < d2)
                            a2 = new Arc(p2, senseAgreement ? c.PointAt((d1 + d2) / 2) : c.PointAt((d2 + DALSALIO.ggBasic.TWOPI) / 2), p3);
                        else
                            a2 = new Arc(p2, senseAgreement ? c.PointAt((d1 + DALSALIO.ggBasic.TWOPI) / 2) : c.PointAt((d1 + d2) / 2), p3);
                    }
                    else
                    {
                        // The start point is off the circle, so the end point is tested instead,
                        // and the start parameter is used only to place the middle point.
                        c.ClosestParameter(p3, out d2);
                        if (c.PointAt(d2).DistanceTo(p3) < d)
                        {
                            c.ClosestParameter(p2, out d1);
                            a2 = new Arc(p2, senseAgreement ? c.PointAt((d1 + DALSALIO.ggBasic.TWOPI) / 2) : c.PointAt((d1) / 2), p3);
                        }
                        else
                        {
                            // Neither point lies on the circle within d, so the middle point comes
                            // from the averaged projections or from parameter 0.
                            c.ClosestParameter(p2, out d1);
                            c.ClosestParameter(p3, out d2);
                            a2 = new Arc(p2, senseAgreement ? c.PointAt((d1 + d2) / 2) : c.PointAt(0.0), p3);
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Attempts are made in this order: a circle basis as an ArcCurve, then an ellipse basis,
        /// then the generic handling below.
        /// </summary>
        internal override Curve getCurve()
        {
            if (TryGetArc(out Arc arc, ModelContext.Tolerance))
                return new ArcCurve(arc);
            if (TryGetTrimmedCurve(out Curve curve, ModelContext.Tolerance))
                return curve;
            // Handles any basis that is neither a circle nor an ellipse.
            IfcCurve bc = BasisCurve;
            if (TrimmingPreference == IfcTrimmingPreference.PARAMETER)
            {
                // The trim parameters become the interval requested from the basis curve. Opposite
                // sense reverses the result.
                curve = bc.getCurve(new Interval(StartTrim.Parameter, EndTrim.Parameter));
                if (senseAgreement == false)
                    curve.Reverse();
            }
            else
            {
                Point3d poi1 = ((IfcCartesianPoint)ModelContext.Entities[StartTrim.PointId]).Position3d;
                Point3d poi2 = ((IfcCartesianPoint)ModelContext.Entities[EndTrim.PointId]).Position3d;
                // For a line basis, the trim points give the segment directly, swapped when the
                // sense is opposite. Other bases are sampled by the trim parameters.
                if (bc is LineEntity)
                    if (senseAgreement == true)
                        curve = new LineCurve(poi1, poi2);
                    else
                        curve = new LineCurve(poi2, poi1);
                else
                    curve = bc.getCurve(new Interval(StartTrim.Parameter, EndTrim.Parameter));
            }
            return curve;
        }
        /// <summary>
        /// A domain equal to the trim parameters within tolerance returns the full trimmed
        /// geometry. Any other domain is delegated to the basis curve, giving null when the basis
        /// does not resolve to an IfcCurve.
        /// </summary>
        internal override Curve getCurve(Interval domain)
        {
            if (Math.Abs(domain.T0 - StartTrim.Parameter) < ModelContext.Tolerance && Math.Abs(domain.T1 - EndTrim.Parameter) < ModelContext.Tolerance)
                return getCurve();
            IfcCurve bc = BasisCurve;
            if (bc == null)
                return null;
            return bc.getCurve(domain);
        }
        /// <summary>
        /// PARAMETER always uses the trim parameters. Other preferences use them unless the two
        /// values compare equal, in which case base.domain() is returned.
        /// </summary>
        internal override Interval domain()
        {
            switch (TrimmingPreference)
            {
                case IfcTrimmingPreference.PARAMETER:
                    return new Interval(StartTrim.Parameter, EndTrim.Parameter);

                default:
                    {
                        double p = StartTrim.Parameter;
                        double p2 = EndTrim.Parameter;
                        if (p != p2)
                            return new Interval(StartTrim.Parameter, EndTrim.Parameter);
                        break;
                    }
            }
            return base.domain();
        }
        /// <summary>
        /// At a trim parameter that has a point reference, the referenced point's stored position
        /// is returned instead of an evaluated one, so endpoints coincide with the shared point
        /// entities.
        /// </summary>
        internal override Point3d PointAt(double a)
        {
            if (Math.Abs(a - StartTrim.Parameter) < ModelContext.Tolerance)
                if (StartTrim.PointId != 0)
                    return ((IfcCartesianPoint)ModelContext.Entities[StartTrim.PointId]).Position3d;
            if (Math.Abs(a - EndTrim.Parameter) < ModelContext.Tolerance)
                if (EndTrim.PointId != 0)
                    return ((IfcCartesianPoint)ModelContext.Entities[EndTrim.PointId]).Position3d;
            return base.PointAt(a);
        }
        /// <summary>
        /// The box is measured on the built curve, and is empty when getCurve returns null.
        /// </summary>
        public override BoundingBox GetBoundingBox(bool accurate)
        {
            if(getCurve() is Curve geom)
                return geom.GetBoundingBox(accurate);
            return BoundingBox.Empty;
        }
        /// <summary>
        /// Only the basis curve is scaled. The trim parameters and point entities are not touched
        /// here.
        /// </summary>
        internal override void Scale(double d)
        {
            IfcCurve curve3d = BasisCurve;
            curve3d.Scale(d);
        }
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // Expansion is forced whenever a basis curve index is set.
            base.RequestRootNode(node, expand || basisCurveId > 0);
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node); //expande anche le proprietà
            // The basis curve is added as a child, followed by each trim point that is present.
            ModelContext.Entities[basisCurveId].RequestRootNode(node, false);
            if (StartTrim.PointId > 0)
                ModelContext.Entities[StartTrim.PointId].RequestRootNode(node, false);
            if (EndTrim.PointId > 0)
                ModelContext.Entities[EndTrim.PointId].RequestRootNode(node, false);
        }
    }

    //
    // Parameter/Point Select
    //     Identifier: IfcTrimmingSelect
    //     Interpretations:
    //     SELECT (IfcParameterValue, IfcCartesianPoint)
    //
    internal struct TrimmingSelect
    {
        /// <summary>
        /// NaN marks a missing parameter value, and 0 marks a missing point reference.
        /// </summary>
        internal double Parameter;
        internal int PointId;

        /// <summary>
        /// A null point leaves PointId at 0.
        /// </summary>
        internal TrimmingSelect(double a, IfcCartesianPoint b)
        {
            Parameter = a;
            PointId = 0;
            if (b != null)
                PointId = b.Index;
        }
        internal TrimmingSelect(IfcCartesianPoint a)
        {
            Parameter = double.NaN;
            PointId = 0;
            if (a != null)
                PointId = a.Index;
        }
        /// <summary>
        /// Skips an optional leading '('. If the text starts with '#', it reads an entity reference
        /// up to ')' or ',' and then an optional parameter. Otherwise it reads a parameter and then
        /// an optional ',' followed by an entity reference. Prefix matching ignores case under the
        /// current culture.
        /// </summary>
        internal static TrimmingSelect Parse(string str)
        {
            TrimmingSelect returnV = new TrimmingSelect();
            int j = 0;
            returnV.Parameter = double.NaN;
            if (str[j] == '(')
                j++;
            char c2 = str[j];
            if (c2 == '#')
            {
                string ccs_ent = ResourceStrings.LookupString(4412);
                ++j;
                for (; j < str.Length; ++j)
                {
                    c2 = str[j];
                    if (c2 == ')' || c2 == ',')
                        break;
                    ccs_ent += c2;
                }
                returnV.PointId = UtilityIFC.Options.ParseEntityId(ccs_ent);
                if (c2 == ',')
                {
                    string cs2 = str.Substring(j + 1);
                    if (cs2.StartsWith(ResourceStrings.LookupString(12482), true, CultureInfo.CurrentCulture) == true)
                    {
                        // Advances by a fixed offset past the matched prefix, then collects
                        // characters up to ')'. This throws IndexOutOfRangeException if no ')'
                        // follows.
                        j += 19;
                        string s = "";
                        while (str[j] != ')')
                            s += str[j++];
                        returnV.Parameter = UtilityIFC.Options.ParseDouble(s);
                    }
                }
                return returnV;
            }
            else
            {
                string cs1 = str.Substring(j);
                if (cs1.StartsWith(ResourceStrings.LookupString(12482), true, CultureInfo.CurrentCulture))
                {
                    j += 18;
                    string s = "";
                    while (str[j] != ')')
                        s += str[j++];
                    returnV.Parameter = UtilityIFC.Options.ParseDouble(s);
                }
            }
            // Steps over the ')' and, if a ',' follows, parses the rest as an entity reference,
            // dropping its final character.
            if (++j < str.Length)
                if (str[j++] == ',')
                    returnV.PointId = UtilityIFC.Options.ParseEntityId(str.Substring(j, str.Length - j - 1));
            return returnV;
        }
        public override string ToString()
        {
            // A parameter is written in the parameter form, followed by the point reference when
            // one is set. Without a parameter, only the entity reference is written. This matches
            // the two forms that Parse accepts.
            string returnValue = ResourceStrings.LookupString(5949);
            if (!double.IsNaN(Parameter))
            {
                returnValue = returnValue + ResourceStrings.LookupString(12482) + UtilityIFC.Options.FormatDouble(Parameter) + ResourceStrings.LookupString(5920);
                if (PointId > 0)
                    returnValue = returnValue + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatEntityId(PointId);
                return returnValue + ResourceStrings.LookupString(5920);
            }
            return returnValue + UtilityIFC.Options.FormatEntityId(PointId) + ResourceStrings.LookupString(5920);
        }
    }
}
