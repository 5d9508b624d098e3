/*
 * Stores a polyline-based section as an encoded string in mName and rebuilds solid section
 * geometry from it. The polyline constructors write the thickness and each point's Y and Z into
 * mName using resource-string tags and separators, dropping points within 0.0005 of the previous
 * one. genGeomXSect splits the name back into fields, and getSectionFromPolyline turns the tagged
 * fields into chained SectionSegment items. BuildSolid makes a rectangle of the given thickness
 * along each segment, unions the rectangles and joins their naked edges into outlines, which
 * calcXSectFromCurve turns into mGeom.
 */
using DALSALIO;
using DALSALIO.DALSALIORhino;
using DALSALIO.Structure.Props;
using Rhino;
using Rhino.Collections;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

internal class PolylineSection : StructFormProperties
{
    #region GenCrossSect
    internal PolylineSection() { }
    internal PolylineSection(PolylineSection dup) : base(dup)
    {

    }

    internal PolylineSection(string UID, double flowThick) : base(UID, flowThick) { }

    public override void genGeomXSect(double tol)
    {
        if (string.IsNullOrEmpty(mName)) return;
        // Geometry already built is kept, so mGeom must be cleared for a changed mName to take
        // effect.
        if (mGeom != null) return;
        string[] data = mName.Split(ResourceStrings.LookupString(119597).ToCharArray());
        // getSectionFromPolyline reads fields 2 and 3 directly, so a name that reaches it needs at
        // least four fields.
        if (data.Length <= 1) return;
        
        getSectionFromPolyline();
    }

    private void getSectionFromPolyline()
    {
        string[] data = mName.Split(ResourceStrings.LookupString(119597).ToCharArray());
        // Every parsed number is multiplied by this factor; e.g. a value of 0.2 with a scale of
        // 1000 becomes 200.
        double scale = ScaleFactor * GGRhino.mScaleToCAD;

        // Field 2's second item is the starting thickness and field 3's items 1 and 2 are the
        // starting point.
        string[] xy = data[2].Split(ResourceStrings.LookupString(120189).ToCharArray());
        double thickness = double.Parse(xy[1], ggBasic.niDOT) * scale;
        xy = data[3].Split(ResourceStrings.LookupString(120189).ToCharArray());
        // Points lie in the X = 0 plane with Y negated; items 1.5 and 2 give (0, -1.5*scale,
        // 2*scale).
        Point3d pt = new Point3d(0, -double.Parse(xy[1], ggBasic.niDOT) * scale, double.Parse(xy[2], ggBasic.niDOT) * scale);
        Point3d ptNext;
        List<PolylineSection.SectionSegment> profile = new List<PolylineSection.SectionSegment>();
        // Tags are compared case-insensitively: one tag moves the current point without a segment,
        // one changes the thickness for later segments, one adds a segment, and anything else is
        // skipped.
        for (int i = 4; i <= data.GetUpperBound(0); i++)
        {
            xy = data[i].Split(ResourceStrings.LookupString(120189).ToCharArray());
            if (string.Compare(xy[0], ResourceStrings.LookupString(10948), true) == 0)
            {
                pt = new Point3d(0, -(double.Parse(xy[1], ggBasic.niDOT) * scale), (double.Parse(xy[2], ggBasic.niDOT) * scale));
                continue;
            }
            else if (string.Compare(xy[0], ResourceStrings.LookupString(7546), true) == 0)
            {
                thickness = double.Parse(xy[1], ggBasic.niDOT) * scale;
                continue;
            }
            if (string.Compare(xy[0], ResourceStrings.LookupString(65207), true) != 0) continue;
            ptNext = new Point3d(0, -double.Parse(xy[1], ggBasic.niDOT) * scale, double.Parse(xy[2], ggBasic.niDOT) * scale);
            profile.Add(new PolylineSection.SectionSegment(pt, ptNext, thickness));
            // The segment end becomes the next start, so consecutive segments form a chain.
            pt = ptNext;
        }
        BuildSolid(profile);
        
    }

    internal void BuildSolid(List<PolylineSection.SectionSegment> profile)
    {
        Transform tran = new Transform();
        List<Brep> clipPlanes = new List<Brep>();

        foreach (PolylineSection.SectionSegment seg in profile)
        {
            Vector3d dirn = seg.EndPoint - seg.StartPoint;
            double l = seg.StartPoint.DistanceTo(seg.EndPoint);
            double d = seg.Height;
            // The plane's X axis follows the segment and its Y axis, dirn × world X, lies in the
            // section plane perpendicular to it.
            Plane plane = new Plane(seg.StartPoint, dirn, Vector3d.CrossProduct(dirn, Vector3d.XAxis));
            tran = Transform.ChangeBasis(plane, Plane.WorldYZ);
            
            List<Point3d> points = new List<Point3d>();
            // The rectangle is drawn in world YZ with its length along Y and its thickness centred
            // on Z. Mapped onto the plane, it runs along the segment with half the thickness on
            // each side; length 2 and thickness 0.2 give a 2 by 0.2 strip from -0.1 to 0.1.
            points.Add(new Point3d(0, 0, -d / 2));
            points.Add(new Point3d(0, 0, d / 2));
            points.Add(new Point3d(0, l, d / 2));
            points.Add(new Point3d(0, l, -d / 2));
            points.Add(new Point3d(0, 0, -d / 2));

            Curve[] curves = new Curve[] { new PolylineCurve(points) };
            
            CurveList crvList = new CurveList(curves);
            Brep[] brep = Brep.CreatePlanarBreps(crvList);
            if (brep != null)
            {
                // Only the first planar brep is kept for each segment.
                brep[0].Transform(tran);
                clipPlanes.Add(brep[0]);
            }
        }
        GeomXsect gXsect = new GeomXsect(mName);

        // The union uses the active document's tolerance, not the tol passed to genGeomXSect.
        double tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
        List<Curve> joinCurves = new List<Curve>();

        Brep[] joinBrep = Brep.CreateBooleanUnion(clipPlanes, tol);
        // A failed union returns with mGeom still null, so the next genGeomXSect call tries again.
        if (joinBrep == null) return;
        // This foreach has no braces and governs the for loop below; edges with one trim are
        // naked, so only the union's boundary is collected.
        foreach (Brep result in joinBrep)

        for (int i = 0; i < result.Edges.Count; i++)
        {
            BrepEdge edge = result.Edges[i];
            //count == 1, exposed edge if edge is to be included
            if (edge.TrimCount == 1)
            {
                Curve crv = edge.DuplicateCurve();
                joinCurves.Add(crv);
            }
        }
        // Every joined loop becomes part of the section, so a union that joins into several
        // separate outlines keeps all of them.
        Curve[] curves2 = Curve.JoinCurves(joinCurves, tol);

        mGeom = calcXSectFromCurve(new List<Curve>(curves2), null, tol);
        
    }

    internal PolylineSection(Polyline pLine, double floorThick)
    {
        // Only Y and Z are written, so each point's X is dropped.
        mName = ResourceStrings.LookupString(120161) + floorThick.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(120173) + pLine[0].Y.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(120181) + pLine[0].Z.ToString(ggBasic.NumberInfo);
        for (int i = 1; i < pLine.Count; i++)
        {
            Point3d pt = pLine[i];
            //if more than 0.5mm gap, keep point
            if (pt.DistanceTo(pLine[i - 1]) > 0.0005)
            {
                mName += ResourceStrings.LookupString(120080) + pLine[i].Y.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(120181) + pLine[i].Z.ToString(ggBasic.NumberInfo);
            }
        }
        mName += ResourceStrings.LookupString(5920);
    }

    internal PolylineSection(List<Polyline> pLines, double floorThick)
    {
        // Each polyline's first point is written with a different tag from the following points,
        // and every polyline is closed with the same end tag.
        mName = ResourceStrings.LookupString(120161) + floorThick.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(5920);
        for (int idx = 0; idx < pLines.Count; idx++)
        {
            Polyline pl = pLines[idx];
            mName += ResourceStrings.LookupString(120087) + pl[0].Y.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(120181) + pl[0].Z.ToString(ggBasic.NumberInfo);
            for (int i = 1; i < pl.Count; i++)
            {
                Point3d pt = pl[i];
                //if more than 0.5mm gap, keep point
                if (pt.DistanceTo(pl[i - 1]) > 0.0005)
                {
                    mName += ResourceStrings.LookupString(120080) + pl[i].Y.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(120181) + pl[i].Z.ToString(ggBasic.NumberInfo);
                }
            }
            mName += ResourceStrings.LookupString(5920);
        }
    }

    /// <summary>
    /// Height is the thickness used as the strip width in BuildSolid.
    /// </summary>
    internal class SectionSegment
    {
        internal Point3d StartPoint;
        internal Point3d EndPoint;
        internal double Height;

        internal SectionSegment(Point3d pt0, Point3d pt1, double thickness)
        {
            this.StartPoint = pt0;
            this.EndPoint = pt1;
            this.Height = thickness;
        }
    }
    #endregion


}
