/*
 * Holds a section profile given directly as user curves and turns it into a mesh, cross-section
 * geometry and an IFC profile. The constructors deep-copy the supplied curves. meshSection
 * extrudes a polyline approximation of the first curve, and genGeomXSect passes every curve to
 * calcXSectFromCurve. getIFC treats the first curve as the outer boundary and any further curves
 * as inner loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.Structure.Props
{
    public class StructUserCurveProperties : StructBaseProperties
    {
        #region members
        #region inputs
        internal List<Curve> UserCurves = new List<Curve>();
        #endregion
        #endregion
        #region constructors
        internal StructUserCurveProperties(StructUserCurveProperties a)
            : base(a)
        {
            // Each curve is duplicated, so later edits to the source section's curves do not reach
            // this copy.
            UserCurves = new List<Curve>(a.UserCurves.Count);
            for (int i = 0; i < a.UserCurves.Count; i++)
                UserCurves.Add(a.UserCurves[i].DuplicateCurve());
        }

        internal StructUserCurveProperties(String name, List<Curve> curvesList)
        {
            mName = name;
            int maxI = curvesList.Count;
            for (int i = 0; i < maxI; i++)
                UserCurves.Add(curvesList[i].DuplicateCurve());
        }
        #endregion
        #region virtuals
        internal override bool meshSection(double len, ref Mesh mesh3d, ref Mesh mesh3dNoCap, ref Mesh mesh3dNoFillet, ref Mesh mesh3dNoCapNoFillet)
        {
            // Needs at least one curve. Only the first is meshed, approximated as a polyline
            // within 0.001.
            Polyline plCurve = CurveUtilities.CurveToPolyline(UserCurves[0], 0.001);

            List<int> capIndices = new List<int>();
            List<int> sideIndices = new List<int>();
            List<Point3d> plPts = new List<Point3d>();
            // The loop stops before the last vertex, which for a closed polyline repeats the
            // first. Example: a closed square of 5 vertices gives 4 points and side pairs 0-1,
            // 1-2, 2-3, then 3-0 from the lines after the loop.
            for (int i = 0; i < plCurve.Count - 2; i++)
            {
                plPts.Add(plCurve[i]);
                sideIndices.Add(i);
                sideIndices.Add(i + 1);
            }
            plPts.Add(plCurve[plCurve.Count - 2]);
            sideIndices.Add(plCurve.Count - 2);
            sideIndices.Add(0);
            StructBaseProperties.StructSectMesh geom = new StructSectMesh(plPts, capIndices, sideIndices);
            mesh3d = GeomXsect.CreateMeshFromSection(geom, len);
            // Cap indices stay empty, and all four outputs are copies of one mesh extruded by len.
            mesh3dNoCap = mesh3d.DuplicateMesh();
            mesh3dNoCapNoFillet = mesh3d.DuplicateMesh();
            mesh3dNoFillet = mesh3d.DuplicateMesh();
            return true;
        }

        public override void genGeomXSect(double tol)
        {
             mGeom = calcXSectFromCurve(UserCurves, null, tol);
        }

        internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData)
        {
            int curvesCount = UserCurves.Count;
            if (curvesCount == 0)
                return null;
            Curve outCurve = UserCurves[0].DuplicateCurve();
            Plane pln = Plane.Unset;
            Plane rhinoPlane = pln;
            Transform xform = Transform.Scale(Point3d.Origin, 1);
            // The model tolerance is multiplied by mScaleFromCAD, while the angle tolerance is
            // used unscaled.
            double tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance * DALSALIO.DALSALIORhino.GGRhino.mScaleFromCAD;
            double angleTol = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
            // xform becomes a change of basis between WorldXY and WorldYZ under two conditions:
            // the first curve is planar, and its normal is neither parallel nor antiparallel to
            // world Z (IsParallelTo returns 0). Otherwise xform stays a scale of 1, which is the
            // identity.
            if (outCurve.TryGetPlane(out rhinoPlane, tol))
            {
                if (rhinoPlane.ZAxis.IsParallelTo(Vector3d.ZAxis, angleTol) == 0)
                    xform = Transform.ChangeBasis(Plane.WorldXY, Plane.WorldYZ);
            }
            outCurve.Transform(xform);
            IfcBoundedCurve outerCurve = IfcBoundedCurve.CreateWithTolerance(md, outCurve, tol, genData);
            // A single curve becomes a closed or an open profile, depending on whether it is
            // closed.
            if (UserCurves.Count == 1)
                if (outCurve.IsClosed)
                    return new IfcArbitraryClosedProfileDef(name, outerCurve, genData);
                else
                    return new CurveProfileDef(name, outerCurve, genData);

            // Inner curves get the same xform as the outer one, so all loops share one frame.
            List<IfcCurve> inCurves = new List<IfcCurve>(UserCurves.Count - 1);
            for (int i = 1; i < UserCurves.Count; i++)
            {
                outCurve = UserCurves[i].DuplicateCurve();
                outCurve.Transform(xform);
                inCurves.Add(IfcBoundedCurve.CreateWithTolerance(md, outCurve, tol, genData));
            }
            return new CompositeClosedProfileDef(name, outerCurve, inCurves, genData);
        }
        #endregion
    }
}
