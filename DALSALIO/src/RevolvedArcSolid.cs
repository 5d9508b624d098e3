/*
 * Models a solid made by revolving a profile about an axis through SweepAngle, with STEP-style
 * reading and writing and conversion to arcs, meshes and Breps. The constructors that take Rhino
 * geometry create the profile, an IfcAxis1Placement and the position in the model through the
 * given parse list; Parse and ReadFields fill the same fields from text instead. ProfileIndex
 * points into the shared ModelContext.BaseDefs table, and GetBaseArc turns that axis and the angle
 * into the arc traced by the local origin. The arc, the quick bounding box, the mesh and the
 * fallback Brep are all built from that arc. Geometry is built in the local frame and then moved
 * by PositionTransform.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.Forms;

using DALSALIO;

internal class IfcRevolvedAreaSolid : IfcSweptAreaSolid
{
    /// <summary>
    /// Index into ModelContext.BaseDefs of the axis placement; the tree-view methods treat 0 as no
    /// axis.
    /// </summary>
    internal int ProfileIndex;

    /// <summary>
    /// Held in the model's angle unit and multiplied by ModelContext.DegreeToRadian wherever
    /// geometry is built.
    /// </summary>
    internal double SweepAngle = 0;

    public override string KeyWord
    {
        get
        {
            return IfcRevolvedAreaSolid.ArcSolidKeyword;
        }
    }

    /// <summary>
    /// Yields null when the index does not refer to an IfcAxis1Placement, because of the "as" cast.
    /// </summary>
    internal IfcAxis1Placement ResolvedProfile
    {
        get
        {
            return ModelContext.BaseDefs[this.ProfileIndex] as IfcAxis1Placement;
        }
    }

    internal IfcRevolvedAreaSolid() : base() { }

    /// <summary>
    /// Copies only the axis index, so the copy and the source share the same IfcAxis1Placement in
    /// BaseDefs.
    /// </summary>
    internal IfcRevolvedAreaSolid(IfcRevolvedAreaSolid _IfcExtrudedAreaSolid) : base(_IfcExtrudedAreaSolid)
    {
        this.ProfileIndex = _IfcExtrudedAreaSolid.ProfileIndex;
        this.SweepAngle = _IfcExtrudedAreaSolid.SweepAngle;
    }

    public IfcRevolvedAreaSolid(IfcProfileDef _SweptArea, IfcAxis2Placement3D _Position, IfcAxis1Placement _SweptArea_ref, double angle)
        : base(_SweptArea, _Position, new List<int>())
    {
    }
    internal IfcRevolvedAreaSolid(STPModelData model, Curve sweepProfile, Line centralLine, double angle, List<int> parseList)
        : base(model, parseList)
    {
        Plane plane = new Plane();

        double tolerance = ModelContext.Tolerance;

        // The profile must be planar, otherwise construction stops with an exception.
        if (!sweepProfile.TryGetPlane(out plane, tolerance))
            throw new Exception(ResourceStrings.LookupString(15469));

        Point3d p3d = plane.ClosestPoint(centralLine.From);
        // Both ends of the axis line must lie in the profile's plane within tolerance, otherwise
        // an exception is thrown.
        if (p3d.DistanceTo(centralLine.From) > tolerance || plane.ClosestPoint(centralLine.To).DistanceTo(centralLine.To) > tolerance)
            throw new Exception(ResourceStrings.LookupString(15366));

        Vector3d xp = centralLine.To - centralLine.From;
        xp.Unitize();

        // Because the axis lies in the profile plane, crossing it with the plane normal gives an
        // in-plane direction perpendicular to the axis.
        Vector3d yp = Vector3d.CrossProduct(xp, plane.ZAxis);

        // The new frame starts at the axis start, with that perpendicular as X and the axis as Y,
        // so the revolve axis becomes the local Y axis through the origin, matching the placement
        // created below.
        plane = new Plane(centralLine.From, yp, xp);
        // Re-expresses the profile in that frame's coordinates; Position, built from the same
        // plane, carries the finished solid back.
        sweepProfile.Transform(Transform.ChangeBasis(Plane.WorldXY, plane));

        Profile = IfcProfileDef.FromCurve(model, ResourceStrings.LookupString(15568), sweepProfile, ModelContext.Tolerance, parseList);

        ProfileIndex = new IfcAxis1Placement(model, Point3d.Origin, Vector3d.YAxis, parseList).index;
        this.SweepAngle = angle;

        // Passed into super class IfcSweptAreaSolid
        this.Position = new IfcAxis2Placement3D(model, plane, parseList);
    }
    /// <summary>
    /// Keeps only the X and Y of the axis end points, so the stored axis lies in the z = 0 plane;
    /// for example, a line from (2,0,5) to (2,3,5) gives an axis through (2,0,0) along (0,3,0).
    /// </summary>
    internal IfcRevolvedAreaSolid(IfcProfileDef profile, Plane sweepCoordinateSystem, Line centralLine, double angle, List<int> parseList)
        : base(profile, sweepCoordinateSystem, parseList)
    {
        Line vLine = new Line(centralLine.From, centralLine.To);
        Point3d l1p1, l1p0;

        {
            Point3d centr1P = vLine.From;
            l1p0 = new Point3d(centr1P.X, vLine.From.Y, 0);
            l1p1 = new Point3d(vLine.To.X, vLine.To.Y, 0);
            ProfileIndex = new IfcAxis1Placement(profile.Model, l1p0, l1p1 - l1p0, parseList).index;
            SweepAngle = angle;
        }
    }

    internal override string STPData()
    {
        // Writes the axis handle and the angle after the base fields, in the order ReadFields
        // reads them back.
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatHandle(ProfileIndex) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(SweepAngle);
    }

    static internal void ReadFields(IfcRevolvedAreaSolid _IfcExtrudedAreaSolid, List<string> paramList, ref int index)
    {
        IfcSweptAreaSolid.parseFields(_IfcExtrudedAreaSolid, paramList, ref index);
        _IfcExtrudedAreaSolid.ProfileIndex = UtilityIFC.Options.IndexOfHandle(paramList[index++]);

        string paramstr = paramList[index];

        // The keyword check ignores case; without the keyword, the field is parsed as a bare
        // number, and both branches use ggBasic.NumberInfo for the number format.
        if (paramstr.StartsWith(ResourceStrings.LookupString(15553), true, System.Globalization.CultureInfo.CurrentCulture))
        {
            // Remove the keyword and the brackets so that only the number remains.
            _IfcExtrudedAreaSolid.SweepAngle = Double.Parse(paramstr.Substring(21, paramstr.Length-22), ggBasic.NumberInfo);
        }
        else
            _IfcExtrudedAreaSolid.SweepAngle = Double.Parse(paramstr, ggBasic.NumberInfo);

    }

    static internal IfcRevolvedAreaSolid Parse(string strDef)
    {
        IfcRevolvedAreaSolid retDef = new IfcRevolvedAreaSolid();
        int index = 0;
        IfcRevolvedAreaSolid.ReadFields(retDef, UtilityIFC.Options.ParseFieldsInDef(strDef), ref index);

        return retDef;
    }

    internal override Plane GetGlobalCoordinateSystem(Transform xform)
    {
        // Position is applied first and xform after it, the same order GetArc uses.
        Transform toGlobal = xform * this.PositionTransform;

        Point3d vCenter1 = Point3d.Origin;
        Point3d vDiry = new Point3d(0, 1, 0);
        Point3d vDirx = new Point3d(1, 0, 0);

        vCenter1.Transform(toGlobal);
        vDirx.Transform(toGlobal);
        vDiry.Transform(toGlobal);

        // Plane through the moved origin, X point and Y point, so the local X and Y axes follow
        // the combined transform.
        return new Plane(vCenter1, vDirx, vDiry);
    }

    internal override Curve GetTransformedCurve(Transform xform)
    {
        return new ArcCurve(GetArc(xform));
    }

    internal Arc GetArc(Transform xform)
    {
        Arc rArc = GetBaseArc();
        rArc.Transform(this.PositionTransform);
        rArc.Transform(xform);
        return rArc;
    }
    /// <summary>
    /// Arc centred on the foot of the perpendicular from the origin to the axis, running through
    /// the origin. Its radius is the perpendicular distance from the origin to the axis.
    /// </summary>
    private Arc GetBaseArc()
    {
        IfcAxis1Placement axis = ModelContext.BaseDefs[this.ProfileIndex] as IfcAxis1Placement;
        Line axisLine = axis.AxisLine();
        // Passing false lets the foot fall outside the axis segment, on the infinite line.
        Point3d center = axisLine.ClosestPoint(Point3d.Origin, false);

        Vector3d axisDir = axisLine.To - axisLine.From;
        Vector3d radialDir = Point3d.Origin - center;
        radialDir.Unitize();
        axisDir.Unitize();

        Vector3d yDir = Vector3d.CrossProduct(axisDir, radialDir);
        // For an axis through (5,0,0) along Y, the centre is (5,0,0), the radial direction is
        // (-1,0,0) and yDir is (0,0,1), which gives a radius-5 arc that starts at the origin and
        // turns about Y; if the origin lies on the axis, the radius is zero.
        Plane arcPlane = new Plane(center, radialDir, yDir);
        return new Arc(arcPlane,
            center.DistanceTo(Point3d.Origin),
            SweepAngle * ModelContext.DegreeToRadian);

    }

    public override BoundingBox GetBoundingBox(bool accurate)
    {
        // The quick box covers only the arc traced by the local origin, not the swept profile; the
        // accurate box is left to the base class.
        if (!accurate) return GetArc(Transform.Identity).BoundingBox();

        return base.GetBoundingBox(true);
    }

    /// <summary>
    /// Compares the angle, held in the model's angle unit, against a full turn of 2π radians.
    /// </summary>
    internal bool IsFullCircle()
    {
        // ModelContext.Tolerance serves here as an angle tolerance in radians; with a factor of
        // π/180, a value of 360 gives 2π and a difference of zero.
        return (Math.Abs(this.SweepAngle * ModelContext.DegreeToRadian - 2.0 * Math.PI) < ModelContext.Tolerance);
    }

    internal override Mesh GetDefaultMesh()
    {
        IfcProfileDef oneProfile = Profile;
        // Returns null when there is no profile or no polyline can be made from it.
        if (oneProfile != null)
        {
            Polyline profilePly = oneProfile.getPolyline(false);
            if (profilePly != null)
            {
                Arc centrevLine = this.GetBaseArc();
                Polyline circlePly = CurveUtilities.ArcToPolyline(centrevLine, 0.005);

                Mesh mesh = new Mesh();
                // The last polyline point is skipped, which drops the repeated end point of a
                // closed profile, so each ring holds Count - 1 vertices; the first ring is the
                // profile unchanged at the arc start.
                for (int i = 0; i < profilePly.Count - 1; i++)
                {
                    mesh.Vertices.Add(profilePly[i]);
                }
                // First we add the first circle as i=0
                int downInd = 0;
                // downInd is the first vertex of the previous ring and upInd the first vertex of
                // the ring being added.
                int upInd = profilePly.Count - 1;

                // The plane through the start point of the arc serves as the reference plane of the profile.
                Vector3d normPStart = centrevLine.Center - centrevLine.StartPoint;
                Vector3d xParTemp = centrevLine.TangentAt(centrevLine.StartAngle);
                Vector3d zPartTemp = Vector3d.CrossProduct(xParTemp, normPStart);
                Plane startPointPlane = new Plane(centrevLine.StartPoint, normPStart, zPartTemp);

                // Each later arc point gets a frame built like the start frame, with X toward the
                // arc centre and Y along the arc's normal, so it lies in the plane through the
                // axis.
                for (int k = 1; k < circlePly.Count; k++)
                {
                    Point3d pt = circlePly[k];
                    normPStart = centrevLine.Center - pt;
                    xParTemp = centrevLine.TangentAt(centrevLine.ClosestParameter(pt));
                    zPartTemp = Vector3d.CrossProduct(xParTemp, normPStart);
                    Plane prePlane = new Plane(pt, normPStart, zPartTemp);
                    // The combined transform carries the start frame onto the frame at pt, so
                    // every profile point turns with the arc.
                    Transform xform = Transform.ChangeBasis(prePlane, Plane.WorldXY) * Transform.ChangeBasis(Plane.WorldXY, startPointPlane);
                    for (int j = 0; j < profilePly.Count - 1; j++)
                    {
                        Point3d pointTemp = profilePly[j];
                        pointTemp.Transform(xform);
                        mesh.Vertices.Add(pointTemp);
                        // Each quad joins points j-1 and j of the previous ring to j and j-1 of
                        // the new ring, and j = 0 wraps to the last vertex of each ring; with four
                        // vertices per ring, the first step adds (3,0,4,7), (0,1,5,4), (1,2,6,5)
                        // and (2,3,7,6).
                        mesh.Faces.AddFace(j == 0 ? upInd - 1 : downInd + j - 1, downInd + j, upInd + j, j == 0 ? upInd + profilePly.Count - 2 : upInd + j - 1);
                    }
                    downInd = upInd;
                    upInd = upInd + profilePly.Count - 1;
                }

                mesh.Transform(this.PositionTransform);
                return mesh;
            }
        }
        return null;
    }

    public override Brep GetBrep(bool precise)
    {
        IfcAxis1Placement axis = this.ResolvedProfile;
        Point3d axisOrigin = axis.Origin;
        Vector3d axisDirection = axis.Direction;

        IfcProfileDef profile = Profile;
        if (profile == null)
            return null;

        // The precise path revolves the profile curves; any case it cannot close into one solid
        // drops through to the polyline sweep at the end.
        if (precise)
        {
            List<Curve> profileCurves = profile.getProfileCurves(precise);
            if (profileCurves == null || profileCurves.Count == 0)
                return null;

            Line revolveAxis = new Line(axisOrigin, axisOrigin + axisDirection);
            // A single curve is revolved, split at kinks and capped; if capping fails, the open
            // surface is still returned.
            if (profileCurves.Count == 1)
            {
                RevSurface revSurface = RevSurface.Create(profileCurves[0], revolveAxis, 0, SweepAngle * ModelContext.DegreeToRadian);
                Brep brep = revSurface.ToBrep();
                brep.Faces.SplitKinkyFaces();
                Brep capped = brep.CapPlanarHoles(ModelContext.Tolerance);
                if (capped != null)
                {
                    if (capped.SolidOrientation == BrepSolidOrientation.Inward)
                        capped.Flip();
                    brep = capped;
                }
                brep.Transform(this.PositionTransform);
                return brep;
            }

            List<Brep> parts = new List<Brep>();
            foreach (Curve profileCurve in profileCurves)
            {
                RevSurface partSurface = RevSurface.Create(profileCurve, revolveAxis, 0, SweepAngle * ModelContext.DegreeToRadian);
                Brep part = partSurface.ToBrep();
                part.Faces.SplitKinkyFaces();
                parts.Add(part);
            }

            Brep[] caps = Brep.CreatePlanarBreps(profileCurves);
            // Only a single planar face is used: it becomes the start cap, and a copy rotated by
            // the sweep angle about the axis becomes the end cap.
            if (caps != null && caps.Length == 1)
            {
                parts.Add(caps[0]);
                Brep endCap = caps[0].DuplicateBrep();
                endCap.Rotate(SweepAngle * ModelContext.DegreeToRadian, revolveAxis.To - revolveAxis.From, revolveAxis.From);
                parts.Add(endCap);

                caps = Brep.JoinBreps(parts, ModelContext.Tolerance);
                // Only a join into exactly one brep is accepted as the solid.
                if (caps.Length == 1)
                {
                    Brep solid = caps[0];
                    if (solid != null)
                    {
                        if (solid.SolidOrientation == BrepSolidOrientation.Inward)
                            solid.Flip();
                        solid.Transform(this.PositionTransform);
                        return solid;
                    }
                }
            }
        }

        // The fallback takes only the outer curve, so inner loops are left out, and sweeps its
        // polyline along the polyline of the base arc.
        Curve outerCurve = profile.getOuterProfileCurve(false);
        Polyline outerPly = CurveUtilities.CurveToPolyline(outerCurve, 10.0 * ModelContext.Tolerance);
        Arc sweepArc = GetBaseArc();
        Polyline railPly = CurveUtilities.ArcToPolyline(sweepArc, 0.005);

        Brep sweep = DALSALIO.DALSALIORhino.GGRhino.mySweep1(new PolylineCurve(railPly), new PolylineCurve(outerPly), false, Vector3d.Unset, ModelContext.Tolerance);
        sweep.Transform(this.PositionTransform);
        return sweep;
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        // The node is also expanded whenever an axis is referenced, that is when ProfileIndex is
        // above zero.
        base.RequestRootNode(node, expand || ProfileIndex > 0);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);

        // Adds the referenced axis definition as a child of this node.
        if (ProfileIndex > 0)
            ModelContext.BaseDefs[ProfileIndex].RequestRootNode(node, false);
    }

    internal static string ArcSolidKeyword = ResourceStrings.LookupString(15607);
}
