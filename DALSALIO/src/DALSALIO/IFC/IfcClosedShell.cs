/*
 * Represents a closed IFC face set and turns it into Rhino geometry, preferring a compact
 * Extrusion over a Brep. AddRhino calls BuildExtrusion, which tries several recognizers in turn: a
 * cylinder (two many-point caps around a common axis), a right prism (two parallel caps joined by
 * five-point side faces), a six-face box, and finally a general brep-to-extrusion conversion for
 * smaller shells. When no extrusion results, AddRhino adds the brep that BuildExtrusion may have
 * left in its ref parameter, and otherwise falls back to the face-set behavior of the base class.
 * FromBrep builds a shell only from solid breps, and Parse fills an empty shell from a STEP
 * definition string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DALSALIO;
using DALSALIO.Geometry;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using Rhino.Collections;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    /// <summary>
    /// An IFC CLOSED SHELL is an <see cref="IfcConnectedFaceSet"/> whose faces completely enclose a solid.
    /// </summary>
    public class IfcClosedShell : IfcConnectedFaceSet, IfcShell, IfcInterface
    {
        /// <summary>
        /// Inherited from <see cref="IfcConnectedFaceSet"/>.
        /// </summary>
        public override string KeyWord
        { get { return EntityKeyWord; } }

        /// <summary>
        /// Value returned by KeyWord for every instance of this class.
        /// </summary>
        internal static string EntityKeyWord = "IFCCLOSEDSHELL";

        /// <summary>
        /// Empty instance that Parse fills in place.
        /// </summary>
        internal IfcClosedShell() { }
        internal IfcClosedShell(IfcClosedShell a) : base(a) { }
        /// <summary>
        /// Create a new IFC CLOSED SHELL from a list of IFC faces.
        /// </summary>
        public IfcClosedShell(List<IfcFace> faces) : base(faces, new List<int>()) { }

        internal IfcClosedShell(List<IfcFace> a, List<int> b) : base(a, b) { }
        internal IfcClosedShell(STPModelData m, Mesh msh, List<int> cp) : base(m, msh, cp) { }
        internal IfcClosedShell(STPModelData m, Brep brep, List<int> cp) : base(m, brep, cp) { }

        /// <summary>
        /// Parsing starts at index 0 of strDef, and parseCFS writes the face-set fields straight
        /// into the new shell.
        /// </summary>
        internal static IfcClosedShell Parse(string strDef)
        {
            IfcClosedShell ret = new IfcClosedShell();
            int currIdx = 0;
            parseCFS(ret, strDef, ref currIdx);
            return ret;
        }
        /// <summary>
        /// Convert to a Rhino Brep.
        /// </summary>
        /// <returns>A Rhino Brep</returns>
        public Brep getBrep(int maxFaces)
        {
            return getBrep(maxFaces, false);
        }
        /// <summary>
        /// <inheritdoc/> 
        /// </summary>
        /// <param name="precise"><inheritdoc/> </param>
        /// <returns><inheritdoc/> </returns>
        public override Brep GetBrep(bool precise)
        {
            return getBrep(0, false);
        }

        /// <summary>
        /// Returns null when the brep is not a closed solid or when conversion yields no faces;
        /// genData is passed both to the face conversion and to the new shell.
        /// </summary>
        internal static IfcClosedShell FromBrep(STPModelData modelData, Brep brep,
                              double tol, List<int> genData)
        {
            if (!brep.IsSolid)
            {
                return null;
            }
            List<IfcFace> faces = convertBrep(modelData, brep, tol, genData);
            if (faces == null || faces.Count <= 0) { return null; }

            return new IfcClosedShell(faces, genData);
        }
        /// <summary>
        /// Adds to the active Rhino document in order of preference: the extrusion, then the brep
        /// built during recognition, then the base behavior. An add that returns Guid.Empty falls
        /// through to the next option, and each of the first two paths returns a single id.
        /// </summary>
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, Rhino.DocObjects.ObjectAttributes atts, 
            bool forcedLayer, ref int errorCount)
        {
            Brep brep = null;
            // brep is passed by reference so a brep built while trying extrusions can be added
            // below without being rebuilt.
            Extrusion ext = BuildExtrusion(scale, tr, ref brep);
            List<Guid> ret = new List<Guid>();
            if (ext != null)
            {
                Guid g = RhinoDoc.ActiveDoc.Objects.AddExtrusion(ext, atts);
                if (g != Guid.Empty)
                {
                    ret.Add(g);
                    return ret;
                }
            }
            if (brep != null)
            {
                Guid g = RhinoDoc.ActiveDoc.Objects.AddBrep(brep, atts);
                if (g != Guid.Empty)
                {
                    ret.Add(g);
                    return ret;
                }
            }
            return base.AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);
        }

        /// <summary>
        /// Recognizes a cylinder approximated by polylines and returns it as a scaled, transformed
        /// circular Extrusion; returns null when the faces do not fit.
        /// </summary>
        internal Extrusion BuildCylinderExtrusion(double scale, Transform transform)
        {
            List<IfcFace> faces = CfsFaces;
            List<Polyline> plyCircles = new List<Polyline>();
            List<Polyline> plyPolylines = new List<Polyline>();
            bool ret = true;
            for (int i = 0; i < faces.Count; i++)
            {
                // Each face must have exactly one bound that yields a polyline; any other face
                // ends cylinder recognition.
                List<IfcFaceBound> faceBounds = faces[i].Bounds;
                if (faceBounds.Count != 1)
                {
                    ret = false;
                    break;
                }
                IfcLoop loop = faceBounds[0].Bound;
                Polyline ply = loop.GetPolyline();
                if (ply == null)
                {
                    ret = false;
                    break;
                }
                // Polylines with more than six points count as circular caps and the rest as side
                // faces; a cylinder needs exactly two caps.
                if (ply.Count > 6)
                {
                    plyCircles.Add(ply);
                }
                else
                {
                    plyPolylines.Add(ply);
                }
            }
            double ARCTOL = ModelData.Tolerance;
            if (ret && plyCircles.Count == 2)
            {
                Polyline p1 = plyCircles[0];
                // The arc through the first three points of the first cap gives the center, radius
                // and plane; every later point except the last must lie within the model tolerance
                // of that radius.
                Arc a1 = new Arc(p1[0], p1[1], p1[2]);
                for (int i = 3; i < p1.Count - 1; i++)
                {
                    if(Math.Abs(p1[i].DistanceTo(a1.Center) - a1.Radius) > ARCTOL)
                    {
                        ret = false;
                        break;
                    }
                }
                if (!ret) { return null; }
                // Axis of unit length along the first cap's normal, so the line-plane parameter
                // found below equals the distance along the axis.
                Line center = new Line(a1.Center, a1.Plane.Normal);

                p1 = plyCircles[1];
                Plane pf = new Plane(p1[0], p1[1], p1[2]);
                Vector3d v = pf.ZAxis;
                // The angle tolerance is 0.1 degree in radians; IsParallelTo returns 0 when the
                // second cap is neither parallel nor antiparallel to the first.
                if (v.IsParallelTo(a1.Plane.ZAxis, 0.0017453292519943296) == 0)
                {
                    return null;
                }
                double t = 0.0;
                // Example: for caps of radius 2 at z=0 and z=5, t is 5, and the axis becomes the
                // segment from (0,0,0) to (0,0,5), which sets the extrusion height.
                Intersection.LinePlane(center, pf, out t);
                center = new Line(a1.Center, center.PointAt(t));

                for (int i = 0; i < p1.Count; i++)
                {
                    // Distances are measured to the unbounded axis line, so every point of the
                    // second cap and of each side polyline must lie one radius from the axis,
                    // within tolerance.
                    if(Math.Abs(p1[i].DistanceTo(center.ClosestPoint(p1[i], false)) - a1.Radius) > ARCTOL)
                    {
                        ret = false;
                        break;
                    }
                }
                if (ret)
                {
                    for (int i = 0; i < plyPolylines.Count; i++)
                    {
                        p1 = plyPolylines[i];
                        for (int j = 0; j < p1.Count; j++)
                        {
                            if (Math.Abs(p1[j].DistanceTo(center.ClosestPoint(p1[j], false)) - a1.Radius) > ARCTOL)
                            {
                                ret = false;
                                break;
                            }
                        }
                        if (!ret) { break; }
                    }
                }
                if (!ret)
                {
                    return null;
                }
                Extrusion e = new Extrusion();
                // The profile is a circle in world XY with the radius already scaled; the path set
                // below places and orients it.
                e.SetOuterProfile(new ArcCurve(new Circle(Plane.WorldXY, a1.Radius * scale)), true);
                Point3d p0 = a1.Center;
                Point3d p1d = center.To;
                Point3d p2 = a1.Center + a1.Plane.YAxis;
                // Path points are transformed first and then multiplied by scale, while the up
                // vector comes from transformed but unscaled points.
                p0.Transform(transform);
                p1d.Transform(transform);
                p2.Transform(transform);
                e.SetPathAndUp(p0 * scale, p1d * scale, p2 - p0);
                return e;
            }

            return null;
        }

        /// <summary>
        /// Returns the first extrusion any recognizer produces, or null. Any exception is caught
        /// and also gives null, and brep may already hold a value for the caller to use.
        /// </summary>
        internal Extrusion BuildExtrusion(double scale, Transform transform, ref Brep brep)
        {
            try
            {
                Extrusion ret = BuildCylinderExtrusion(scale, transform);
                if (ret != null)
                {
                    return ret;
                }
                List<IfcFace> faces = CfsFaces;
                List<Polyline> plyAll = new List<Polyline>();
                List<Polyline> plyUni = new List<Polyline>();
                List<Plane> plnUni = new List<Plane>();
                bool ret1 = true;
                double angTol = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
                double tol = ModelData.Tolerance;
                double absTol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
                foreach(IfcFace face in faces)
                {
                    // Each face needs a single planar bound. Five-point polylines are collected as
                    // side or box faces, longer ones as caps (at most two), and shorter ones stop
                    // both the prism and box tests.
                    List<IfcFaceBound> faceBounds = face.GetBounds();
                    if (faceBounds.Count != 1)
                    {
                        ret1 = false;
                        break;
                    }
                    Polyline ply = faceBounds[0].GetPolyline();
                    if (ply == null)
                    {
                        ret1 = false;
                        break;
                    }
                    Plane pln = Plane.Unset;
                    if(!(new PolylineCurve(ply)).TryGetPlane(out pln, tol))
                    {
                        ret1 = false;
                        break;
                    }
                    if (ply.Count == 5)
                    {
                        plyAll.Add(ply);
                    }
                    else if(ply.Count > 5)
                    {
                        if(plyUni.Count == 2)
                        {
                            ret1 = false;
                            break;
                        }
                        plnUni.Add(pln);
                        plyUni.Add(ply);
                    }
                    else
                    {
                        ret1 = false;
                        break;
                    }
                }
                if(ret1)
                {
                    if(plyUni.Count == 2)
                    {
                        Polyline ply0 = plyUni[0];
                        Polyline ply1 = plyUni[1];
                        // A prism needs caps with equal segment counts and one five-point face per
                        // cap segment; a hexagonal prism, for example, has two six-segment caps
                        // and six side faces.
                        if(ply0.SegmentCount == ply1.SegmentCount &&
                           plyAll.Count == plyUni[0].SegmentCount)
                        {
                            Plane plane = plnUni[0];
                            Vector3d zAx = plane.ZAxis;
                            if(zAx.IsParallelTo(plnUni[1].ZAxis, 0.0017453292519943296) != 0)
                            {
                                // The segment from the first cap vertex to the nearest point of
                                // the other cap must run along the cap normal, so only right
                                // prisms pass. Every other vertex must be the same distance from
                                // the second cap, within tolerance.
                                Line lineConnect = new Line(ply0[0], ply1.ClosestPoint(ply0[0]));
                                if (plnUni[0].ZAxis.IsParallelTo(lineConnect.From - lineConnect.To, 0.0017453292519943296) != 0)
                                {
                                    for (int i = 1; i < ply0.Count; i++)
                                    {
                                        if(Math.Abs(ply0[i].DistanceTo(ply1.ClosestPoint(ply0[i])) - lineConnect.Length) > tol)
                                        {
                                            ret1 = false;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    ret1 = false;
                                }
                                if(ret1)
                                {
                                    // Local frame at the first vertex: X runs along the first edge
                                    // and Y is perpendicular to that edge and to the extrusion
                                    // direction, so the normal follows the extrusion. The cap is
                                    // remapped into this frame and flattened to an XY profile.
                                    Plane pl = new Plane(ply0[0], ply0[1] - ply0[0],
                                        Vector3d.CrossProduct(lineConnect.To - lineConnect.From, ply0[1] - ply0[0]));
                                    ply0.Transform(Transform.ChangeBasis(Plane.WorldXY, pl));
                                    Extrusion extr = new Extrusion();
                                    extr.SetOuterProfile(CurveUtilities.FlattenCurveToXY(new PolylineCurve(ply0), tol), true);
                                    extr.SetPathAndUp(pl.Origin, pl.Origin + (lineConnect.To - lineConnect.From), pl.YAxis);
                                    // Transform and scale are applied to the finished extrusion as
                                    // a whole.
                                    extr.Transform(transform);
                                    extr.Scale(scale);
                                    return extr;
                                }
                            }
                        }
                    }
                    else if(plyAll.Count == 6)
                    {
                        // Box test: this branch runs only when there is no pair of caps and there
                        // are exactly six five-point faces; each face gets a fitted plane.
                        List<Plane> pln = new List<Plane>(6);
                        for(int planeNum = 0; planeNum < 6; planeNum++)
                        {
                            pln.Add(CurveUtilities.FitPlaneToPolyline(plyAll[planeNum], tol));
                        }
                        brep = GetBrep(true);
                        brep.Transform(transform);
                        // Each face pair whose normals are parallel within the document angle
                        // tolerance is tested. The first pair that passes supplies the profile
                        // (face i) and the extrusion vector dispV, and a failing pair ends the j
                        // scan for that i.
                        for (int i = 0; i < 5; i++)
                        {
                            Plane p0 = pln[i];
                            Polyline ply0 = plyAll[i];
                            for (int j = i + 1; j < 6; j++)
                            {
                                Plane p1 = pln[j];
                                if(p0.ZAxis.IsParallelTo(p1.ZAxis, angTol) != 0)
                                {
                                    Polyline ply1 = plyAll[j];
                                    Point3d pMatch = ply1.ClosestPoint(ply0[0]);
                                    Vector3d dispV = pMatch - ply0[0];
                                    ret1 = true;
                                    for(int k = 1; k < 4;k++)
                                    {
                                        // Vertices 1 to 3 of face i must be as far from face j as
                                        // vertex 0 is, so face j is a translate of face i along
                                        // dispV.
                                        if(Math.Abs(ply1.ClosestPoint(ply0[k]).DistanceTo(ply0[k]) - dispV.Length) > tol)
                                        {
                                            ret1 = false;
                                            break;
                                        }
                                    }
                                    if(!ret1) { break; }
                                    ply0.Transform(transform);
                                    PolylineCurve crv = new PolylineCurve(ply0);

                                    // The profile is transformed and then scaled, and the plane
                                    // pCO, at the scaled origin with its normal toward the scaled
                                    // end point, is the frame it is remapped into.
                                    crv.Scale(scale);
                                    Point3d pOrigin = p0.Origin;
                                    Point3d pEnd = pOrigin + dispV;
                                    pOrigin.Transform(transform);
                                    pEnd.Transform(transform);
                                    pEnd *= scale;
                                    Plane pCO = new Plane(pOrigin * scale, pEnd - (pOrigin * scale));
                                    crv.Transform(Transform.ChangeBasis(Plane.WorldXY, pCO));
                                    Extrusion e = new Extrusion();
                                    // Flattening here uses the document absolute tolerance, not
                                    // the model tolerance used in the other branches.
                                    e.SetOuterProfile(CurveUtilities.FlattenCurveToXY(crv, absTol), true);
                                    e.SetPathAndUp(pCO.Origin, pEnd, pCO.YAxis);
                                    return e;
                                }
                            }
                        }
                    }
                }
                // Fallback for shells with fewer than 150 faces. The brep built here stays in the
                // ref parameter even when CreateExtrusion returns null, so AddRhino can add it
                // instead.
                if (faces.Count < 150 && 
                    (brep = getBrep(0)) != null)
                {
                    brep.MergeCoplanarFaces(tol);
                    brep.Transform(transform);
                    brep.Scale(scale);
                    ret = SurfaceIntersectionCommands.CreateExtrusion(brep, tol, true);
                    if(ret != null)
                    {
                        return ret;
                    }
                }
            }
            catch(Exception)
            {
                // Any failure during recognition is ignored and reported as null.
                ;
            }
            return null;
        }
    }
}
