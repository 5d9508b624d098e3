/*
 * Builds solid and mesh geometry for a member whose cross-section changes from a start profile to
 * an end profile. genGeomXSect shifts every end-profile curve one unit along X and lofts the outer
 * profile curves into a transfer brep. It lofts each pair of outer section curves and each pair of
 * inner section curves, caps both sets with planar faces and joins each set into one brep. It also
 * lofts the first section-curve pair on its own. Each of the four breps is meshed through
 * MeshFromBrep, and all eight results go into mGeom as a GeomXsect.
 */
using Rhino.Collections;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// Pairs a start and an end cross-section geometry; the other profile sources come from
    /// StructBaseProperties.
    /// </summary>
    public class StructNonPrismaticProperties : StructBaseProperties
    {
        internal IStructCrossSectGeom mStartProf = null;
        internal IStructCrossSectGeom mEndProf = null;

        internal StructNonPrismaticProperties(IStructCrossSectGeom startProf, IStructCrossSectGeom endProf)
        {
            mStartProf = startProf;
            mEndProf = endProf;
        }

        /// <summary>
        /// tol is used only to join and merge the lofted and capped breps.
        /// </summary>
        public override void genGeomXSect(double tol)
        {
            //move the sections so that they are 1 meteres apart
            Transform endPlane = Transform.Translation(new Vector3d(1, 0, 0));

            Curve mStartOut = mStartProf.GetOuterProfileCurve(InsertPoint.MID, false);
            Curve mEndOut = mEndProf.GetOuterProfileCurve(InsertPoint.MID, false);
            // Only end curves are moved, so the start profile stays on the X = 0 plane and the end
            // sits on X = 1.
            mEndOut.Transform(endPlane);
            List<Curve> start = mStartProf.GetSectCurves(InsertPoint.MID, true);
            List<Curve> end = mEndProf.GetSectCurves(InsertPoint.MID, true);
            List<Curve> startInner = mStartProf.GetSectCurves(InsertPoint.MID, false);
            List<Curve> endInner = mEndProf.GetSectCurves(InsertPoint.MID, false);

            List<Curve> loftCurves = new List<Curve>();
            loftCurves.Add(mStartOut);
            loftCurves.Add(mEndOut);


            // CreateFromLoft may return null or several breps; several are joined and, if still
            // more than one, merged into a single brep object.
            Brep[] temp = Brep.CreateFromLoft(loftCurves, Point3d.Unset, Point3d.Unset, LoftType.Normal, false);
            Brep union = null;
            Brep unionOut = null;
            Brep unionIn = null;
            Brep startUnion = null;
            if (temp != null)
            {
                if (temp.Length == 1)
                {
                    union = temp[0];
                }
                else
                {
                    temp = Brep.JoinBreps(temp, tol);
                    if (temp != null)
                    {
                        // Example: a loft giving 3 breps that join into 2 ends up as one merged
                        // brep holding both pieces.
                        union = (temp.Length == 1) ? temp[0] : Brep.MergeBreps(temp, tol);
                    }
                }
            }


            List<Brep> breps = new List<Brep>(start.Count);
            List<Brep> breps2 = new List<Brep>(start.Count);


            // The loop is bounded by end.Count but indexes start, startInner and endInner too, so
            // all four lists must hold at least end.Count curves, paired by index.
            for (int i = 0; i < end.Count; i++)
            {
                // The end curves are moved inside the loop, before the end caps are built below,
                // so those caps sit on the shifted plane.
                end[i].Transform(endPlane);
                endInner[i].Transform(endPlane);
                List<Curve> loftCurvesOut = new List<Curve>(2);
                loftCurvesOut.Add(start[i]);
                loftCurvesOut.Add(end[i]);

                List<Curve> loftCurvesIn = new List<Curve>(2);
                loftCurvesIn.Add(startInner[i]);
                loftCurvesIn.Add(endInner[i]);

                temp = Brep.CreateFromLoft(loftCurvesOut, Point3d.Unset, Point3d.Unset, LoftType.Normal, false);
                if (temp != null)
                {
                    breps.AddRange(temp);
                }
                temp = Brep.CreateFromLoft(loftCurvesIn, Point3d.Unset, Point3d.Unset, LoftType.Normal, false);
                if (temp != null)
                {
                    breps2.AddRange(temp);
                }
            }

            // Planar caps close the outer lofts at both ends before joining.
            temp = Brep.CreatePlanarBreps(start);
            if (temp != null)
            {
                breps.AddRange(temp);
            }
            temp = Brep.CreatePlanarBreps(end);
            if (temp != null)
            {
                breps.AddRange(temp);
            }
            // A null join leaves unionOut null, which MeshFromBrep then turns into a null mesh.
            temp = Brep.JoinBreps(breps, tol);
            if (temp != null)
            {
                unionOut = (temp.Length == 1) ? temp[0] : Brep.MergeBreps(temp, tol);
            }

            temp = Brep.CreatePlanarBreps(startInner);
            if (temp != null)
            {
                breps2.AddRange(temp);
            }
            temp = Brep.CreatePlanarBreps(endInner);
            if (temp != null)
            {
                breps2.AddRange(temp);
            }
            temp = Brep.JoinBreps(breps2, tol);
            if (temp != null)
            {
                unionIn = (temp.Length == 1) ? temp[0] : Brep.MergeBreps(temp, tol);
            }

            // Reuses loftCurves for the first section pair; this needs at least one section curve,
            // otherwise indexing throws.
            loftCurves.Clear();
            loftCurves.Add(start[0]);
            loftCurves.Add(end[0]);

            temp = Brep.CreateFromLoft(loftCurves, Point3d.Unset, Point3d.Unset, LoftType.Normal, false);
            if (temp != null)
            {
                if (temp.Length == 1)
                {
                    startUnion = temp[0];
                }
                else
                {
                    temp = Brep.JoinBreps(temp, tol);
                    if (temp != null)
                    {
                        startUnion = (temp.Length == 1) ? temp[0] : Brep.MergeBreps(temp, tol);
                    }
                }
            }

            // MeshingParameters.Minimal is the coarse RhinoCommon meshing preset.
            MeshingParameters mps = MeshingParameters.Minimal;

            // The meshes from each brep are joined into one, and a null brep gives a null mesh.
            Mesh m0 = MeshFromBrep(unionOut, mps);
            Mesh m3 = MeshFromBrep(unionIn, mps);
            Mesh mTransfer = MeshFromBrep(union, mps);
            Mesh mStart = MeshFromBrep(startUnion, mps);

            // Meshes and breps are passed in matching order: outer, first section, inner,
            // transfer.
            mGeom = new GeomXsect(mName, m0, mStart, m3, mTransfer, unionOut, startUnion, unionIn, union);
        }

        /// <summary>
        /// Append copies each part's vertices and faces into one mesh; no welding is done here.
        /// </summary>
        private static Mesh MeshFromBrep(Brep brep, MeshingParameters mps)
        {
            if (brep == null) return null;
            Mesh[] parts = Mesh.CreateFromBrep(brep, mps);
            if (parts == null || parts.Length == 0) return null;
            Mesh joined = new Mesh();
            foreach (Mesh part in parts) joined.Append(part);
            return joined;
        }
    }
}
