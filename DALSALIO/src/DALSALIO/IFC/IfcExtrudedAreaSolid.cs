/*
 * Models an IFC extruded area solid, which is a profile from the swept-area base, placed by its
 * position and extruded along a direction entity for a signed depth. The direction is stored only
 * as an index into the model's instance table and is looked up on each use, while the depth is a
 * plain double. Static factories turn Rhino extrusions, planar curves and planar breps into
 * profiles, placements and directions, and record new instances in a shared reusableIndexList.
 * STPData and ParseFields write and read the two own fields after the base fields, in the same
 * order. The reverse path rebuilds Rhino Extrusion, Brep and Mesh geometry and caches breps in
 * mBrepPrecise and mBrepCoarse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

//Rhino Libraries
using Rhino;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino.Geometry.Intersect;
using Rhino.DocObjects;

using DALSALIO.Forms;
using DALSALIO.Geometry;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Adds an extrusion direction and a depth to the profile and placement inherited from
    /// IfcSweptAreaSolid; Profile, Position and PositionTransform used below come from that
    /// inherited chain.
    /// </summary>
    public class IfcExtrudedAreaSolid : IfcSweptAreaSolid
    {
        /// <summary>
        /// Read from the resource table once, when the type is initialised, and returned by KeyWord
        /// for every instance.
        /// </summary>
        internal static string keyWordText = ResourceStrings.LookupString(14776);

        // Definitions
        private int mExtDirIndex;           // Direction of extrusion. Must be a unit vector in above definition. This is a mandatory parameter.
        /// <summary>
        /// The value is signed: BuildExtrusion tests mExtDirDepth &gt; 0 for axis-aligned
        /// directions and turns a negative depth into a positive length with a mirrored frame.
        /// </summary>
        private Double mExtDirDepth;        // Length the profile is extruded. This is a mandatory parameter.

        public override string KeyWord
        {
            get { return keyWordText; }
        }

        internal IfcDirection ExtrusionDirection
        {
            // The index is resolved against the model's instance table on every access, and the
            // `as` cast gives null when that slot holds something other than an IfcDirection.
            get { return mModel.mInstances[mExtDirIndex] as IfcDirection; }
        }

        internal double Depth
        {
            // Returns the stored signed depth as is; ExtrusionVector combines it with the
            // direction.
            get { return mExtDirDepth; }
        }

        // Constructors
        // Blank Constructor
        internal IfcExtrudedAreaSolid() : base() { }

        // Copy Constructor - Leave MEP info null/blank
        internal IfcExtrudedAreaSolid(IfcExtrudedAreaSolid a) : base((IfcSweptAreaSolid)a )
        {
            // Only the index is copied, so the copy and the source refer to the same IfcDirection
            // instance in the model.
            mExtDirIndex = a.mExtDirIndex;
            mExtDirDepth = a.mExtDirDepth;
        }

        // New Constructors
        // Constructor for brand new extruded area solid.
        public IfcExtrudedAreaSolid(IfcProfileDef prof, IfcAxis2Placement3D placement, IfcDirection dir, double depth) : this(prof, placement, dir, depth, new List<int>()) { }

        // Constructor from Plane and Depth
        internal IfcExtrudedAreaSolid(IfcProfileDef a, Plane b, double c, List<int> d) : this(a, b, IfcDirection.FindOrCreate(a.mModel, Vector3d.ZAxis, d), c, d) { }
        // Plane and Depth leads to Plane, Normal, Depth
        internal IfcExtrudedAreaSolid(IfcProfileDef a, Plane b, IfcDirection c, double d, List<int> e) : base(a, b, e) { mExtDirIndex = c.mInstanceIndex; mExtDirDepth = d; }

        // Constructor from Axis Placement and Depth- This goes straight to sweptareasolid constructor (which assumes it is at an axis) and then fills in the rest.
        internal IfcExtrudedAreaSolid(IfcProfileDef a, IfcAxis2Placement3D b, double c, List<int> d) : base(a, b, d) { mExtDirIndex = (a.mModel.ZAxis == null ? new IfcDirection(a.mModel, new Vector3d(0, 0, 1), d) : a.mModel.ZAxis).mInstanceIndex; mExtDirDepth = c; }

        // Constructor from Axis Placement and Depth- This goes straight to sweptareasolid constructor (which assumes it is at an axis) and then fills in the rest.
        internal IfcExtrudedAreaSolid(IfcProfileDef a, IfcAxis2Placement3D b, IfcDirection c, double d, List<int> e) : base(a, b, e) { mExtDirIndex = c.mInstanceIndex; mExtDirDepth = d; }

        // New Extruded Areas from Rhino data types.
        // Extrude a Rhino extrusion.
        internal static IfcGeometricRepresentationItem FromRhinoExtrusion(STPModelData model, Extrusion brepCrv, List<int> reusableIndexList)
        {
            // Get the profile curve
            Plane iPlane = brepCrv.GetPathPlane(0.5);

            // Parameter 0.5 takes the outer profile (index 0) and the path plane at the middle of
            // the path, so profile and plane match.
            Curve profile = brepCrv.Profile3d(0, 0.5);
            if (profile == null)
                return null;

            // Every later step works on this duplicate, which is transformed in place.
            profile = profile.DuplicateCurve();

            //IFC extrusion takes a profile in the x-y plane and extrudes in the z.
            Transform flattenPlane = Transform.ChangeBasis(Plane.WorldXY, iPlane);
            // flattenPlane maps world coordinates into iPlane's local frame, which puts the
            // profile into the XY plane as the IFC extrusion needs. invertPlane is its inverse and
            // lifts flattened points back into world space.
            Transform invertPlane = Transform.ChangeBasis(iPlane, Plane.WorldXY);
            profile.Transform(flattenPlane);

            // These tolerances come from the active Rhino document, so this conversion needs an
            // open document.
            var tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            var angTol = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
            double t = 0;
            // The depth line starts as the straight path from start to end. The miter loop below
            // can only lengthen it, never shorten it.
            Line depth = new Line(brepCrv.PathStart, brepCrv.PathEnd);

            // Trim depth if path end points are mitered.
            if (brepCrv.MiterPlaneNormalAtStart.IsParallelTo(Vector3d.ZAxis, angTol) == 0 || brepCrv.MiterPlaneNormalAtEnd.IsParallelTo(Vector3d.ZAxis, angTol) == 0)
            {
                // Full path vector. Each bounding-box corner is extended by this vector to find
                // where that corner's edge meets the miter planes.
                var pathDir = brepCrv.PathEnd - brepCrv.PathStart;
                var bBox = profile.GetBoundingBox(false);
                // Inflating by 1000 times the tolerance (1.0 unit for tol = 0.001) makes the test
                // corners sit slightly outside the profile, so the extended depth covers the whole
                // profile.
                bBox.Inflate(1000 * tol);

                var normStart = brepCrv.MiterPlaneNormalAtStart;
                var normEnd = brepCrv.MiterPlaneNormalAtEnd;
                // Each miter normal is given in path-plane coordinates. PointAt turns it into a
                // world point, and subtracting the path end point gives a world normal for a plane
                // through that end.
                var miterStartPlane = new Plane(brepCrv.PathStart, brepCrv.GetPathPlane(0).PointAt(normStart.X, normStart.Y, normStart.Z) - brepCrv.PathStart);
                var miterEndPlane = new Plane(brepCrv.PathEnd, brepCrv.GetPathPlane(1).PointAt(normEnd.X, normEnd.Y, normEnd.Z) - brepCrv.PathEnd);

                // The four (minX, minY) choices select all four XY corners of the flattened
                // profile's box. The third Corner argument fixes the bottom Z, which is about zero
                // after flattening.
                var iList = new List<Tuple<bool, bool>> { new Tuple<bool, bool>(true, true), new Tuple<bool, bool>(true, false), new Tuple<bool, bool>(false, false), new Tuple<bool, bool>(false, true) };
                foreach (var i in iList)
                {
                    // The corner is mapped back into world space and a line parallel to the path
                    // is drawn from it.
                    var bb = bBox.Corner(i.Item1, i.Item2, true);
                    bb.Transform(invertPlane);
                    var extension = new Line(bb, bb + pathDir);
                    // The intersection with the start miter plane is projected onto the depth
                    // line. A parameter below 0 means this corner's edge meets the miter before
                    // the path start, so the start is moved back. For example, with depth 0→10 and
                    // an intersection at parameter -0.2, the new depth runs from -2 to 10.
                    Intersection.LinePlane(extension, miterStartPlane, out t);
                    t = depth.ClosestParameter(extension.PointAt(t));
                    if (t < 0)
                        depth = new Line(depth.PointAt(t), depth.To);
                    // Same test at the end miter plane. A parameter above 1 pushes the end point
                    // outward. Parameters are taken on the depth line as already updated.
                    Intersection.LinePlane(extension, miterEndPlane, out t);
                    t = depth.ClosestParameter(extension.PointAt(t));
                    if (t > 1)
                        depth = new Line(depth.From, depth.PointAt(t));
                }
            }

            // The flattened outer curve becomes an IFC bounded curve, using the document
            // tolerance.
            IfcBoundedCurve outerCurve = IfcBoundedCurve.CreateWithTolerance(model, profile, tol, reusableIndexList);
            IfcProfileDef extProfile;

            // A single profile gives an arbitrary closed profile. Otherwise profile 0 is the outer
            // boundary and the rest are holes in a composite profile.
            if (brepCrv.ProfileCount == 1)
            {
                extProfile = new IfcArbitraryClosedProfileDef(ResourceStrings.LookupString(14645), outerCurve, reusableIndexList);
            }
            else
            {
                var innerCurve = new List<IfcCurve>();

                // Inner profiles are flattened with the same flattenPlane so they stay aligned
                // with the outer curve.
                for (int i = 1; i < brepCrv.ProfileCount; i++)
                {
                    profile = brepCrv.Profile3d(i, 0.5).DuplicateCurve();
                    profile.Transform(flattenPlane);
                    innerCurve.Add(IfcBoundedCurve.CreateWithTolerance(model, profile, tol, reusableIndexList));
                }

                extProfile = new CompositeClosedProfileDef(ResourceStrings.LookupString(14645), outerCurve, innerCurve, reusableIndexList);
            }

            // The base solid is always placed at depth.From with iPlane's axes and extruded for
            // the extended length. Mitered ends are then cut off with half-space solids whose
            // planes pass through the path end and face against the miter normal.
            if (brepCrv.MiterPlaneNormalAtStart.IsParallelTo(Vector3d.ZAxis, angTol) == 0)
            {
                if (brepCrv.MiterPlaneNormalAtEnd.IsParallelTo(Vector3d.ZAxis, angTol) == 0)
                {
                    // Both ends are mitered, so two clippings are nested: the start clip is made
                    // first and becomes the operand of the end clip.
                    var returnSolid = new IfcExtrudedAreaSolid(extProfile, new Plane(depth.From, iPlane.XAxis, iPlane.YAxis), depth.Length, reusableIndexList);

                    Plane endMiter = brepCrv.GetPathPlane(0);
                    var invVect = endMiter.PointAt(-brepCrv.MiterPlaneNormalAtStart.X, -brepCrv.MiterPlaneNormalAtStart.Y, -brepCrv.MiterPlaneNormalAtStart.Z);
                    // The half-space plane uses the negated start miter normal, mapped through the
                    // start path plane the same way as miterStartPlane; the start clip passes
                    // false as the flag argument.
                    IfcBooleanClippingResult neededsolids = new IfcBooleanClippingResult(returnSolid, new IfcHalfSpaceSolid(model, new Plane(endMiter.Origin, invVect - endMiter.Origin), false, reusableIndexList), reusableIndexList);

                    // The end clip repeats the start step with the end path plane and the negated
                    // end normal, and passes true as the flag argument.
                    endMiter = brepCrv.GetPathPlane(1);
                    invVect = endMiter.PointAt(-brepCrv.MiterPlaneNormalAtEnd.X, -brepCrv.MiterPlaneNormalAtEnd.Y, -brepCrv.MiterPlaneNormalAtEnd.Z);
                    return new IfcBooleanClippingResult(neededsolids, new IfcHalfSpaceSolid(model, new Plane(endMiter.Origin, invVect - endMiter.Origin), true, reusableIndexList), reusableIndexList);
                }
                else
                {
                    // Only the start is mitered, so one clipping result is returned.
                    var returnSolid = new IfcExtrudedAreaSolid(extProfile, new Plane(depth.From, iPlane.XAxis, iPlane.YAxis), depth.Length, reusableIndexList);

                    Plane invMiter = brepCrv.GetPathPlane(0);
                    var startVect = invMiter.PointAt(-brepCrv.MiterPlaneNormalAtStart.X, -brepCrv.MiterPlaneNormalAtStart.Y, -brepCrv.MiterPlaneNormalAtStart.Z);
                    return new IfcBooleanClippingResult(returnSolid, new IfcHalfSpaceSolid(model, new Plane(invMiter.Origin, startVect - invMiter.Origin), false, reusableIndexList), reusableIndexList);
                }
            }


            // Reached only when the start is not mitered, so this handles an end-only miter.
            if (brepCrv.MiterPlaneNormalAtEnd.IsParallelTo(Vector3d.ZAxis, angTol) == 0)
            {
                var returnSolid = new IfcExtrudedAreaSolid(extProfile, new Plane(depth.From, iPlane.XAxis, iPlane.YAxis), depth.Length, reusableIndexList);

                Plane invMiter = brepCrv.GetPathPlane(1);
                var endVect = invMiter.PointAt(-brepCrv.MiterPlaneNormalAtEnd.X, -brepCrv.MiterPlaneNormalAtEnd.Y, -brepCrv.MiterPlaneNormalAtEnd.Z);
                return new IfcBooleanClippingResult(returnSolid, new IfcHalfSpaceSolid(model, new Plane(invMiter.Origin, endVect - invMiter.Origin), true, reusableIndexList), reusableIndexList);
            }

            // With no miter, the depth line is still the raw path, so the solid's depth equals the
            // path length.
            return new IfcExtrudedAreaSolid(extProfile, new Plane(depth.From, iPlane.XAxis, iPlane.YAxis), depth.Length, reusableIndexList);
        }
        // Extrude a plane curve.
        internal static IfcExtrudedAreaSolid FromCurve(STPModelData model, Curve crv, double extrusion, List<int> reusableIndexList, double tolerance)
        {
            // If the curve is not planar within tolerance, the method returns null.
            var ip = Plane.WorldXY;
            if (crv.TryGetPlane(out ip, tolerance))
            {
                // The copy is moved back by half the extrusion along the plane normal and then
                // extruded for the full length, so the solid is centred on the curve's plane. An
                // extrusion of 200 spans -100 to +100.
                Curve profile = crv.DuplicateCurve();
                var extrusionPoint = ip.ZAxis;
                extrusionPoint.Unitize();
                profile.Translate(-extrusionPoint * (extrusion / 2.0));
                return FromCurveAlongVector(model, profile, extrusionPoint * extrusion, "", reusableIndexList, tolerance);
            }

            return null;
        }
        // Extruded an arbitrary closed planar curve by a vector.
        internal static IfcExtrudedAreaSolid FromCurveAlongVector(STPModelData model, Curve crv, Vector3d extVector, string name, List<int> reusableIndexList, double tolerance)
        {
            // A duplicate is used because the curve may be closed and transformed below. An open
            // curve that can be closed within tolerance gets its end point snapped to its start;
            // any other open curve gives null.
            var crvDup = crv.DuplicateCurve();
            if (!crvDup.IsClosed)
            {
                if (crvDup.IsClosable(tolerance))
                {
                    crvDup.SetEndPoint(crvDup.PointAtStart);
                }
                else
                {
                    return null;
                }
            }

            // If TryGetPlane fails, only a closed polyline with four points (a triangle) is
            // accepted, and its plane is taken from the first three points; anything else gives
            // null.
            var profilePlane = Plane.WorldXY;
            if (!crvDup.TryGetPlane(out profilePlane, tolerance))
            {
                var profileLine = new Polyline();
                if (crvDup.TryGetPolyline(out profileLine))
                {
                    if (profileLine.Count == 4)
                    {
                        profilePlane = new Plane(profileLine[0], profileLine[1], profileLine[2]);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            //rectangle profile.
            IfcProfileDef profile = null;
            // position stays null unless a placement is needed. That choice picks the Plane-based
            // or placement-based constructor at the end.
            IfcAxis2Placement3D position = null;
            var profilePoly = new Polyline();
            if (crvDup.TryGetPolyline(out profilePoly))
            {
                // A closed four-sided polyline has five points, the last repeating the first, so
                // only four distinct corners are read.
                if (profilePoly.Count == 5) //returns true with closed cyclic polyline as well.
                {
                    // The centre is the average of the four corners and becomes the plane origin,
                    // so the rectangle profile is centred on its placement. The X axis follows
                    // p1→p2, and the plane constructor derives Y from the p1→p4 direction.
                    var p1 = profilePoly[0];
                    var p2 = profilePoly[1];
                    var p3 = profilePoly[2];
                    var p4 = profilePoly[3];
                    var origin =
                        new Point3d((p1.X + p2.X + p3.X + p4.X) / 4, (p1.Y + p2.Y + p3.Y + p4.Y) / 4,
                            (p1.Z + p2.Z + p3.Z + p4.Z) / 4);
                    profilePlane = new Plane(origin, p2 - p1, p4 - p1);

                    // The quad is treated as a rectangle only if the fourth corner p3 lies on the
                    // plane set by the other three.
                    if (profilePlane.ClosestPoint(p3).DistanceTo(p3) < tolerance)
                    {
                        //planar poly
                        var transform = Transform.ChangeBasis(Plane.WorldXY, profilePlane);
                        // In the plane's local frame, a true rectangle has p1/p4 and p2/p3 on
                        // equal X and p1/p2 and p3/p4 on equal Y; a skewed quad fails these tests.
                        p1.Transform(transform);
                        p2.Transform(transform);
                        p3.Transform(transform);
                        p4.Transform(transform);

                        if (Math.Abs(p1.X - p4.X) < tolerance && Math.Abs(p1.Y - p2.Y) < tolerance && Math.Abs(p2.X - p3.X) < tolerance && Math.Abs(p3.Y - p4.Y) < tolerance)
                        {
                            // The extent along p1→p4 is passed first and the extent along p1→p2
                            // second. For local corners (0,0),(4,0),(4,2),(0,2) that is 2 then 4.
                            profile = new IfcRectangleProfileDef(model, name, Math.Abs(p4.Y - p1.Y), Math.Abs(p2.X - p1.X), reusableIndexList);
                            position = new IfcAxis2Placement3D(model, profilePlane, reusableIndexList);
                        }
                    }
                }
            }

            // Starts as the world vector and is replaced by its local-frame equivalent whenever
            // the profile is placed in a plane other than the world.
            var extrusionVector = extVector;
            //if no rectangle profile:
            if (profile == null)
            {
                //Get plane angle relative to world XY.
                int angle = profilePlane.ZAxis.IsParallelTo(Vector3d.ZAxis);

                //if profile plane is world, undo it.
                if (Math.Abs(profilePlane.Origin.Z) < tolerance && angle != 0)
                {
                    // Applies when the plane lies at Z≈0 and is parallel or antiparallel to world
                    // Z. The curve is already in world coordinates, so no placement is made and
                    // the world plane is used.
                    profilePlane = Plane.WorldXY;
                }
                else if (Math.Abs(profilePlane.Origin.Z) > tolerance &&
                         angle == -1) //if plane z is opposite to world and not at the origin, set it to origin.
                {
                    // Applies when the plane faces down and is not at Z≈0. A world-aligned plane
                    // is put at that height and the curve is moved down by the same amount. For a
                    // plane at Z=3, the curve is moved down 3 and placed at (0,0,3). With world
                    // axes, the extrusion vector needs no change.
                    angle = 1;
                    profilePlane = new Plane(new Point3d(0, 0, profilePlane.Origin.Z), Vector3d.XAxis, Vector3d.YAxis);
                    var translateTransform = Transform.Translation(new Vector3d(0, 0, -profilePlane.Origin.Z));
                    crvDup.Transform(translateTransform);
                    position = new IfcAxis2Placement3D(model, profilePlane, reusableIndexList);
                }
                else if (Math.Abs(profilePlane.Origin.Z) > tolerance || angle != 1)
                {
                    // For a tilted plane, or a parallel one off Z≈0, the curve is re-expressed in
                    // the plane's local frame and a placement records that plane.
                    var transform = Transform.ChangeBasis(Plane.WorldXY, profilePlane);
                    crvDup.Transform(transform);

                    // The vector is converted by mapping the point origin+vector. The origin maps
                    // to local (0,0,0), so the mapped point is the local vector. With origin
                    // (0,0,5) and world axes, the vector (0,0,10) gives point (0,0,15), which maps
                    // to local (0,0,10).
                    var transformVec = profilePlane.Origin + extVector;
                    transformVec.Transform(transform);
                    extrusionVector = new Vector3d(transformVec.X, transformVec.Y, transformVec.Z);

                    position = new IfcAxis2Placement3D(model, profilePlane, reusableIndexList);
                }

                // The circle test runs on the curve after it has been moved into the local frame,
                // so the centre below is in local coordinates.
                var circ = Circle.Unset;
                // A circle becomes a circle profile by its radius. A 2D position is added only
                // when the centre is at least the model tolerance away from the local origin.
                if (crvDup.TryGetCircle(out circ, tolerance))
                {
                    profile = new IfcCircleProfileDef(model, ResourceStrings.LookupString(14628), circ.Radius, reusableIndexList);

                    //If circle is offset, imbue with center attribute.
                    if (circ.Center.DistanceTo(Point3d.Origin) >= model.Tolerance)
                        ((IfcCircleProfileDef)profile).Position = new IfcAxis2Placement2D(model, new Point2d(circ.Center.X, circ.Center.Y), reusableIndexList);

                }
                else
                {
                    // Any other curve becomes a general bounded curve; if that conversion fails,
                    // the whole call returns null.
                    var boundedCrv = IfcBoundedCurve.CreateWithNodeTree(model, crvDup, true, tolerance, reusableIndexList);
                    if (boundedCrv == null)
                        return null;
                    profile = new IfcArbitraryClosedProfileDef(name, boundedCrv, reusableIndexList);
                }
            }
            else
            {
                // The rectangle branch already set position from profilePlane, so only the vector
                // is converted into that plane's frame, with the same point-mapping method as
                // above.
                var origin = profilePlane.Origin + extVector;
                var transform = Transform.ChangeBasis(Plane.WorldXY, profilePlane);
                origin.Transform(transform);
                extrusionVector = new Vector3d(origin.X, origin.Y, origin.Z);
            }
            if (profile == null)
                return null;

            // The new profile's instance index is added to reusableIndexList, as
            // FromBrepAlongVector does for its face profile.
            reusableIndexList.Add(profile.mInstanceIndex);

            // Only the direction is unitised. The depth below uses the length of the original
            // world vector, which a change of basis does not alter. For (0,0,10), this gives
            // direction (0,0,1) and depth 10.
            extrusionVector.Unitize();
            var extrusionDir = new IfcDirection(model, extrusionVector, reusableIndexList);

            // With no placement, the Plane-based constructor is used and the base builds the
            // placement from profilePlane. Otherwise the placement instance made above is reused.
            IfcExtrudedAreaSolid extArea = position == null ? new IfcExtrudedAreaSolid(profile, profilePlane, extrusionDir, extVector.Length, reusableIndexList) : new IfcExtrudedAreaSolid(profile, position, extrusionDir, extVector.Length, reusableIndexList);

            return extArea;
        }
        // Extrude planar curves along the plane normal.
        internal static IfcExtrudedAreaSolid FromCurves(STPModelData model, Plane profilePlane, Curve[] crvProfile, double extrusion, string name, List<int> reusableIndexList, double tolerance)
        {
            // A single curve is extruded along the plane normal scaled by the extrusion value,
            // through FromCurveAlongVector, which can also find rectangles and circles.
            int count = crvProfile.Length;

            //planar curve
            if (count == 1)
            {
                Vector3d thickness = profilePlane.ZAxis;
                thickness.Unitize();
                return FromCurveAlongVector(model, crvProfile[0], extrusion * thickness, name, reusableIndexList, tolerance);
            }

            //make arb closed profile from largest curve, 
            if (crvProfile.Length == 0)
                return null;

            // With several curves, the one with the largest bounding-box diagonal becomes the
            // outer boundary. The strict > means ties keep the earlier curve: diagonals 5, 12, 12
            // pick index 1.
            int maxIndex = 0;
            var maxCrvDiag = crvProfile[0].GetBoundingBox(true).Diagonal.Length;
            for (int i = 1; i < crvProfile.Length; i++)
            {
                var currentLength = crvProfile[i].GetBoundingBox(true).Diagonal.Length;
                if (currentLength > maxCrvDiag)
                {
                    maxIndex = i;
                    maxCrvDiag = currentLength;
                }
            }
            // All curves are mapped into profilePlane's local frame. The plane itself is given to
            // the constructor, which places the solid there.
            var transform = Transform.ChangeBasis(Plane.WorldXY, profilePlane);

            var profile = crvProfile[maxIndex].DuplicateCurve();
            profile.Transform(transform);
            // Each remaining curve, in its original order, becomes an inner boundary of the
            // composite profile.
            var outerCurve = IfcBoundedCurve.CreateWithNodeTree(model, profile, true, tolerance, reusableIndexList);
            var innerCurve = new List<IfcCurve>(crvProfile.Length - 1);

            for (int i = 0; i < crvProfile.Length; i++)
            {
                if (i == maxIndex)
                    continue;

                profile = crvProfile[i].DuplicateCurve();
                profile.Transform(transform);
                innerCurve.Add(IfcBoundedCurve.CreateWithNodeTree(model, profile, true, tolerance, reusableIndexList));
            }

            // An empty or null name is replaced by a resource default.
            CompositeClosedProfileDef extProfile = new CompositeClosedProfileDef(string.IsNullOrEmpty(name) ? ResourceStrings.LookupString(14802) : name, outerCurve, innerCurve, reusableIndexList);
            // This constructor finds or creates a +Z direction in the local frame, which is the
            // plane normal, and uses the extrusion value as depth.
            return new IfcExtrudedAreaSolid(extProfile, profilePlane, extrusion, reusableIndexList);
        }
        // Extrude a brep.
        internal static IfcExtrudedAreaSolid FromBrep(STPModelData model, Brep brepObj, double extrusion, List<int> reusableIndexList, double tolerance)
        {
            // Only the first face's plane is tested, and a non-planar first face gives null.
            var ip = Plane.WorldXY;
            if (brepObj.Faces[0].TryGetPlane(out ip, tolerance))
            {
                // As in FromCurve, the duplicate is moved back half the extrusion so the solid is
                // centred on the face plane.
                Brep profile = brepObj.DuplicateBrep();
                var extrusionPoint = ip.ZAxis;
                extrusionPoint.Unitize();
                profile.Translate(-extrusionPoint * (extrusion / 2.0));
                return FromBrepAlongVector(model, profile, extrusionPoint * extrusion, reusableIndexList, tolerance);
            }

            return null;
        }
        // Extruded an arbitrary planar brep by a vector.
        internal static IfcExtrudedAreaSolid FromBrepAlongVector(STPModelData model, Brep brepObj, Vector3d extVector, List<int> reusableIndexList, double tolerance)
        {
            // If the brep's edges join into exactly one curve, the face has no holes and the curve
            // path handles it, including rectangle and circle detection.
            Curve[] brepEdges = Curve.JoinCurves(BasicOpenNurbs.getEdges(brepObj));
            if (brepEdges != null && brepEdges.Length == 1)
                return FromCurveAlongVector(model, brepEdges[0], extVector, "", reusableIndexList, tolerance);

            var facePlane = Plane.WorldXY;
            // Otherwise the profile is built straight from the brep, and facePlane receives the
            // plane that the profile's curves are relative to.
            var profileFace = IfcArbitraryClosedProfileDef.CreateFromBrep(model, ResourceStrings.LookupString(14645), brepObj, tolerance, extVector, reusableIndexList, out facePlane);

            if (profileFace == null)
                return null;

            //Profile is in world origin, needs to move up.

            IfcAxis2Placement3D extPlacement = null;
            // Like extrusionVector in FromCurveAlongVector, this stays in world terms unless a
            // placement is needed.
            var pathVector = extVector;

            // A placement is needed when the face plane is off the origin or not parallel to world
            // Z. The vector is then converted into the face plane's frame by mapping the point
            // origin+vector.
            if (facePlane.Origin.DistanceTo(Point3d.Origin) > tolerance || facePlane.ZAxis.IsParallelTo(Vector3d.ZAxis) != 1)
            {
                var transform = Transform.ChangeBasis(Plane.WorldXY, facePlane);
                var pointCheck = facePlane.Origin + extVector;
                pointCheck.Transform(transform);
                pathVector = new Vector3d(pointCheck.X, pointCheck.Y, pointCheck.Z);

                //origin tranformed, place ext direction
                extPlacement = new IfcAxis2Placement3D(model, facePlane, reusableIndexList);
            }

            // The face profile's index is recorded in reusableIndexList.
            reusableIndexList.Add(profileFace.mInstanceIndex);
            // The direction is built from pathVector as given, and the depth below is that
            // vector's length.
            IfcDirection exDir = new IfcDirection(model, pathVector, reusableIndexList); //if face is flipped, dir is flipped as well

            // Without a placement, the Plane-based constructor is used with facePlane.
            if (extPlacement == null)
                return new IfcExtrudedAreaSolid(profileFace, facePlane, exDir, pathVector.Length, reusableIndexList);

            return new IfcExtrudedAreaSolid(profileFace, extPlacement, exDir, pathVector.Length, reusableIndexList); //build solid in plane orientation, relative to XY world origin.
        }

        // Construct Strings For Export
        internal override string STPData()
        {
            // In property-sets-only mode the entity writes no geometry text.
            if (mModel.mPropertySetsOnly)
                return "";

            // Layout: base fields, then the same resource separator before the direction reference
            // and before the depth. ParseFields must read the fields in exactly this order.
            StringBuilder sb = new StringBuilder();
            sb.Append(base.STPData());

            sb.Append(ResourceStrings.LookupString(5752));
            sb.Append(UtilityIFC.Options.STPReference(mExtDirIndex));
            
            sb.Append(ResourceStrings.LookupString(5752));
            sb.Append(UtilityIFC.Options.STPDoubleReal(mExtDirDepth));

            return sb.ToString();
        }

        // Parsing
        internal static void ParseFields(IfcExtrudedAreaSolid a, List<string> fields, ref int index)
        {
            // The base parser consumes its fields first and advances index, so the two reads below
            // take the next two fields.
            IfcSweptAreaSolid.parseFields(a, fields, ref index);

            // The reference field is turned back into an instance index. The direction is looked
            // up only later, through ExtrusionDirection.
            a.mExtDirIndex = UtilityIFC.Options.deSTPReference(fields[index++]);
            
            // Parsed with ggBasic.NumberInfo. Double.Parse throws on a field it cannot read.
            a.mExtDirDepth = Double.Parse(fields[index++], ggBasic.NumberInfo);
        }
        /// <summary>
        /// Builds a blank instance and fills it from the split fields of one STEP line, starting at
        /// field 0.
        /// </summary>
        internal static IfcExtrudedAreaSolid Parse(string strDef)
        {
            IfcExtrudedAreaSolid me = new IfcExtrudedAreaSolid();

            int index = 0;
            // deSTPLine splits the line into fields that ParseFields reads in order.
            ParseFields(me, UtilityIFC.Options.deSTPLine(strDef), ref index);
            
            return me;
        }

        // Duplicate
        internal override bool isDuplicate(STPEntity e)
        {
            // Any entity that is not an IfcExtrudedAreaSolid is never a duplicate.
            var a = e as IfcExtrudedAreaSolid;
            if (a == null)
                return false;

            // Depths match when they differ by no more than the model tolerance. With tolerance
            // 0.001, 100 and 100.0005 match.
            var diff = Math.Abs(mExtDirDepth - a.mExtDirDepth);
            if (diff > mModel.Tolerance)
                return false;

            // If both solids share the same direction index, only the base comparison remains.
            if (mExtDirIndex == a.mExtDirIndex)
                return base.isDuplicate(e);

            // Different indices can still hold equal directions, so the direction entities
            // themselves are compared before falling back to the base test.
            var thisExtrusion = ExtrusionDirection;
            var comparisonExtrusion = a.ExtrusionDirection;

            if (thisExtrusion.isDuplicate(comparisonExtrusion))
                return base.isDuplicate(e);

            return false;
        }

        // Destructor
        public override bool Destruct(bool children)
        {
            // No fields of its own are released here; the direction entity is referenced by index
            // only.
            return base.Destruct(children);
        }

        // Rhino Geometry.
        // Extrusion Direction
        internal Vector3d ExtrusionVector
        {
            // Returns the direction scaled by the signed depth, in the solid's local frame before
            // PositionTransform. A negative depth reverses the vector.
            get
            {
                // The direction is looked up on every call.
                return ExtrusionDirection.DirectionVector * mExtDirDepth;
            }
        }

        /// <summary>
        /// The accurate path builds an Extrusion with unit scale and no transform and uses its
        /// exact box. If BuildExtrusion returns null, the estimate below is used.
        /// </summary>
        public override BoundingBox GetBoundingBox(bool accurate)
        {
            if (accurate)
            {
                Extrusion ext = BuildExtrusion(1.0, Transform.Identity);
                if (ext != null)
                    return ext.GetBoundingBox(true);
            }

            // The estimate is the profile's box in placed coordinates, enlarged to include the
            // single point at the tip of the extrusion vector from the local origin.
            var profile = Profile;
            //Profile Bounding Box
            var initialBounding = profile.GetBoundingBox(accurate, PositionTransform);

            //Convert Directional Vector to Point
            Point3d dir = Point3d.Origin + ExtrusionDirection.DirectionVector * mExtDirDepth;
            // The tip is moved by the same PositionTransform as the profile, so both are in one
            // frame before the union.
            dir.Transform(PositionTransform);

            //Combine into total bounding box.
            initialBounding.Union(dir);
            // The returned box is in the solid's placed coordinates, with no further transform.
            return initialBounding;
        }
        /// <summary>
        /// Uses the same profile-plus-tip estimate as the non-accurate GetBoundingBox, always with
        /// a non-accurate profile box, then applies the caller's transform b.
        /// </summary>
        internal override BoundingBox ComputeBoundingBox(Transform b)
        {
            //Profile Bounding Box
            BoundingBox initialBounding = Profile.GetBoundingBox(false, PositionTransform);
            //Convert Directional Vector to Point
            Point3d dir = Point3d.Origin + mExtDirDepth * ExtrusionDirection.DirectionVector;
            dir.Transform(PositionTransform);
            //Combine into total bounding box.
            initialBounding.Union(dir);
            // b is applied to the box after the union, so the whole estimate moves together.
            initialBounding.Transform(b);
            return initialBounding;
        }

        /// <summary>
        /// Tries to add a native Rhino extrusion first. If it cannot be built, or the document
        /// rejects it (empty Guid), the base class's general geometry path is used.
        /// </summary>
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            var extrusion = BuildExtrusion(scale, tr);

            if (extrusion != null)
            {
                Guid id = RhinoDoc.ActiveDoc.Objects.AddExtrusion(extrusion, atts);
                // Guid.Empty is what the method treats as failure here.
                if (id != Guid.Empty)
                {
                    List<Guid> groups = new List<Guid>();
                    groups.Add(id);
                    return groups;
                }
            }

            return base.AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);
        }
        /// <summary>
        /// With voids, AddExtrusionWithVoids either adds an extrusion with holes or returns
        /// Guid.Empty, and any empty result falls back to the base handling of voids.
        /// </summary>
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
        {
            Guid id = AddExtrusionWithVoids(scale, tr, voids, atts);
            if (id != Guid.Empty)
                return new List<Guid>(new Guid[1] { id });

            return base.AddRhino(product, scale, tr, atts, voids, forcedLayer, ref errorCount);
        }

        // Special add AddRhino If Void List is Available.
        internal Guid AddExtrusionWithVoids(double scale, Transform transform, List<IfcFeatureElementSubtraction> voids, ObjectAttributes atts)
        {
            //Retrieve Extrusion Definition
            var extrusion = BuildExtrusion(scale, transform);
            // Returns Guid.Empty when no Extrusion can be built, which sends the caller to its
            // fallback.
            if (extrusion == null)
                return Guid.Empty;

            // With no voids, the plain extrusion is added directly.
            if (voids == null || voids.Count == 0)
            {
                return RhinoDoc.ActiveDoc.Objects.AddExtrusion(extrusion, atts);
            }

            var angTol = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;

            //Relative Transform
            var origin = extrusion.PathStart;
            // The path and profile plane are read from the already scaled and transformed
            // extrusion, so every test below is in document coordinates.
            var destination = extrusion.PathEnd;
            var profilePlane = extrusion.GetProfilePlane(0);

            // Unit path direction, used only for the parallel test on extruded voids.
            var pathVector = destination - origin;
            pathVector.Unitize();

            // End cap plane: same axes as the profile plane, moved to the path end. A void counts
            // as a hole only if it reaches from the profile plane to this plane.
            var mEndPlane = new Plane(extrusion.PathEnd, profilePlane.XAxis, profilePlane.YAxis);
            // Matches the transform BuildExtrusion applies: the caller's transform first, then
            // scaling about the origin. Brep voids are put into the same space with it.
            Transform toScaledTransform = Transform.Scale(Point3d.Origin, scale) * transform;

            //Invert coordinate transfer
            Transform projectPlane = Transform.ChangeBasis(Plane.WorldXY, profilePlane);

            // Any void that cannot become a through-hole makes the method return Guid.Empty at
            // once, dropping every hole added so far. The caller then falls back to the base path.
            double tolerance = mModel.Tolerance;
            foreach (IfcFeatureElementSubtraction w in voids)
            {
                var items = w.GetRepresentationItems();
                // The void's own placement. Extruded voids use it in GetExtrusionLine and when
                // moving their outline.
                var woTransform = w.PlacementTransform;

                foreach (var representationItem in items)
                {
                    // Extruded-solid voids are tested by their extrusion line. An item that passes
                    // neither hole test reaches the faceted-brep cast below, and its else branch
                    // returns Guid.Empty.
                    var solid = representationItem as IfcExtrudedAreaSolid;
                    if (solid != null)
                    {
                        //void transform for compatibility checks.
                        var trans = solid.GetExtrusionLine(woTransform);
                        // The void's unit direction. It must be parallel or antiparallel to the
                        // path within the angle tolerance.
                        var projLine = trans.To - trans.From;
                        projLine.Unitize();

                        //Return if vector is not compatible
                        if (projLine.IsParallelTo(pathVector, angTol) == 0)
                            return Guid.Empty;

                        //Project Vectors to profile plane to get test locations.
                        var testProjection = Point3d.Unset;
                        // thisTransform keeps the signed height of the void's start above the
                        // profile plane, and the void outline is moved along its direction by this
                        // amount.
                        if (profilePlane.RemapToPlaneSpace(trans.From, out testProjection))
                        {
                            var thisTransform = testProjection.Z;
                            // Start at or behind the profile plane and end at or beyond the end
                            // plane means the void runs with the path and spans the whole solid.
                            if (testProjection.Z <= tolerance)
                            {
                                if (mEndPlane.RemapToPlaneSpace(trans.To, out testProjection))
                                {
                                    if (testProjection.Z >= -tolerance)
                                    {
                                        // The void's outer profile curve is placed in world space
                                        // (its placement after its own position), moved along its
                                        // direction, mapped into profile-plane coordinates and
                                        // flattened to XY. It is then added as an inner profile,
                                        // without checking the result.
                                        var voidOuterCrv = solid.Profile.getOuterProfileCurve(true);
                                        var trans2 = woTransform * solid.PositionTransform;
                                        voidOuterCrv.Transform(trans2);
                                        voidOuterCrv.Translate(thisTransform * projLine);
                                        voidOuterCrv.Transform(projectPlane);
                                        extrusion.AddInnerProfile(CurveUtilities.FlattenCurveToXY(voidOuterCrv, tolerance));
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                // Start in front of the profile plane: the void is accepted only
                                // if it runs the opposite way, with its end behind the profile
                                // plane and its start beyond the end plane.
                                if (profilePlane.RemapToPlaneSpace(trans.To, out testProjection))
                                {
                                    if (testProjection.Z <= tolerance)
                                    {
                                        if (mEndPlane.RemapToPlaneSpace(trans.From, out testProjection))
                                        {
                                            if (testProjection.Z >= -tolerance)
                                            {
                                                var voidOuterCrv = solid.Profile.getOuterProfileCurve(true);
                                                voidOuterCrv.Transform(woTransform * solid.PositionTransform);
                                                voidOuterCrv.Translate(thisTransform * projLine);
                                                voidOuterCrv.Transform(projectPlane);
                                                // In this reversed case the item counts as handled
                                                // only if AddInnerProfile succeeds; otherwise it
                                                // falls through toward the failing brep branch.
                                                if (extrusion.AddInnerProfile(CurveUtilities.FlattenCurveToXY(voidOuterCrv, tolerance)))
                                                    continue; //next void works can be added to this one
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    var brep = representationItem as IfcFacetedBrep;
                    // Faceted-brep voids are checked face by face. Faces parallel to the profile
                    // plane must lie on the profile plane or the end plane, and all other edges
                    // must run between or along those two planes.
                    if (brep != null)
                    {
                        // Breps with more faces than the configured maximum are not analysed and
                        // end the conversion.
                        if (brep.ClosedShell.CfsFaces.Count > VersionInfo.Options.maxFaces)
                            return Guid.Empty;

                        //void transform for compatibility checks
                        Brep voidBrep = brep.GetBrep(true);
                        if (voidBrep == null)
                            return Guid.Empty;

                        // The void brep is moved into the scaled document space of the extrusion.
                        // Merging coplanar faces reduces each cap to one face, so one outline per
                        // plane is expected.
                        voidBrep.Transform(toScaledTransform);
                        voidBrep.MergeCoplanarFaces(tolerance);

                        // Outlines found on the profile plane; these become the holes. At least
                        // one is required.
                        List<Curve> acceptedCurves = new List<Curve>();
                        // For each face, the curves of its edges (from the face's adjacent-edge
                        // indices) are joined into loops. The first loop decides how the face is
                        // classified.
                        for (int i1 = 0; i1 < voidBrep.Faces.Count; i1++)
                        {
                            var fi = voidBrep.Faces[i1];
                            var fl = fi.AdjacentEdges();
                            var joiner = new List<Curve>(fl.Length);
                            for (int j1 = 0; j1 < fl.Length; j1++)
                            {
                                joiner.Add(voidBrep.Edges[fl[j1]].DuplicateCurve());
                            }

                            var joined = Rhino.Geometry.Curve.JoinCurves(joiner);

                            var jCrv = joined[0];
                            // flag stays true for faces that are not parallel to the profile
                            // plane, or not planar. Those faces take the edge-range test below.
                            bool flag = true;
                            Plane compPlane;
                            if (jCrv.TryGetPlane(out compPlane, tolerance))
                            {
                                // A planar first loop parallel (either way) to the profile plane
                                // must be a cap, lying on the profile plane or on the end plane;
                                // otherwise the conversion ends.
                                if (compPlane.ZAxis.IsParallelTo(profilePlane.ZAxis, angTol) != 0)
                                {
                                    // A parallel face is classified here, so its edges skip the
                                    // edge-range test.
                                    flag = false;
                                    //if parallel.
                                    if (profilePlane.ClosestPoint(compPlane.Origin).DistanceTo(compPlane.Origin) < tolerance)
                                    {
                                        // On profile 
                                        if (acceptedCurves.Count != 0)
                                            return Guid.Empty;

                                        // Only one face may lie on the profile plane; a second one
                                        // ends the conversion. Further loops from the same face
                                        // are accepted only when planar and when the check below
                                        // holds; any other outcome abandons the whole conversion.
                                        acceptedCurves.Add(jCrv);
                                        for (int ic = 1; ic < joined.Length; ic++)
                                        {
                                            jCrv = joined[ic];
                                            if (jCrv.TryGetPlane(out compPlane, tolerance))
                                            {
                                                if (profilePlane.ClosestPoint(compPlane.Origin).DistanceTo(profilePlane.Origin) < tolerance)
                                                {
                                                    if (profilePlane.ZAxis.IsParallelTo(profilePlane.ZAxis, angTol) != 0)
                                                    {
                                                        //within profile
                                                        acceptedCurves.Add(jCrv);
                                                        continue;
                                                    }
                                                }
                                                return Guid.Empty; //Not on profile
                                            }
                                            return Guid.Empty; //individual failure
                                        }
                                    }
                                    else if (mEndPlane.ClosestPoint(compPlane.Origin).DistanceTo(compPlane.Origin) <= tolerance)
                                    {
                                        //On End Plane
                                        for (int ic = 1; ic < joined.Length; ic++)
                                        {
                                            // Loops on the end plane are checked but not kept,
                                            // since the profile-plane outline alone defines the
                                            // hole. Each further loop must also lie on the end
                                            // plane.
                                            jCrv = joined[ic];
                                            if (jCrv.TryGetPlane(out compPlane, tolerance))
                                            {
                                                if (mEndPlane.ClosestPoint(compPlane.Origin).DistanceTo(compPlane.Origin) <= tolerance)
                                                {
                                                    continue; //within endplane
                                                }
                                                return Guid.Empty; //Not on profile
                                            }
                                            return Guid.Empty; //individual failure
                                        }
                                    }
                                    else
                                    {
                                        // A face parallel to the profile that lies on neither
                                        // bounding plane means the void does not pass cleanly
                                        // through the solid.
                                        return Guid.Empty; //not within bounding profiles.
                                    }
                                }
                            }

                            // Side faces: every edge must join or lie on the two bounding planes,
                            // so the void has straight walls from cap to cap.
                            if (flag) //not planar, are edges within expected ranges (along path) focused on profile.
                            {
                                for (int j2 = 0; j2 < joiner.Count; j2++)
                                {
                                    var c = joiner[j2];
                                    // A linear edge starting on the profile plane passes. One
                                    // starting on the end plane passes only if it ends on the end
                                    // plane or the profile plane. Any other linear edge ends the
                                    // conversion.
                                    if (c.IsLinear(tolerance))
                                    {
                                        if (profilePlane.ClosestPoint(c.PointAtStart).DistanceTo(c.PointAtStart) < tolerance)
                                        {
                                            if (mEndPlane.ClosestPoint(c.PointAtEnd).DistanceTo(c.PointAtEnd) < tolerance)
                                            {
                                                continue;
                                            }
                                            if (profilePlane.ClosestPoint(c.PointAtStart).DistanceTo(c.PointAtStart) < tolerance)
                                                continue;

                                            return Guid.Empty; //edge is not along path
                                        }
                                        if (mEndPlane.ClosestPoint(c.PointAtStart).DistanceTo(c.PointAtStart) < tolerance)
                                        {
                                            if (mEndPlane.ClosestPoint(c.PointAtEnd).DistanceTo(c.PointAtEnd) < tolerance)
                                            {
                                                continue;
                                            }
                                            if (profilePlane.ClosestPoint(c.PointAtEnd).DistanceTo(c.PointAtEnd) < tolerance)
                                            {
                                                continue;
                                            }
                                            return Guid.Empty; //edge is not along path
                                        }
                                        return Guid.Empty; //edge is not along path
                                    }

                                    //suspect curve is polyline
                                    var poly = new Polyline();
                                    // Non-linear edges must be polylines. Each segment must start
                                    // on one bounding plane and end on either of them. A curve
                                    // that is not a polyline ends the conversion.
                                    if (c.TryGetPolyline(out poly))
                                    {
                                        for (int n = 1; n < poly.Count; n++)
                                        {
                                            var p1 = poly[n - 1];
                                            var p2 = poly[n];
                                            if (profilePlane.ClosestPoint(p1).DistanceTo(p1) < tolerance)
                                            {
                                                if (profilePlane.ClosestPoint(p2).DistanceTo(p2) <= tolerance)
                                                {
                                                    continue;
                                                }
                                                if (mEndPlane.ClosestPoint(p2).DistanceTo(p2) <= tolerance)
                                                    continue;
                                                return Guid.Empty; //edge is not along path
                                            }
                                            if (mEndPlane.ClosestPoint(p1).DistanceTo(p1) < tolerance)
                                            {
                                                if (mEndPlane.ClosestPoint(p2).DistanceTo(p2) <= tolerance)
                                                {
                                                    continue;
                                                }
                                                if (profilePlane.ClosestPoint(p2).DistanceTo(p2) <= tolerance)
                                                    continue;
                                                return Guid.Empty; //edge is not along path
                                            }
                                            return Guid.Empty; //edge is not along path
                                        }
                                    }
                                    else
                                    {
                                        return Guid.Empty;
                                    }
                                }
                            }
                        }

                        // A void with no outline on the profile plane cannot become a hole.
                        if (acceptedCurves.Count == 0)
                            return Guid.Empty;

                        // Accepted outlines are mapped into profile-plane coordinates, the same 2D
                        // space as the extrusion's outer profile, and added as holes.
                        for (int k = 0; k < acceptedCurves.Count; k++)
                        {
                            var rCrv = acceptedCurves[k];
                            rCrv.Transform(projectPlane);
                            extrusion.AddInnerProfile(rCrv);
                        }
                    }
                    else
                    {
                        // The item is neither an accepted extruded void nor a faceted brep.
                        return Guid.Empty;
                    }
                }
            }

            // The double negation reads as extrusion.IsValid. Only a valid extrusion with all its
            // holes is added to the document.
            if (!(!extrusion.IsValid))
                return RhinoDoc.ActiveDoc.Objects.AddExtrusion(extrusion, atts);

            return Guid.Empty;
        }

        // Retrieve Stored Extrusion
        internal virtual Extrusion BuildExtrusion(double scale, Transform transform)
        {
            // Returns null whenever the solid cannot be a Rhino Extrusion: no profile, a composite
            // profile, an unset direction, a direction not along a world axis, or a non-planar
            // outer profile, or a profile plane not parallel to XY.
            double tol = mModel.Tolerance;
            var profile = Profile;
            if (profile == null)
                return null;

            // Composite profiles are left to the brep path.
            if (profile is IfcCompositeProfileDef)
                return null;

            //Extrusion Direction
            var extDir = ExtrusionDirection.DirectionVector;
            if (extDir == Vector3d.Unset)
                return null; //No exdir specified, corrupt.

            // Needs the active Rhino document for its angle tolerance.
            double angTol = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;

            // All three start as identity and stay so for the common +Z case; the steps that apply
            // them then change nothing.
            Transform toWorldX = Transform.Identity;
            Transform toExtDir = Transform.Identity;
            Transform toFinalOrigin = Transform.Identity;

            // Path length along +Z. It can become -mExtDirDepth below, so a negative depth gives a
            // positive length with a mirrored frame.
            double extrusionLength = mExtDirDepth;
            //Extrusion Directions other than Z

            if (extDir.IsParallelTo(Vector3d.ZAxis, angTol) == 0)
            {
                // For a direction along ±Y or ±X, extDir is replaced by +Z. Then a pair of inverse
                // change-of-basis transforms is chosen from the axis and the depth sign: toWorldX
                // for the profile curves and toExtDir for the path points. A negative depth is
                // stored as a positive length.
                if (extDir.IsParallelTo(Vector3d.YAxis, angTol) == 1)
                {
                    extDir = new Vector3d(0, 0, 1);
                    if (mExtDirDepth > 0)
                    {
                        var planeFromGlobalY = new Plane(Point3d.Origin, -Vector3d.XAxis, Vector3d.ZAxis);

                        toWorldX = Transform.ChangeBasis(Plane.WorldXY, planeFromGlobalY);
                        toExtDir = Transform.ChangeBasis(planeFromGlobalY, Plane.WorldXY);
                    }
                    else
                    {
                        extrusionLength = -mExtDirDepth;
                        var planeFromGlobalY = new Plane(Point3d.Origin, Vector3d.XAxis, Vector3d.ZAxis);

                        toWorldX = Transform.ChangeBasis(Plane.WorldXY, planeFromGlobalY);
                        toExtDir = Transform.ChangeBasis(planeFromGlobalY, Plane.WorldXY);
                    }
                }
                else if (extDir.IsParallelTo(Vector3d.YAxis, angTol) == -1)
                {
                    extDir = new Vector3d(0, 0, 1);
                    if (mExtDirDepth > 0)
                    {
                        var planeFromGlobalY = new Plane(Point3d.Origin, Vector3d.XAxis, Vector3d.ZAxis);
                        toWorldX = Transform.ChangeBasis(Plane.WorldXY, planeFromGlobalY);
                        toExtDir = Transform.ChangeBasis(planeFromGlobalY, Plane.WorldXY);
                    }
                    else
                    {
                        extrusionLength = -mExtDirDepth;
                        var planeFromGlobalY = new Plane(Point3d.Origin, -Vector3d.XAxis, Vector3d.ZAxis);

                        toWorldX = Transform.ChangeBasis(Plane.WorldXY, planeFromGlobalY);
                        toExtDir = Transform.ChangeBasis(planeFromGlobalY, Plane.WorldXY);
                    }
                }
                else if (extDir.IsParallelTo(Vector3d.XAxis, angTol) == 1)
                {
                    extDir = new Vector3d(0, 0, 1);
                    if (mExtDirDepth > 0)
                    {
                        toWorldX = Transform.ChangeBasis(Plane.WorldXY, Plane.WorldYZ);
                        toExtDir = Transform.ChangeBasis(Plane.WorldYZ, Plane.WorldXY);
                    }
                    else
                    {
                        extrusionLength = -mExtDirDepth;
                        var planeFromGlobalY = new Plane(Point3d.Origin, -Vector3d.YAxis, Vector3d.ZAxis);

                        toWorldX = Transform.ChangeBasis(Plane.WorldXY, planeFromGlobalY);
                        toExtDir = Transform.ChangeBasis(planeFromGlobalY, Plane.WorldXY);
                    }
                }
                else if (extDir.IsParallelTo(Vector3d.XAxis, angTol) == -1)
                {
                    extDir = new Vector3d(0, 0, 1);
                    if (extrusionLength > 0)
                    {
                        var planeFromGlobalY = new Plane(Point3d.Origin, -Vector3d.YAxis, Vector3d.ZAxis);
                        toWorldX = Transform.ChangeBasis(Plane.WorldXY, planeFromGlobalY);
                        toExtDir = Transform.ChangeBasis(planeFromGlobalY, Plane.WorldXY);
                    }
                    else
                    {
                        extrusionLength = -mExtDirDepth;
                        toWorldX = Transform.ChangeBasis(Plane.WorldXY, Plane.WorldYZ);
                        toExtDir = Transform.ChangeBasis(Plane.WorldYZ, Plane.WorldXY);
                    }
                }
                else
                {
                    //Extrusion direction is not along a world axis.
                    return null;
                }
            }

            //Get Profile
            var profileCurves = profile.getProfileCurves(true);
            // getProfileCurves(true) returns the outer curve first, and the rest are treated as
            // inner curves.
            if (profileCurves == null || profileCurves.Count == 0)
                return null;

            // Identity is a valid transform, so this loop runs in every case; for +Z it leaves the
            // curves unchanged.
            if (toWorldX.IsValid)
            {
                for (int i = 0; i < profileCurves.Count; i++)
                {
                    profileCurves[i].Transform(toWorldX);
                }
            }

            //Prep Profile Curve
            var outCrv = profileCurves[0];

            //get profile plane to find translation issues.
            Plane profilePlane = new Plane();
            // The outer curve's plane is needed both for the XY-parallel check and for its Z
            // height.
            if (!outCrv.TryGetPlane(out profilePlane, tol))
                return null;

            // A curve that is open but closable within tolerance gets its end snapped to its
            // start; a curve still open is passed on as is.
            if (!outCrv.IsClosed)
            {
                if (outCrv.IsClosable(tol))
                    outCrv.SetEndPoint(outCrv.PointAtStart);
            }

            //Prep Inner Curves
            List<Curve> innerList = new List<Curve>(profileCurves.Count - 1);

            //Check profile plane
            if (profilePlane.ZAxis.IsParallelTo(Vector3d.ZAxis, angTol) == 0) //==-1 okay
                return null; //Base Plane must be parallel to the XY plane. Necessary for Extrusion.

            //Check profile plane z translation.
            if (Math.Abs(profilePlane.Origin.Z) > tol)
            {
                // The outer curve is moved down to Z=0 and the same translation is applied to each
                // inner curve. The removed height goes into origPt and finalPt. A profile at Z=2
                // with length 5 and extDir.Z=1 gives a path from (0,0,2) to (0,0,7).
                toFinalOrigin = Transform.Translation(0, 0, -profilePlane.Origin.Z);
                outCrv.Transform(toFinalOrigin);
            }

            // Inner curves get the same closing and height treatment as the outer curve, keeping
            // their order.
            for (int i = 1; i < profileCurves.Count; i++)
            {
                //Inner Void Curve
                Curve innerCrv = profileCurves[i];

                if (!innerCrv.IsClosed)
                {
                    if (innerCrv.IsClosable(tol))
                        innerCrv.SetEndPoint(innerCrv.PointAtStart);
                }

                //Move these inner curves to the base curve.
                if (toFinalOrigin.IsValid)
                {
                    innerCrv.Transform(toFinalOrigin);
                }

                innerList.Add(innerCrv);
            }
            // upPoint marks local +Y. After the same transforms as the path points, its offset
            // from origPt gives the Extrusion's up direction.
            var origPt = new Point3d(0, 0, profilePlane.Origin.Z);
            var finalPt = new Point3d(0, 0, profilePlane.Origin.Z + extrusionLength * extDir.Z);
            var upPoint = new Point3d(0, 1, 0);

            // toExtDir turns the Z-axis path back toward the stored axis; for a +Z direction it is
            // identity.
            if (toExtDir.IsValid)
            {
                origPt.Transform(toExtDir); //orient origin point to extrusion orientation
                finalPt.Transform(toExtDir); //orient final depth point to extrusion orientation
                upPoint.Transform(toExtDir);
            }

            //Change arbitrary profile planes into xy world for extrusion
            var xform = PositionTransform;
            // PositionTransform takes the path points from the solid's local frame into its placed
            // frame.
            origPt.Transform(xform);
            finalPt.Transform(xform);
            upPoint.Transform(xform);

            // An Extrusion's profile frame has Z along the path, Y as the up direction and X as
            // Y×Z. A path running toward -Z with the same up reverses X, so the curves are
            // mirrored in X to keep them where they were.
            if (extDir.Z < 0)
            {
                outCrv.Transform(Transform.Mirror(Plane.WorldYZ));
                for (int i = 0; i < innerList.Count; i++)
                {
                    innerList[i].Transform(Transform.Mirror(Plane.WorldYZ));
                }
            }

            // Profile curves are scaled directly, because they are in profile-frame coordinates.
            // The path points get scale and transform together below.
            outCrv.Scale(scale);
            var extrusion = new Extrusion();
            // The outer profile is set with its planar caps enabled. Inner profiles are added
            // after it, each scaled first.
            extrusion.SetOuterProfile(outCrv, true);
            for (int i = 0; i < innerList.Count; i++)
            {
                innerList[i].Scale(scale);
                extrusion.AddInnerProfile(innerList[i]);
            }

            // Rhino transform products apply the right-hand factor first: the caller's transform,
            // then scaling about the origin. AddExtrusionWithVoids builds the same product for
            // brep voids.
            Transform finalTransform = Transform.Scale(Point3d.Origin, scale) * transform;

            origPt.Transform(finalTransform);
            finalPt.Transform(finalTransform);
            upPoint.Transform(finalTransform);

            // The up vector must be a unit vector perpendicular to the path for SetPathAndUp; here
            // it comes from the transformed local +Y.
            var axis = upPoint - origPt;
            axis.Unitize();

            extrusion.SetPathAndUp(origPt, finalPt, axis);
            return extrusion;
        }
        /// <summary>
        /// Builds a brep by extruding profile curves along extVector. One curve gives a single
        /// extruded surface, capped if capPlanar is set. Several curves give one side surface per
        /// curve plus planar caps at both ends, then join and merge.
        /// </summary>
        internal static Brep CreateSolidBrep(Curve[] crvArray, Vector3d extVector, bool capPlanar, double tol)
        {
            // An empty array, or more than 200 curves (with a message), gives null.
            if (crvArray.Length == 0)
                return null;

            double maxFaces = 200.0;

            if (crvArray.Length > maxFaces)
            {
                ggBasic.printMessage(ResourceStrings.LookupString(14812) + maxFaces + ResourceStrings.LookupString(14822));
                return null;
            }

            Brep tempBrep;
            // A single open curve is closed first when closable. Capping only replaces the brep
            // when CapPlanarHoles succeeds, and an inward-facing result is flipped to face
            // outward.
            if (crvArray.Length == 1)
            {
                Curve single = crvArray[0];
                if (!single.IsClosed && single.IsClosable(tol))
                    single.MakeClosed(tol);

                Surface extrudedSurface = Surface.CreateExtrusion(single, extVector);
                if (extrudedSurface == null)
                    return null;

                tempBrep = extrudedSurface.ToBrep();
                if (tempBrep == null)
                    return null;

                if (capPlanar)
                {
                    Brep capped = tempBrep.CapPlanarHoles(tol);
                    if (capped != null)
                    {
                        if (capped.SolidOrientation == BrepSolidOrientation.Inward)
                            capped.Flip();
                        tempBrep = capped;
                    }
                }
                return tempBrep;
            }

            var sideBreps = new List<Brep>();
            for (int k = 0; k < crvArray.Length; k++)
            {
                Curve crv = crvArray[k];
                // Merging simplification lowers the segment count. The simplified curve also
                // replaces the array entry, so the planar caps below are built from the same
                // curves as the sides.
                var simple = crv.Simplify(CurveSimplifyOptions.Merge, tol, RhinoDoc.ActiveDoc.ModelAngleToleranceDegrees);
                if (simple != null)
                {
                    crv = simple;
                    // A curve whose extrusion fails is skipped without aborting.
                    crvArray[k] = simple;
                }

                Surface transformingSurface = Surface.CreateExtrusion(crv, extVector);
                if (transformingSurface != null)
                {
                    tempBrep = transformingSurface.ToBrep();
                    if (tempBrep != null)
                        sideBreps.Add(tempBrep);
                }
            }

            Brep[] returnBreps = null;
            // Caps are built only when requested. Each planar brep from the curves is added at the
            // base and, as a duplicate moved by extVector, at the far end.
            if (capPlanar)
            {
                returnBreps = Brep.CreatePlanarBreps(crvArray);
                if (returnBreps != null && returnBreps.Length > 0)
                {
                    for (int i = 0; i < returnBreps.Length; i++)
                    {
                        tempBrep = returnBreps[i];
                        sideBreps.Add(tempBrep);
                        tempBrep = tempBrep.DuplicateBrep();
                        tempBrep.Transform(Transform.Translation(extVector));
                        sideBreps.Add(tempBrep);
                    }
                }
            }

            // Returns null if nothing joins. Each joined piece that faces inward is flipped. One
            // piece is returned directly; several are merged into one brep.
            returnBreps = Brep.JoinBreps(sideBreps, tol);
            if (returnBreps == null || returnBreps.Length < 1)
                return null;

            for (int i = 0; i < returnBreps.Length; i++)
            {
                if (returnBreps[i].SolidOrientation == BrepSolidOrientation.Inward)
                    returnBreps[i].Flip();
            }

            if (returnBreps.Length == 1)
                return returnBreps[0];

            return Brep.MergeBreps(returnBreps, tol);
        }
        // Available Geometry
        public override Brep GetBrep(bool precise)
        {
            // Cached breps are returned as duplicates, so callers cannot change the cache. precise
            // and coarse results are cached separately.
            if (precise)
            {
                if (mBrepPrecise != null)
                    return mBrepPrecise.DuplicateBrep();
            }
            else
            {
                if (mBrepCoarse != null)
                    return mBrepCoarse.DuplicateBrep();
            }


            // Both the unset-direction check and the missing-profile check return null; only the
            // second prints a message.
            Vector3d extDir = ExtrusionDirection.DirectionVector;
            if (extDir == Vector3d.Unset)
                return null;

            var profile = Profile;
            if (profile == null)
            {
                ggBasic.printMessage(ResourceStrings.LookupString(14725) + ToString());
                return null;
            }

            //Extruded Vertical Profiles != Flattened Profiles, Use faster calculations for flat types.
            if (!precise && extDir.IsParallelTo(Vector3d.ZAxis, RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) == 1)
            {
                // The coarse shortcut applies only when the direction points along +Z (not -Z). It
                // takes the profile's own extrusion in placed coordinates, without caps.
                mBrepCoarse = profile.GetExtrusion(PositionTransform, mExtDirDepth, false);
                return mBrepCoarse.DuplicateBrep();
            }
            //Prep Profile
            var profileCurves = profile.getProfileCurves(precise);
            // Other cases rebuild the solid from the profile curves, closing closable open curves
            // first.
            if (profileCurves == null || profileCurves.Count == 0)
                return null;

            for (int i = 0; i < profileCurves.Count; i++)
            {
                if (!profileCurves[i].IsClosed)
                {
                    if (profileCurves[i].IsClosable(mModel.Tolerance))
                        profileCurves[i].SetEndPoint(profileCurves[i].PointAtStart);
                }
            }

            // The extrusion vector is the direction times the signed depth, in local coordinates.
            // Caps are added only for precise requests.
            Brep innerBrep = CreateSolidBrep(profileCurves.ToArray(), mExtDirDepth * extDir, precise, mModel.Tolerance);

            if (innerBrep == null || !innerBrep.IsValid)
                return null;

            // The local brep is moved into placed coordinates before caching.
            innerBrep.Transform(PositionTransform);
            // Precise breps get their kinked faces split and are stored as they are. Coarse breps
            // are stored as a duplicate. Either way the caller gets its own copy.
            if (precise)
            {
                innerBrep.Faces.SplitKinkyFaces();
                mBrepPrecise = innerBrep;
            }
            else
            {
                mBrepCoarse = innerBrep.DuplicateBrep();
            }
            return innerBrep.DuplicateBrep();
        }
        /// <summary>
        /// Splits an arbitrary closed profile by a plane and returns the pieces as a chain of
        /// unions. Other profile types, or a failed split, give null.
        /// </summary>
        internal IfcBooleanResult SplitProfiles(Plane pl)
        {
            IfcArbitraryClosedProfileDef pj = Profile as IfcArbitraryClosedProfileDef;
            if (pj == null)
                return null;

            List<IfcProfileDef> profiles = pj.SplitIntoProfiles(pl);
            if (profiles == null)
                return null;

            // The old profile and its children are destructed, and this solid keeps the first
            // piece as its profile.
            this.Profile.Destruct(true); //Destruct the old area and make new ones.
            this.Profile = profiles[0];

            // Each further piece becomes a new extruded solid with this solid's Position and Depth
            // and a fresh index list. The unions nest to the left: three pieces give
            // UNION(UNION(this, s1), s2).
            IfcBooleanResult r = new IfcBooleanResult(IfcBooleanOperator.UNION, this, new IfcExtrudedAreaSolid(profiles[1], Position, Depth, new List<int>()));
            for (int i = 2; i < profiles.Count; i++)
                r = new IfcBooleanResult(IfcBooleanOperator.UNION, r, new IfcExtrudedAreaSolid(profiles[i], Position, Depth, new List<int>()));

            return r;
        }

        // Available Mesh
        internal override Mesh GetDefaultMesh()
        {
            // Tapered solids use the base mesher, since this one extrudes a single outline without
            // change.
            var isTapered = this as IfcExtrudedAreaSolidTapered;
            if (isTapered != null)
                return base.GetDefaultMesh();

            // An invalid direction vector gives null, and so does a missing profile or outer
            // curve.
            var extDir = ExtrusionDirection.DirectionVector;
            if (!extDir.IsValid)
                return null; //No exdir specified, corrupt.

            var profile = Profile;
            if (profile != null)
            {
                // Only the outer curve is meshed, so inner voids are not shown. Vertices are in
                // the solid's local frame; PositionTransform is not applied here.
                Curve profileOutline = profile.getOuterProfileCurve(false);
                if (profileOutline == null)
                    return null;

                if (!profileOutline.IsClosed)
                {
                    if (profileOutline.IsClosable(mModel.Tolerance))
                        profileOutline.SetEndPoint(profileOutline.PointAtStart);
                }

                // The closed outline is split into a polyline at 50 times the model tolerance; its
                // last point repeats the first.
                var chunks = CurveUtilities.CurveToPolyline(profileOutline, mModel.Tolerance * 50);

                // The top ring is a copy of the base ring moved by the signed extrusion vector.
                Polyline endPoly = new Polyline(chunks);
                endPoly.Transform(Transform.Translation(extDir * mExtDirDepth));

                Mesh meshedObject = new Mesh();

                int j;
                // i is the number of distinct ring points. Vertices 0..i-1 form the base ring and
                // i..2i-1 the top ring, so base point k sits at index k and its top copy at i+k.
                int i = chunks.Count - 1;
                //points into mesh base
                for (j = 0; j < i; j++)
                {
                    meshedObject.Vertices.Add(chunks[j]);
                }
                // The first top vertex goes in before the side loop so each quad can reference the
                // previous top vertex j-1.
                meshedObject.Vertices.Add(endPoly[0]);
                j++;

                int k;
                // Each side quad between base k-1,k and top k-1,k becomes two triangles. The two
                // faces after the loop close the seam between the last point and point 0. A square
                // outline (i=4) gives 8 vertices and 8 side triangles.
                for (k = 1; k < i; k++)
                {
                    meshedObject.Vertices.Add(endPoly[k]);
                    meshedObject.Faces.AddFace(k - 1, j - 1, k);
                    meshedObject.Faces.AddFace(k, j - 1, j);
                    j++;
                }
                meshedObject.Faces.AddFace(k - 1, j - 1, 0);
                meshedObject.Faces.AddFace(0, j - 1, k);

                // Caps are added only when the outline has more than one distinct segment.
                if (i > 1) //more than a single segment profile
                {
                    // The base cap uses triangles (k, k-2, k-1) for even k and a closing triangle
                    // (0, i-2, i-1). For a square this is (2,0,1) and (0,2,3).
                    k = 2;
                    for (; k < i; k += 2)
                    {
                        meshedObject.Faces.AddFace(k, k - 2, k - 1);
                    }
                    meshedObject.Faces.AddFace(0, i - 2, i - 1);

                    // The top cap uses the same pattern shifted by i and wound the other way. For
                    // a square this is (6,5,4) and (4,7,6).
                    k = 2;
                    for (; k < i; k += 2)
                    {
                        meshedObject.Faces.AddFace(i + k, i + k - 1, i + k - 2);
                    }
                    meshedObject.Faces.AddFace(i, j - 1, j - 2);
                }

                return meshedObject;
            }

           return null;
        }
        /// <summary>
        /// Returns the extrusion as a line from the local origin to the tip of ExtrusionVector.
        /// AddExtrusionWithVoids uses it to test voids against a host's path.
        /// </summary>
        internal Line GetExtrusionLine(Transform transform)
        {
            var origin = Point3d.Origin;

            var extVec = ExtrusionVector;
            var dest = new Point3d(extVec.X, extVec.Y, extVec.Z);

            // In this product, PositionTransform is applied first and then the caller's transform.
            var finalTransform = transform * PositionTransform;

            origin.Transform(finalTransform);
            dest.Transform(finalTransform);

            return new Line(origin, dest);
        }

        /// <summary>
        /// Builds a plane at the placed origin from three transformed points: the origin, the
        /// extrusion tip and local (0,1,0).
        /// </summary>
        internal override Plane GetOrientationPlane(Transform transform)
        {
            Point3d basePoint = Point3d.Origin;
            double px = 0;
            double py = 1;
            double pz = 0;

            var extVec = ExtrusionVector;
            double cx = extVec.X;
            double cy = extVec.Y;
            double cz = extVec.Z;

            Point3d destPoint = new Point3d(cx, cy, cz);
            Point3d profilePoint = new Point3d(px, py, pz);

            // The same transform order as GetExtrusionLine, so the plane agrees with that line.
            var finalTransform = transform * PositionTransform;

            basePoint.Transform(finalTransform);
            destPoint.Transform(finalTransform);
            profilePoint.Transform(finalTransform);

            //position transform on extrusion and orientation.
            var plane1Y = destPoint - basePoint;
            // plane1Y is the unit extrusion direction. plane1X points toward the profile's local
            // +Y and is not unitised; the Plane constructor normalises its axes.
            plane1Y.Unitize();
            var plane1X = profilePoint - basePoint;

            // The plane's X axis is plane1X × plane1Y and its Y axis is plane1X. With identity
            // transforms and ExtrusionVector (0,0,10), this gives X = (1,0,0) and Y = (0,1,0).
            var plane2Z = Vector3d.CrossProduct(plane1X, plane1Y);
            return new Plane(basePoint, plane2Z, plane1X);
        }
        /// <summary>
        /// The curve form of an extrusion is its extrusion line under the given transform.
        /// </summary>
        internal override Curve GetTransformedCurve(Transform transform)
        {
            Line curveLine = GetExtrusionLine(transform);

            return new LineCurve(curveLine.From, curveLine.To);
        }

        // Request Tree Nodes
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The node is expanded when asked, or whenever the direction index is above zero.
            base.RequestRootNode(node, expand || mExtDirIndex > 0);
        }

        // Lookups for extrusion direction.
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            // After the base nodes, the direction entity is added as a collapsed child node,
            // looked up by index with a direct cast.
            base.RequestNodes(treeView, node);
            ((IfcDirection)mModel.mInstances[mExtDirIndex]).RequestRootNode(node, false);
        }
    }
}
