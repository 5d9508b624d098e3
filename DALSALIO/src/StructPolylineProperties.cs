/*
 * Represents a section whose outline is a closed polyline in the YZ plane, stored mirrored across
 * the world ZX plane so Y is negated. It also encodes the vertices into mName as scaled
 * coordinates rounded to three decimals, placed between looked-up separator strings. A section
 * created from a denomination alone has no Outline, so genGeomXSect parses the points back out of
 * the name before building geometry. meshSection extrudes the stored outline and fills all four
 * mesh outputs from it.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using DALSALIO;
using DALSALIO.Structure.Props;
using DALSALIO.IFC;

internal class StructPolylineProperties : StructFormProperties
{
    #region members
    #region private
    /// <summary>
    /// Stays null until a polyline constructor or tryExtractDoubleProfile sets it; meshSection
    /// returns false while it is null.
    /// </summary>
    internal Polyline Outline = null;
    #endregion
    #endregion
    #region constructors
    internal StructPolylineProperties(StructPolylineProperties anEqA)
        : base(anEqA)
    {

        if (anEqA.Outline != null)
            Outline = new Polyline(anEqA.Outline);
    }
    internal StructPolylineProperties(Polyline plNew, double scaleFactor)
    {
        Outline = new Polyline(plNew);
        mName = ResourceStrings.LookupString(120134);
        // The name uses scaled, unmirrored input points, while Outline keeps unscaled, mirrored
        // ones. Example: a vertex (0, 2, 5) with scaleFactor 10 is written as Y 20 and Z 50 and
        // stored in Outline as (0, -2, 5).
        Point3d firstPt = scaleFactor * plNew[0];
        mName += ResourceStrings.LookupString(120176) + Math.Round(firstPt.Y, 3).ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(120181) + Math.Round(firstPt.Z, 3).ToString(ggBasic.NumberInfo)
            + ResourceStrings.LookupString(120183);
        bool closedPoyline=plNew.IsClosed;
        int countMax=plNew.Count;
        // A closed input's last vertex repeats the first, so it is left out of the name. An open
        // input is closed in Outline by appending its first point.
        if (closedPoyline)
            countMax = plNew.Count - 1;
        else
            Outline.Add(Outline[0]);
        Outline.Transform(Transform.Mirror(Plane.WorldZX));
        for (int i = 1; i < countMax; i++)
        {
            Point3d currPt = scaleFactor*plNew[i];
            mName += ResourceStrings.LookupString(120184) + Math.Round(currPt.Y, 3).ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(120181) + Math.Round(currPt.Z, 3).ToString(ggBasic.NumberInfo)
                + ResourceStrings.LookupString(120183);
        }
    }

    internal StructPolylineProperties(List<Polyline> plNewList, double tol, double scaleFactor)
    {
        // Only the first polyline becomes Outline, but every polyline is written into the name. An
        // empty list leaves Outline null and mName unset.
        if (plNewList.Count > 0)
        {
            Outline = new Polyline(plNewList[0]);
            if (!Outline.IsClosed)
                Outline.Add(Outline[0]);
            Outline.Transform(Transform.Mirror(Plane.WorldZX));
            mName = ResourceStrings.LookupString(120134);
            double maxDist = tol * scaleFactor;
            for (int i = 0; i < plNewList.Count; i++)
            {
                Polyline plNew = plNewList[i];
                Point3d prevPt = scaleFactor * plNew[0];

                mName += ResourceStrings.LookupString(120176) + Math.Round(prevPt.Y, 3).ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(120181)
                    + Math.Round(prevPt.Z, 3).ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(120183);
                int countMax = plNew.Count;
                if (plNew.IsClosed)
                    countMax = plNew.Count - 1;
                for (int j = 1; j < countMax; j++)
                {
                    Point3d currPt = scaleFactor * plNew[j];
                    // Points are compared with the last point written, not with the previous
                    // vertex. Example: tol 0.01 and scaleFactor 1000 give maxDist 10, so scaled
                    // points at 0, 4 and 12 along one line write 0 and 12 and skip 4.
                    if (currPt.DistanceTo(prevPt) > maxDist)
                    {
                        mName += ResourceStrings.LookupString(120184) + Math.Round(currPt.Y, 3).ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(120181) + Math.Round(currPt.Z, 3).ToString(ggBasic.NumberInfo)
                            + ResourceStrings.LookupString(120183);
                        prevPt = currPt;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keeps the denomination as the name; Outline stays null until genGeomXSect parses it.
    /// </summary>
    internal StructPolylineProperties(string denom, double scaleFactor)
        : base(denom, scaleFactor)
    { 
    }
    #endregion
    #region overrides
    public override void genGeomXSect(double tol)
    {
        // With an empty name or existing geometry, geometry is built from Outline only if it is
        // still missing, using the model tolerance times mScaleFromCAD. A non-empty name with no
        // geometry is parsed only when the looked-up separator splits it into more than one piece.
        if (String.IsNullOrEmpty(mName) || mGeom != null)
        {
            if (mGeom == null)
            {
                List<Curve> outRhino = new List<Curve>();
                outRhino.Add(new PolylineCurve(Outline));
                mGeom = calcXSectFromCurve(outRhino, null, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance * DALSALIO.DALSALIORhino.GGRhino.mScaleFromCAD);
            }
        }
        else if ((mName.Split(ResourceStrings.LookupString(119597).ToCharArray())).Length > 1)
            tryExtractDoubleProfile();
    }
    private void tryExtractDoubleProfile()
    {
        string[] sectNames = mName.Split(ResourceStrings.LookupString(119597).ToCharArray());

        List<Point3d> outerRhinoList = new List<Point3d>();
        double doubleTol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
        string[] wordsO;
        double extGpScale = 1.0;
        #region extracting profile points for outerRhinoList
        // Piece 2 holds the first point. Each piece splits into a leading token, Y and Z, parsed
        // in the niDOT number format. Y is negated to match the mirrored Outline.
        wordsO = sectNames[2].Split(ResourceStrings.LookupString(120189).ToCharArray());
        outerRhinoList.Add(new Point3d(0, -double.Parse(wordsO[1], ggBasic.niDOT) * extGpScale, double.Parse(wordsO[2], ggBasic.niDOT) * extGpScale));
        for (int i = 3; i <= sectNames.GetUpperBound(0); i++)
        {
            // Reading stops at an empty piece, or at one whose first character matches the
            // looked-up stop string, ignoring case.
            if (String.IsNullOrEmpty(sectNames[i]))
                break;
            wordsO = sectNames[i].Split(ResourceStrings.LookupString(120189).ToCharArray());
            if (String.Compare(wordsO[0].Substring(0, 1), ResourceStrings.LookupString(10948), true) == 0)
                break;
            outerRhinoList.Add(new Point3d(0, -double.Parse(wordsO[1], ggBasic.niDOT) * extGpScale, double.Parse(wordsO[2], ggBasic.niDOT) * extGpScale));

        }
        // The list is closed by repeating its first point only when its ends are farther apart
        // than the model tolerance, so an already closed list gains no duplicate.
        if (outerRhinoList[0].DistanceTo(outerRhinoList[outerRhinoList.Count - 1]) > doubleTol)
            outerRhinoList.Add(outerRhinoList[0]);
        #endregion
        Outline = new Polyline(outerRhinoList);
        List<Curve> outRhino = new List<Curve>();
        outRhino.Add(new PolylineCurve(Outline));
        mGeom = calcXSectFromCurve(outRhino, null, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
    }
    internal override bool meshSection(double len, ref Mesh mesh3d, ref Mesh mesh3dNoCap, ref Mesh mesh3dNoFillet, ref Mesh mesh3dNoCapNoFillet)
    {
        if (Outline == null)
            return false;
        List<int> capIndices = new List<int>();
        List<int> sideIndices = new List<int>();
        List<Point3d> plPts = new List<Point3d>();
        // Every Outline vertex, including a closing duplicate, becomes a section point. Side pairs
        // are (i, i+1) plus a last pair back to 0. For a 5-point closed square: points 0 to 4,
        // with pairs 0-1, 1-2, 2-3, 3-4 and 4-0.
        for (int i = 0; i < Outline.Count - 1; i++)
        {
            plPts.Add(Outline[i]);
            sideIndices.Add(i);
            sideIndices.Add(i + 1);
        }
        plPts.Add(Outline[Outline.Count - 1]);
        sideIndices.Add(Outline.Count - 1);
        sideIndices.Add(0);

        // Both meshes are built at length 1.0: mesh3d gets capIndices and mesh3dNoCap a fresh
        // empty list. The two no-fillet outputs are copies of these.
        mesh3d = GeomXsect.CreateMeshFromSection(new StructSectMesh(plPts, capIndices, sideIndices), 1.0);
        mesh3dNoCap = GeomXsect.CreateMeshFromSection(new StructSectMesh(plPts, new List<int>(), sideIndices), 1.0);
        mesh3dNoCapNoFillet = mesh3dNoCap.DuplicateMesh();
        mesh3dNoFillet = mesh3d.DuplicateMesh();
        return true;
    }
    #endregion
}
