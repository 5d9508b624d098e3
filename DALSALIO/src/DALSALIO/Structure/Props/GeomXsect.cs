/*
 * Keeps a structural cross-section as profile curves flattened onto the world YZ plane, together
 * with planar section Breps, extrusions along the unit X vector and meshes, each held in an outer
 * and an inner variant. BuildGeometry projects the input curves, extrudes them, builds the
 * sections and capped solids, and then calls ComputeProperties, which derives the centroid and
 * nine bounding-box offsets from the outer section. The getters pick a variant from their cap and
 * fillets flags and return duplicates translated by GetInsertTransform, which turns the chosen
 * insert point into one of those offsets. The meshes are set only by the constructors, while the
 * static CreateMeshFromSection builds a prism mesh without storing it. Rotate and ApplyTransform
 * change the stored geometry afterwards, Rotate through transformed copies and ApplyTransform in
 * place.
 */
using System;
using Rhino;
using Rhino.Geometry;
using System.Collections.Generic;

using rh = Rhino.Geometry;

using System.Linq;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// Outer and inner fields form parallel pairs of curves, sections, extrusions and meshes; in
    /// the curve, section and Brep getters a true fillets flag selects the outer member of a pair
    /// and false selects the inner one, with some getters falling through to another field when the
    /// chosen one is null.
    /// </summary>
    public class GeomXsect : IStructCrossSectGeom
    {
        #region fields
        /// <summary>
        /// planar section Brep from the outer profile curves
        /// </summary>
        private rh.Brep outerSection = null;
        /// <summary>
        /// planar section Brep from the inner profile curves
        /// </summary>
        private rh.Brep innerSection = null;
        /// <summary>
        /// capped extrusion of the outer section
        /// </summary>
        private rh.Brep outerExtrusionCapped = null;
        /// <summary>
        /// open extrusion of the outer profile curves
        /// </summary>
        private rh.Brep outerExtrusion = null;
        /// <summary>
        /// capped extrusion of the inner section
        /// </summary>
        private rh.Brep innerExtrusionCapped = null;
        /// <summary>
        /// open extrusion of the inner profile curves
        /// </summary>
        private rh.Brep innerExtrusion = null;
        /// <summary>
        /// outer profile Mesh
        /// </summary>
        private rh.Mesh outerMesh = null;
        /// <summary>
        /// inner profile Mesh
        /// </summary>
        private rh.Mesh innerMesh = null;
        /// <summary>
        /// outer profile caped Mesh
        /// </summary>
        private rh.Mesh outerMeshCapped = null;
        /// <summary>
        /// inner profile caped Mesh
        /// </summary>
        private rh.Mesh innerMeshCapped = null;
        internal string SectionName = null;
        /// <summary>
        /// The nine offsets and Centroid are translation vectors, not positions: ComputeProperties
        /// stores each as the negated coordinates of a reference point, so translating by it moves
        /// that point to the origin. They stay zero unless copied, or set by BuildGeometry or by
        /// Rotate with mass set.
        /// </summary>
        internal rh.Vector3d TopLeftOffset = new rh.Vector3d(0, 0, 0);
        internal rh.Vector3d TopMidOffset = new rh.Vector3d(0, 0, 0);
        internal rh.Vector3d TopRightOffset = new rh.Vector3d(0, 0, 0);
        internal rh.Vector3d MidLeftOffset = new rh.Vector3d(0, 0, 0);
        internal rh.Vector3d MidOffset = new rh.Vector3d(0, 0, 0);
        internal rh.Vector3d MidRightOffset = new rh.Vector3d(0, 0, 0);
        internal rh.Vector3d BotLeftOffset = new rh.Vector3d(0, 0, 0);
        internal rh.Vector3d BotMidOffset = new rh.Vector3d(0, 0, 0);
        internal rh.Vector3d BotRightOffset = new rh.Vector3d(0, 0, 0);
        /// <summary>
        /// Holds the negated area centroid, e.g. a centroid at (0, 10, 40) is stored as (0, -10,
        /// -40).
        /// </summary>
        internal rh.Vector3d Centroid = new rh.Vector3d(0, 0, 0);
        /// <summary>
        /// BuildGeometry appends to these lists without clearing them, so calling it twice on one
        /// instance keeps the curves from both calls.
        /// </summary>
        internal List<rh.Curve> OuterCurves = new List<rh.Curve>();
        internal List<rh.Curve> InnerCurves = new List<rh.Curve>();
        #endregion fields

        #region constructors
        /// <summary>
        /// Breps and meshes are duplicated, while the offsets are Vector3d values and so
        /// are copied. The curve lists are assigned by reference, so this copy and its source share
        /// the same OuterCurves and InnerCurves lists.
        /// </summary>
        internal GeomXsect(GeomXsect gxsect)
        {
            BotLeftOffset = gxsect.BotLeftOffset;
            BotMidOffset = gxsect.BotMidOffset;
            BotRightOffset = gxsect.BotRightOffset;
            MidOffset = gxsect.MidOffset;
            MidLeftOffset = gxsect.MidLeftOffset;
            MidRightOffset = gxsect.MidRightOffset;
            TopLeftOffset = gxsect.TopLeftOffset;
            TopMidOffset = gxsect.TopMidOffset;
            TopRightOffset = gxsect.TopRightOffset;
            Centroid = gxsect.Centroid;
            if (gxsect.outerSection != null)
            {
                outerSection = gxsect.outerSection.DuplicateBrep();
            }
            if (gxsect.innerSection != null)
            {
                innerSection = gxsect.innerSection.DuplicateBrep();
            }
            if (gxsect.outerExtrusionCapped != null)
            {
                outerExtrusionCapped = gxsect.outerExtrusionCapped.DuplicateBrep();
            }
            if (gxsect.outerExtrusion != null)
            {
                outerExtrusion = gxsect.outerExtrusion.DuplicateBrep();
            }
            if (gxsect.innerExtrusionCapped != null)
            {
                innerExtrusionCapped = gxsect.innerExtrusionCapped.DuplicateBrep();
            }
            if (gxsect.innerExtrusion != null)
            {
                innerExtrusion = gxsect.innerExtrusion.DuplicateBrep();
            }
            if (gxsect.outerMesh != null)
            {
                outerMesh = gxsect.outerMesh.DuplicateMesh();
            }
            if (gxsect.innerMesh != null)
            {
                innerMesh = gxsect.innerMesh.DuplicateMesh();
            }
            if (gxsect.outerMeshCapped != null)
            {
                outerMeshCapped = gxsect.outerMeshCapped.DuplicateMesh();
            }
            if (gxsect.innerMeshCapped != null)
            {
                innerMeshCapped = gxsect.innerMeshCapped.DuplicateMesh();
            }
            // Because the lists are shared, ApplyTransform on either instance moves curve objects
            // that both see, and Rotate on either replaces entries in the list that both read.
            OuterCurves = gxsect.OuterCurves;
            InnerCurves = gxsect.InnerCurves;
            SectionName = gxsect.SectionName;
        }
        internal GeomXsect() { }
        internal GeomXsect(string ktttip)
        {
            SectionName = ktttip;
        }
        internal GeomXsect(string ktttip,
            rh.Mesh meshOuter, rh.Mesh meshInner,
            rh.Mesh meshOuterCaped, rh.Mesh meshInnerCaped)
        {
            SectionName = ktttip;
            // These meshes are stored by reference, not duplicated, so in-place changes made by
            // ApplyTransform also reach the mesh objects the caller passed in.
            outerMesh = meshOuter;
            innerMesh = meshInner;
            outerMeshCapped = meshOuterCaped;
            innerMeshCapped = meshInnerCaped;
        }
        internal GeomXsect(
            string ktttip, 
            rh.Mesh meshOuter, rh.Mesh meshInner, 
            rh.Mesh meshOuterCaped, rh.Mesh meshInnerCaped,
            rh.Brep outerBrep, rh.Brep innerBrep,
            rh.Brep outerBrepCaped, rh.Brep innerBrepCaped)
            : this(ktttip, meshOuter, meshInner, meshOuterCaped, meshInnerCaped)
        {
            // The four Breps are stored in parameter order into outerExtrusionCapped,
            // outerExtrusion, innerExtrusionCapped and innerExtrusion. No section Breps or curves
            // are set here, so GetBrepSect returns null for an instance built this way.
            outerExtrusionCapped = outerBrep;
            outerExtrusion = innerBrep;
            innerExtrusionCapped = outerBrepCaped;
            innerExtrusion = innerBrepCaped;
        }
        #endregion constructors

        #region private methods
        /// <summary>
        /// Has an empty body; calling it changes no state.
        /// </summary>
        internal void Initialize()
        {
        }
        /// <summary>
        /// Create Breps from profile curves
        /// </summary>
        /// <param name="outer"></param>
        /// <param name="inner"></param>
        /// <param name="tol"></param>
        internal void BuildGeometry(List<rh.Curve> outer, List<rh.Curve> inner, double tol)
        {

            // Nothing is built when outer is empty; every step below, including ComputeProperties,
            // runs only with at least one outer curve.
            int n;
            if ((n = outer.Count) >= 1)
            {
                // vout holds the YZ-plane versions of the outer curves used for extrusion and
                // section building. vin stays null when no inner curves are given, which later
                // makes the inner Breps copies of the outer ones.
                List<rh.Curve> vout = new List<rh.Curve>(n);
                List<rh.Curve> vin = null;
                for (int i = 0; i < n; i++)
                {
                    rh.Curve crv = outer[i];
                    // A curve is kept as it is only when it is planar within tol and both its
                    // start point and its domain midpoint lie within tol of X = 0; only these two
                    // points are sampled.
                    if (crv.IsPlanar(tol) &&
                        (Math.Abs(crv.PointAtStart.X) < tol) &&
                        (Math.Abs(crv.PointAt(crv.Domain.Mid).X) < tol))
                    {
                        vout.Add(crv);
                        OuterCurves.Add(crv);
                    }
                    else
                    {
                        rh.Polyline pl = new rh.Polyline();
                        // Polyline-like curves are flattened vertex by vertex: each vertex is
                        // replaced by its closest point on the world YZ plane, which sets X to 0
                        // and keeps Y and Z, e.g. (3, 10, 20) becomes (0, 10, 20).
                        if (crv.TryGetPolyline(out pl))
                        {
                            rh.Polyline pl1 = new rh.Polyline(pl.Count);
                            for (int k = 0; k < pl.Count; k++)
                            {
                                pl1.Add(rh.Plane.WorldYZ.ClosestPoint(pl[k]));
                            }
                            rh.PolylineCurve crv1 = new rh.PolylineCurve(pl1);
                            vout.Add(crv1);
                            OuterCurves.Add(crv1);
                        }
                        else
                        {
                            // Other curves are converted to NURBS and projected onto the YZ plane
                            // by a planar projection transform, which likewise drops the X
                            // component.
                            rh.NurbsCurve crv1 = crv.ToNurbsCurve();
                            rh.Transform t = rh.Transform.PlanarProjection(rh.Plane.WorldYZ);
                            crv1.Transform(t);
                            vout.Add(crv1);
                            OuterCurves.Add(crv1);
                        }
                    }
                }
                if (inner != null && inner.Count > 0)
                {
                    vin = new List<rh.Curve>(inner.Count);
                    for (int i = 0; i < inner.Count; i++)
                    {
                        rh.Curve crv = inner[i];
                        // The inner test differs from the outer one: planarity uses IsPlanar's
                        // default tolerance instead of tol, and there is no polyline path, so any
                        // inner curve that fails either test is projected as a NURBS curve.
                        if (!crv.IsPlanar())
                        {
                            rh.NurbsCurve crv1 = crv.ToNurbsCurve();
                            rh.Transform t = rh.Transform.PlanarProjection(rh.Plane.WorldYZ);
                            crv1.Transform(t);
                            vin.Add(crv1);
                            InnerCurves.Add(crv1);
                        }
                        else
                        {
                            if ((Math.Abs(crv.PointAtStart.X) >= tol) ||
                            (Math.Abs(crv.PointAt(crv.Domain.Mid).X) >= tol))
                            {
                                rh.NurbsCurve crv1 = crv.ToNurbsCurve();
                                rh.Transform t = rh.Transform.PlanarProjection(rh.Plane.WorldYZ);
                                crv1.Transform(t);
                                vin.Add(crv1);
                                InnerCurves.Add(crv1);
                            }
                            else
                            {
                                vin.Add(crv);
                                InnerCurves.Add(crv);
                            }
                        }
                    }
                }
                else
                {
                    // With no inner curves, InnerCurves receives duplicates of every entry of
                    // OuterCurves, including curves left from earlier calls, while vin stays null.
                    for (int i = 0; i < OuterCurves.Count; i++)
                    {
                        InnerCurves.Add(OuterCurves[i].DuplicateCurve());
                    }
                }
                int m = vout.Count;

                // Extrusions run along the unit X vector, so each open extrusion spans one unit in
                // X from the profile plane. One curve becomes a one-face Brep; with several curves
                // the first extrusion starts the Brep and each further one is added with
                // AddSurface as a separate face.
                if (m == 1)
                {
                    outerExtrusion = rh.Surface.CreateExtrusion(vout[0], rh.Vector3d.XAxis).ToBrep();
                }
                else
                {
                    outerExtrusion = rh.Brep.CreateFromSurface(rh.Surface.CreateExtrusion(vout[0], rh.Vector3d.XAxis));
                    for (int i = 1; i < m; i++)
                    {
                        rh.Surface s = rh.Surface.CreateExtrusion(vout[i], rh.Vector3d.XAxis);
                        outerExtrusion.AddSurface(s);
                    }
                }

                if (vin != null)
                {
                    if (vin.Count == 1)
                    {
                        innerExtrusion = rh.Surface.CreateExtrusion(vin[0], rh.Vector3d.XAxis).ToBrep();
                    }
                    else
                    {
                        innerExtrusion = rh.Brep.CreateFromSurface(rh.Surface.CreateExtrusion(vin[0], rh.Vector3d.XAxis));
                        for (int i = 1; i < vin.Count; i++)
                        {
                            rh.Surface s = rh.Surface.CreateExtrusion(vin[i], rh.Vector3d.XAxis);
                            innerExtrusion.AddSurface(s);
                        }
                    }
                }
                else
                {
                    // With no inner curves the inner open extrusion is an independent copy of the
                    // outer one, so the inner and outer getters return the same shape.
                    innerExtrusion = outerExtrusion.DuplicateBrep();
                }

                // The section Brep is built from duplicates rather than from the curve objects
                // held in vout and OuterCurves.
                Curve[] curves = new Curve[vout.Count];
                for (int i = 0; i < vout.Count; i++)
                {
                    curves[i] = vout[i].DuplicateCurve();
                }
                outerSection = CreateSectionBrep(curves);
                if (outerSection != null)
                {
                    // When a planar section exists, the capped solid comes from passing its faces,
                    // the unit X vector, true and tol to SurfaceIntersectionCommands.ExtrudeFaces.
                    // Otherwise only the first outer curve is extruded and its planar ends capped,
                    // so further curves such as holes do not take part in the capped solid.
                    outerExtrusionCapped = SurfaceIntersectionCommands.ExtrudeFaces(outerSection, rh.Vector3d.XAxis, true, tol);
                }
                else
                {
                    Surface s = Surface.CreateExtrusion(vout[0], rh.Vector3d.XAxis);
                    outerExtrusionCapped = s.ToBrep();
                    outerExtrusionCapped = outerExtrusionCapped.CapPlanarHoles(tol);
                }
                // An inward-oriented solid is flipped so its normals point outward; a result that
                // is not a closed solid keeps its orientation.
                if ((outerExtrusionCapped != null) && (outerExtrusionCapped.SolidOrientation == BrepSolidOrientation.Inward))
                {
                    outerExtrusionCapped.Flip();
                }
                if (vin != null)
                {
                    curves = new Curve[vin.Count];
                    for (int i = 0; i < vin.Count; i++)
                    {
                        curves[i] = vin[i].DuplicateCurve();
                    }
                    innerSection = CreateSectionBrep(curves);
                    if (innerSection != null)
                    {
                        innerExtrusionCapped = SurfaceIntersectionCommands.ExtrudeFaces(innerSection, rh.Vector3d.XAxis, true, tol);
                    }
                    else
                    {
                        Surface s = Surface.CreateExtrusion(vin[0], rh.Vector3d.XAxis);
                        innerExtrusionCapped = s.ToBrep();
                        if (innerExtrusionCapped != null)
                        {
                            innerExtrusionCapped = innerExtrusionCapped.CapPlanarHoles(tol);
                        }
                    }
                    if ((innerExtrusionCapped != null) && (innerExtrusionCapped.SolidOrientation == BrepSolidOrientation.Inward))
                    {
                        innerExtrusionCapped.Flip();
                    }
                }
                else
                {
                    // With no inner curves, the inner section and capped extrusion become copies
                    // of the outer ones where those exist; otherwise they keep their earlier
                    // values.
                    if (outerSection != null)
                    {
                        innerSection = outerSection.DuplicateBrep();
                    }
                    if (outerExtrusionCapped != null)
                    {
                        innerExtrusionCapped = outerExtrusionCapped.DuplicateBrep();
                    }
                }
                // Runs last because ComputeProperties reads outerSection first and only falls back
                // to OuterCurves[0] when it is null.
                ComputeProperties();
            }
        }
        /// <summary>
        /// Joins all curves into one planar Brep. CreatePlanarBreps can yield several Breps, for
        /// instance for separate loops, and those are merged with the active document's absolute
        /// tolerance, so this path needs an open Rhino document. A null result means no planar
        /// region could be made, and the caller then falls back to capping an extrusion.
        /// </summary>
        private Brep CreateSectionBrep(Curve[] curves)
        {
            var breps = Brep.CreatePlanarBreps(curves);
            if (breps == null)
            {
                return null;
            }
            if (breps.Length == 1)
            {
                return breps[0];
            }
            else
            {
                return Brep.MergeBreps(breps, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
            }
        }
        #endregion private methods

        #region IStructCrossSectionProp

        /// <summary>
        /// Rotates all stored geometry by rotx radians about the world X axis through the origin.
        /// Each Brep, mesh and curve is duplicated, transformed and put back into its field or list
        /// slot, so the previously stored objects themselves are left untouched. With mass set,
        /// ComputeProperties recomputes the centroid and offsets from the rotated geometry; without
        /// it they still describe the unrotated bounding box. Always returns true.
        /// </summary>
        internal bool Rotate(double rotx, bool mass)
        {
            rh.Transform t = rh.Transform.Rotation(rotx, new rh.Vector3d(1, 0, 0), new rh.Point3d(0, 0, 0));
            if (outerSection != null)
            {
                rh.Brep b = outerSection.DuplicateBrep();
                b.Transform(t);
                outerSection = b;
            }
            if (innerSection != null)
            {
                rh.Brep b = innerSection.DuplicateBrep();
                b.Transform(t);
                innerSection = b;
            }
            if (outerExtrusionCapped != null)
            {
                rh.Brep b = outerExtrusionCapped.DuplicateBrep();
                b.Transform(t);
                outerExtrusionCapped = b;
            }
            if (outerExtrusion != null)
            {
                rh.Brep b = outerExtrusion.DuplicateBrep();
                b.Transform(t);
                outerExtrusion = b;
            }
            if (innerExtrusionCapped != null)
            {
                rh.Brep b = innerExtrusionCapped.DuplicateBrep();
                b.Transform(t);
                innerExtrusionCapped = b;
            }
            if (innerExtrusion != null)
            {
                rh.Brep b = innerExtrusion.DuplicateBrep();
                b.Transform(t);
                innerExtrusion = b;
            }
            if (outerMesh != null)
            {
                rh.Mesh m = outerMesh.DuplicateMesh();
                m.Transform(t);
                outerMesh = m;
            }
            if (outerMeshCapped != null)
            {
                rh.Mesh m = outerMeshCapped.DuplicateMesh();
                m.Transform(t);
                outerMeshCapped = m;
            }
            if (innerMesh != null)
            {
                rh.Mesh m = innerMesh.DuplicateMesh();
                m.Transform(t);
                innerMesh = m;
            }
            if (innerMeshCapped != null)
            {
                rh.Mesh m = innerMeshCapped.DuplicateMesh();
                m.Transform(t);
                innerMeshCapped = m;
            }
            if (OuterCurves != null)
            {
                for (int i = 0; i < OuterCurves.Count; i++)
                {
                    rh.Curve c = OuterCurves[i].DuplicateCurve();
                    c.Transform(t);
                    OuterCurves[i] = c;
                }
            }
            if (InnerCurves != null)
            {
                for (int i = 0; i < InnerCurves.Count; i++)
                {
                    rh.Curve c = InnerCurves[i].DuplicateCurve();
                    c.Transform(t);
                    InnerCurves[i] = c;
                }
            }
            if (mass)
            {
                ComputeProperties();
            }
            return true;
        }
        
        /// <summary>
        /// Returns transformed copies of the profile curves: fillets selects OuterCurves, otherwise
        /// InnerCurves unless that list is null. The insert transform is applied even for DEFAULT,
        /// where it is the identity.
        /// </summary>
        public List<rh.Curve> GetSectCurves(InsertPoint ip, bool fillets)
        {
            rh.Transform t = GetInsertTransform(ip);
            var crvs = OuterCurves;
            if (!fillets)
            {
                if (InnerCurves!= null)
                {
                    crvs = InnerCurves;
                }
            }
            if (crvs != null)
            {
                rh.Curve crv;
                List<rh.Curve> a = new List<rh.Curve>(crvs.Count);
                for (int i = 0; i < crvs.Count; i++)
                {
                    crv = crvs[i].DuplicateCurve();
                    crv.Transform(t);
                    a.Add(crv);
                }
                return a;
            }
            return null;
        }
        /// <summary>
        /// Without fillets the inner section is preferred and the outer section is the fallback;
        /// with fillets only the outer section is used, so a null outerSection gives null even when
        /// innerSection exists. The copy is translated to the insert point.
        /// </summary>
        public Brep GetBrepSect(InsertPoint ip, bool fillets)
        {
            rh.Brep b = null;
            if (fillets == false)
            {
                if (innerSection != null)
                {
                    b = innerSection.DuplicateBrep();
                }
                else if (outerSection != null)
                {
                    b = outerSection.DuplicateBrep();
                }
            }
            else
            {
                if (outerSection != null)
                {
                    b = outerSection.DuplicateBrep();
                }
            }
            if (b != null)
            {
                b.Transform(GetInsertTransform(ip));
                return b;
            }
            return null;
        }
        /// <summary>
        /// Picks one extrusion through a priority chain: cap and fillets take outerExtrusionCapped,
        /// cap alone takes innerExtrusionCapped, fillets alone takes outerExtrusion, and anything
        /// else takes innerExtrusion. A null field falls through to the next branch, e.g. cap =
        /// true and fillets = false with innerExtrusionCapped null skips the fillets branch and
        /// returns innerExtrusion. Returns a translated copy, or null when no reachable field is
        /// set.
        /// </summary>
        public rh.Brep GetBrep(InsertPoint ip, bool cap, bool fillets)
        {
            var t = GetInsertTransform(ip);
            rh.Brep b = null;
            if (cap && fillets && outerExtrusionCapped != null)
            {
                b = outerExtrusionCapped.DuplicateBrep();
            }
            else if (cap && innerExtrusionCapped != null)
            {
                b = innerExtrusionCapped.DuplicateBrep();
            }
            else if (fillets && outerExtrusion != null)
            {
                b = outerExtrusion.DuplicateBrep();
            }
            else if (innerExtrusion != null)
            {
                b = innerExtrusion.DuplicateBrep();
            }
            if (b != null)
            {
                b.Transform(t);
                return b;
            }
            return null;
        }
        /// <summary>
        /// Uses a different mapping from GetBrep: cap with fillets takes outerMesh, cap alone
        /// outerMeshCapped, fillets alone innerMesh and anything else innerMeshCapped, each falling
        /// through to the next branch when null. The copy is translated only for insert points
        /// other than DEFAULT.
        /// </summary>
        public rh.Mesh GetMesh(InsertPoint ip, bool cap, bool fillets)
        {
            rh.Mesh m = null;
            if (cap && fillets && outerMesh != null)
            {
                m = outerMesh.DuplicateMesh();
            }
            else if (cap && outerMeshCapped != null)
            {
                m = outerMeshCapped.DuplicateMesh();
            }
            else if (fillets && innerMesh != null)
            {
                m = innerMesh.DuplicateMesh();
            }
            else if (innerMeshCapped != null)
            {
                m = innerMeshCapped.DuplicateMesh();
            }
            if (m == null)
            {
                return null;
            }
            if (ip != InsertPoint.DEFAULT)
            {
                m.Transform(GetInsertTransform(ip));
            }
            return m;
        }
        /// <summary>
        /// Returns a copy of the first profile curve, from OuterCurves with fillets and from
        /// InnerCurves without. The emptiness check covers OuterCurves only, so the inner branch
        /// relies on InnerCurves holding a curve whenever OuterCurves does, as BuildGeometry
        /// arranges. The copy is translated for insert points other than DEFAULT.
        /// </summary>
        public Curve GetOuterProfileCurve(InsertPoint ip, bool fillets)
        {
            rh.Curve c = null;
            rh.Transform t = GetInsertTransform(ip);
            if (OuterCurves != null)
            {
                if (OuterCurves.Count != 0)
                {
                    if (fillets)
                    {
                        c = OuterCurves[0].DuplicateCurve();
                    }
                    else
                    {
                        c = InnerCurves[0].DuplicateCurve();
                    }
                } 
            }
            if (c != null)
            {
                if (ip != InsertPoint.DEFAULT)
                {
                    c.Transform(t);
                }
                return c;
            }
            else
            {
                return null;
            }
        }
        #endregion IStructCrossSectionProp
        /// <summary>
        /// Works like GetSectCurves but with no null handling: both lists must be non-null, and
        /// fillets picks OuterCurves or InnerCurves with no fallback. DEFAULT returns plain
        /// duplicates; other insert points get the insert translation.
        /// </summary>
        public List<Curve> getProfileCurves(InsertPoint ip, bool fillets)
        {
            List<Curve> l = new List<Curve>(OuterCurves.Count);
            Curve c;
            if (ip == InsertPoint.DEFAULT)
            {
                var x = fillets ? OuterCurves : InnerCurves;
                for (int i = 0; i < x.Count; i++)
                {
                    l.Add(x[i].DuplicateCurve());
                }
            }
            else
            {
                var x = fillets ? OuterCurves : InnerCurves;
                Transform t = GetInsertTransform(ip);
                for (int i = 0; i < x.Count; i++)
                {
                    c = x[i].DuplicateCurve();
                    c.Transform(t);
                    l.Add(c);
                }
            }
            return l;
        }
        /// <summary>
        /// Compute & store Geometry properties based on profile Brep
        /// </summary>
        private void ComputeProperties()
        {
            // Because scale is fixed at 1, every offset equals the negated box or centroid
            // coordinate unchanged.
            double scale = 1.0;
            rh.BoundingBox box = rh.BoundingBox.Empty;
            // The section Brep is preferred. Without it the area properties come from
            // OuterCurves[0] alone, which must exist, and then holes or further outer curves do
            // not affect the centroid or the box.
            if (outerSection != null)
            {
                rh.AreaMassProperties m = rh.AreaMassProperties.Compute(outerSection);
                if (m != null)
                {
                    rh.Vector3d v = new rh.Vector3d(m.Centroid);
                    v.Reverse();
                    Centroid = v * scale;
                }
                else
                {
                    // When area properties fail for the section Brep, a message is printed and
                    // Centroid keeps its earlier value, while the curve path below resets it to
                    // zero.
                    ggBasic.printMessage(ResourceStrings.LookupString(119557));
                }
                // The box is computed with accurate set to true, giving tight limits instead of a
                // fast estimate.
                box = outerSection.GetBoundingBox(true);
            }
            else
            {
                rh.AreaMassProperties m;
                m = rh.AreaMassProperties.Compute(OuterCurves[0]);
                if (m != null)
                {
                    rh.Vector3d v = new rh.Vector3d(m.Centroid);
                    v.Reverse();
                    Centroid = v * scale;
                }
                else
                {
                    Centroid = new rh.Vector3d();
                }
                box = OuterCurves[0].GetBoundingBox(true);
            }
            rh.Point3d c = box.Center;
            // MidOffset negates the full box center, X included, while the other eight offsets set
            // X to 0 and negate only Y and Z.
            MidOffset = new rh.Vector3d(box.Center);
            MidOffset.Reverse();
            rh.Point3d p0 = box.Min;
            rh.Point3d p1 = box.Max;
            // Minimum Y is taken as left, maximum Y as right, maximum Z as top and minimum Z as
            // bottom. For a box with Y from -50 to 50 and Z from 0 to 200, TopLeftOffset is (0,
            // 50, -200), which moves the corner at y -50, z 200 to the origin, and BotMidOffset is
            // (0, 0, 0).
            TopLeftOffset = new rh.Vector3d(0, -p0.Y, -p1.Z) * scale;
            TopMidOffset = new rh.Vector3d(0, -c.Y, -p1.Z) * scale;
            TopRightOffset = new rh.Vector3d(0, -p1.Y, -p1.Z) * scale;
            MidLeftOffset = new rh.Vector3d(0, -p0.Y, -c.Z) * scale;
            MidRightOffset = new rh.Vector3d(0, -p1.Y, -c.Z) * scale;
            BotLeftOffset = new rh.Vector3d(0, -p0.Y, -p0.Z) * scale;
            BotMidOffset = new rh.Vector3d(0, -c.Y, -p0.Z) * scale;
            BotRightOffset = new rh.Vector3d(0, -p1.Y, -p0.Z) * scale;
        }

        /// <summary>
        /// Returns the extent of the outer section along Y, e.g. 100 for Y from -50 to 50. It reads
        /// outerSection directly, which must be set, with no fallback to the curves.
        /// </summary>
        internal double GetHeightY()
        {
            rh.BoundingBox box = outerSection.GetBoundingBox(true);
            rh.Point3d pmax = box.Max;
            return pmax.Y - box.Min.Y;
        }
        /// <summary>
        /// Returns the extent of the outer section along Z in the same way, so it also needs
        /// outerSection to be set.
        /// </summary>
        internal double GetHeightZ()
        {
            rh.BoundingBox box = outerSection.GetBoundingBox(true);
            rh.Point3d pmax = box.Max;
            return pmax.Z - box.Min.Z;
        }

        /// <summary>
        /// Maps an insert point to a translation by its stored offset. DEFAULT and any unlisted
        /// value fall to a uniform scale of 1 about the world XY plane, which leaves geometry
        /// unchanged.
        /// </summary>
        private Transform GetInsertTransform(InsertPoint ip)
        {
            switch (ip)
            {
                case InsertPoint.BOTLEFT:
                    return rh.Transform.Translation(BotLeftOffset);
                case InsertPoint.BOTMID:
                    return rh.Transform.Translation(BotMidOffset);
                case InsertPoint.BOTRIGHT:
                    return rh.Transform.Translation(BotRightOffset);
                case InsertPoint.MIDLEFT:
                    return rh.Transform.Translation(MidLeftOffset);
                case InsertPoint.MIDRIGHT:
                    return rh.Transform.Translation(MidRightOffset);
                case InsertPoint.TOPLEFT:
                    return rh.Transform.Translation(TopLeftOffset);
                case InsertPoint.TOPMID:
                    return rh.Transform.Translation(TopMidOffset);
                case InsertPoint.TOPRIGHT:
                    return rh.Transform.Translation(TopRightOffset);
                case InsertPoint.CENTROID:
                    return rh.Transform.Translation(Centroid);
                case InsertPoint.MID:
                    return rh.Transform.Translation(MidOffset);
                default:
                    return rh.Transform.Scale(rh.Plane.WorldXY, 1, 1, 1);
            }
        }

        /// <summary>
        /// Builds a prism mesh from a section description: vertices 0 to n-1 are the face points
        /// placed at X = 0 and vertices n to 2n-1 are the same points at X = xPos, using only their
        /// Y and Z. mFaceConns is read in groups of four as quad faces, added once at the start and
        /// once shifted by n at the end in the same vertex order. The connection counts are
        /// expected to be multiples of four and two. Returns null for a null section.
        /// </summary>
        internal static Mesh CreateMeshFromSection(StructBaseProperties.StructSectMesh a, double xPos)
        {
            if (a != null)
            {

                int n = a.mFacePoints.Count;
                int fcount = n;
                Mesh m = new Mesh();
                for (int i = 0; i < fcount; i++)
                {
                    var pt = a.mFacePoints[i];
                    m.Vertices.Add(new rh.Point3d(0, pt.Y, pt.Z));
                }
                for (int i = 0; i < fcount; i++)
                {
                    var pt = a.mFacePoints[i];
                    m.Vertices.Add(new rh.Point3d(xPos, pt.Y, pt.Z));
                }

                fcount = a.mFaceConns.Count;
                for (int i = 0; i < fcount; i += 4)
                {
                    m.Faces.AddFace(a.mFaceConns[i + 0], a.mFaceConns[i + 1], a.mFaceConns[i + 2], a.mFaceConns[i + 3]);
                }

                // mSideConns is read in pairs; each edge (a, b) becomes the side quad a, b, b + n,
                // a + n, e.g. with n = 4 the pair (0, 1) gives face 0, 1, 5, 4.
                int offset = n;
                fcount = a.mSideConns.Count;
                for (int i = 0; i < fcount; i += 2)
                {
                    m.Faces.AddFace(a.mSideConns[i + 0], a.mSideConns[i + 1], offset + a.mSideConns[i + 1], offset + a.mSideConns[i + 0]);
                }

                fcount = a.mFaceConns.Count;
                for (int i = 0; i < fcount; i += 4)
                {
                    m.Faces.AddFace(offset + a.mFaceConns[i + 0], offset + a.mFaceConns[i + 1], offset + a.mFaceConns[i + 2], offset + a.mFaceConns[i + 3]);
                }

                return m;
            }
            return null;
        }

        /// <summary>
        /// Transforms every stored Brep, mesh and curve in place rather than through copies as
        /// Rotate does, so objects shared with another holder change too, such as curve lists
        /// shared through the copy constructor or meshes passed to a constructor. Centroid and
        /// offsets are not recomputed, so the insert translations keep describing the old position.
        /// Always returns true.
        /// </summary>
        internal bool ApplyTransform(Transform a)
        {
            if (outerSection != null)
            {
                outerSection.Transform(a);
            }
            if (outerExtrusionCapped != null)
            {
                outerExtrusionCapped.Transform(a);
            }
            if (outerExtrusion != null)
            {
                outerExtrusion.Transform(a);
            }
            if (outerMesh != null)
            {
                outerMesh.Transform(a);
            }
            if (innerMesh != null)
            {
                innerMesh.Transform(a);
            }
            if (innerSection != null)
            {
                innerSection.Transform(a);
            }
            if (innerExtrusionCapped != null)
            {
                innerExtrusionCapped.Transform(a);
            }
            if (innerExtrusion != null)
            {
                innerExtrusion.Transform(a);
            }
            if (outerMeshCapped != null)
            {
                outerMeshCapped.Transform(a);
            }
            if (innerMeshCapped != null)
            {
                innerMeshCapped.Transform(a);
            }
            if (OuterCurves != null)
            {
                for (int i = 0; i < OuterCurves.Count; i++)
                {
                    OuterCurves[i].Transform(a);
                }
            }
            if (InnerCurves != null)
            {
                for (int i = 0; i < InnerCurves.Count; i++)
                {
                    InnerCurves[i].Transform(a);
                }
            }
            return true;
        }
    }
}
