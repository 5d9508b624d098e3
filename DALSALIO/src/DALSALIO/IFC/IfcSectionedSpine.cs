/*
 * Represents a solid defined by a spine curve and a sequence of cross-section profiles, each
 * profile paired with a 3D placement, all held as entity ids in the shared model. Instances come
 * from parsing a STEP record, from Rhino planar section curves, or from existing profiles with
 * planes. The Rhino paths end in BuildSpine, which registers the placement entities and builds the
 * composite spine through the plane origins. On import, BuildBrep resolves the ids, places each
 * outer profile, and either sweeps along the spine or lofts; AddRhino then transforms, scales and
 * adds the result to the active document.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using DALSALIO.Forms;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
    public class IfcSectionedSpine : IfcGeometricRepresentationItem
    {
        //ENTITY IfcSectionedSpine
        //SUBTYPE OF(IfcGeometricRepresentationItem);
        //SpineCurve: IfcCompositeCurve;
        //CrossSections : LIST[2:?] OF IfcProfileDef;
        //CrossSectionPositions : LIST[2:?] OF IfcAxis2Placement3D;
        //END_ENTITY;

        internal static string EntityKeyword = "IFCSECTIONEDSPINE"; // Keyword

        public override string KeyWord => EntityKeyword;

        internal int CurveRef;
        /// <summary>
        /// Resolved from the model on each access; yields null if the referenced entity is not a
        /// composite curve.
        /// </summary>
        internal IfcCompositeCurve SpineCurve => mModel.Entities[CurveRef] as IfcCompositeCurve;

        internal List<int> ProfileIds = new List<int>();
        /// <summary>
        /// Builds a new list on every access by looking up each id, so edits to the returned list
        /// do not change ProfileIds.
        /// </summary>
        internal List<IfcProfileDef> Profiles => ProfileIds.ConvertAll<IfcProfileDef>(ProfileAt);

        /// <summary>
        /// Kept parallel to ProfileIds: placement i positions profile i, and GetSectionCurves and
        /// BuildBrep index both lists with the same i.
        /// </summary>
        internal List<int> PlacementIds = new List<int>();
        internal List<IfcAxis2Placement3D> Placements => PlacementIds.ConvertAll<IfcAxis2Placement3D>(PlacementAt);

        #region Input
        internal static void ParseFields(IfcSectionedSpine entity, List<string> fields, ref int index)
        {
            // Base fields come first, so index points past them before the three spine fields are
            // read in record order.
            IfcGeometricRepresentationItem.parseFields(entity, fields, ref index);
            entity.CurveRef = UtilityIFC.Options.ParseRefValue(fields[index++]);
            entity.ProfileIds = UtilityIFC.Options.ParseRefs(fields[index++]);
            entity.PlacementIds = UtilityIFC.Options.ParseRefs(fields[index++]);
        }

        internal static IfcSectionedSpine Parse(string strDef)
        {
            IfcSectionedSpine ifcSectionedSpine = new IfcSectionedSpine();
            int index = 0;
            // Parsing starts at field 0 of the split record.
            IfcSectionedSpine.ParseFields(ifcSectionedSpine, UtilityIFC.Options.Split(strDef), ref index);
            return ifcSectionedSpine;
        }
        #endregion

        internal IfcSectionedSpine()
        { }

        #region Constructor for copy
        internal IfcSectionedSpine(IfcSectionedSpine other) : base(other)
        {
            CurveRef = other.CurveRef;
            // The id lists are copied, so later edits to the copy's lists do not reach the source
            // entity.
            ProfileIds = new List<int>(other.ProfileIds.ToArray());
            PlacementIds = new List<int>(other.PlacementIds.ToArray());
        }
        #endregion

        #region STPトレイラ文字列作成
        internal override string STPData()
        {
            // Index 0 is read directly, so both ProfileIds and PlacementIds must hold at least one
            // id. With profiles [7,8] and placements [9,10], the tail is the curve reference, then
            // a parenthesized list of refs 7 and 8, then one of 9 and 10, all comma separated.
            string strTemp = base.STPData() + "," + UtilityIFC.Options.FormatRefValue(CurveRef) + "," +
                "(" + UtilityIFC.Options.FormatRefValue(ProfileIds[0]);
            for (int index = 1; index < ProfileIds.Count; ++index)
                strTemp = strTemp + "," + UtilityIFC.Options.FormatRefValue(ProfileIds[index]);
            string str = strTemp + ")" + "," + "(" + UtilityIFC.Options.FormatRefValue(PlacementIds[0]);
            int index1;
            for (index1 = 1; index1 < PlacementIds.Count; ++index1)
                str = str + "," + UtilityIFC.Options.FormatRefValue(PlacementIds[index1]);
            return str + ")";
        }
        #endregion

        internal IfcSectionedSpine(IfcCompositeCurve spine, List<IfcProfileDef> profiles, List<IfcAxis2Placement3D> placements, List<int> indices) : base(spine.mModel, indices)
        {
            // Only ids are stored; the spine, profiles and placements must already be entities in
            // the same model.
            CurveRef = spine.StepId;

            ProfileIds = profiles.ConvertAll<int>(ProfileId);
            PlacementIds = placements.ConvertAll<int>(PlacementId);
        }

        /// <remarks>Rhinoからの出力用として使われることを想定・・・・</remarks>
        internal IfcSectionedSpine(List<IfcProfileDef> profiles, List<Rhino.Geometry.Plane> planes, List<int> indices) : base(profiles[0].mModel, indices)
        {
            // Each outer profile curve is re-expressed by the change of basis between its plane
            // and world XY. The transformed curve is passed to BuildSpine as its outline, while
            // the untransformed planes become the placements.
            var outer = new List<Curve>(profiles.Count);
            for (int i = 0; i < profiles.Count; ++i)
            {
                var c = profiles[i].getOuterProfileCurve(true);
                var tr = Transform.ChangeBasis(planes[i], Plane.WorldXY);
                var result = c.Transform(tr);

                outer.Add(c);
            }
            BuildSpine(profiles, outer, planes, indices);
        }

        void BuildSpine(List<IfcProfileDef> profiles, List<Rhino.Geometry.Curve> outlines, List<Rhino.Geometry.Plane> planes, List<int> indices)
        {
            // This model tolerance is used only to test for a straight trimmed piece and for
            // coincident first origins; the composite curve itself is built with the document
            // tolerance.
            double tolerance = mModel.Tolerance;

            // Profiles and planes are expected to be index-paired and equal in count, so the two
            // id lists end up parallel.
            for (int i = 0; i < profiles.Count; ++i)
                this.ProfileIds.Add(profiles[i].StepId);

            var crv = new Rhino.Collections.RhinoList<Rhino.Geometry.Point3d>();
            for (int i = 0; i < planes.Count; ++i)
            {
                var p = planes[i];
                crv.Add(p.Origin);
                // Each plane becomes a new placement entity, and its origin becomes a point the
                // spine must pass through.
                var place = new IfcAxis2Placement3D(this.mModel, p, indices);
                this.PlacementIds.Add(place.StepId);
            }

            Rhino.Geometry.Curve curve_b = null;
            // With exactly two sections the spine is a composite curve of one straight segment
            // between the plane origins, and no interpolation is done.
            if (crv.Count == 2)
            {
                Polyline pline = new Polyline();
                pline.Add(crv[0]);
                pline.Add(crv[1]);
                Rhino.Geometry.PolyCurve segment = new Rhino.Geometry.PolyCurve();
                segment.Append(new Rhino.Geometry.Line(pline[0], pline[1]));
                this.CurveRef = new IfcCompositeCurve(profiles[0].mModel, segment, false, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, indices).StepId;
                return;
            }

            // A degree-3 curve is interpolated through all origins; it is then cut into one piece
            // per pair of neighbouring origins.
            curve_b = Rhino.Geometry.Curve.CreateInterpolatedCurve(crv, 3);
            double t0, t1;
            curve_b.ClosestPoint(crv[0], out t0);
            Point3d p0 = crv[0];
            Point3d p1;
            Rhino.Geometry.PolyCurve curves = new Rhino.Geometry.PolyCurve();
            // Only the first two origins are compared. If they coincide within tolerance, the
            // interpolated curve is not used; instead, straight lines join the points halfway
            // along each outline.
            if (crv[0].DistanceTo(crv[1]) < tolerance)
            {
                Point3d plane_origin = outlines[0].PointAtNormalizedLength(0.5);
                for (int i = 1; i < outlines.Count; i++)
                {
                    Point3d plane_origin2 = outlines[i].PointAtNormalizedLength(0.5);
                    curves.Append(new Rhino.Geometry.Line(plane_origin, plane_origin2));
                    plane_origin = plane_origin2;
                }
            }
            else
            {
                for (int i = 1; i < crv.Count; i++)
                {
                    p1 = crv[i];
                    curve_b.ClosestPoint(crv[i], out t1);
                    // Each piece runs between the closest-point parameters of consecutive origins;
                    // a null trim adds no segment, yet t0 and p0 still advance.
                    var crv_temp = curve_b.Trim(t0, t1);
                    if (crv_temp != null)
                    {
                        if (crv_temp.IsLinear(tolerance))
                            curves.Append(crv_temp);
                        else
                        {
                            // A non-linear piece is replaced by an arc through its start, the
                            // point at the middle parameter, and the next origin. For example, t0
                            // = 0 and t1 = 2 give the sample at parameter 1, which is not
                            // necessarily the arc-length midpoint.
                            Rhino.Geometry.Arc arc = new Rhino.Geometry.Arc(p0, crv_temp.PointAt((t0 + t1) / 2), crv[i]);
                            Rhino.Geometry.ArcCurve arcCurve = new Rhino.Geometry.ArcCurve(arc);
                            curves.Append(arcCurve);
                        }
                    }
                    t0 = t1;
                    p0 = p1;
                }
            }
            tolerance = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;

            var spineCurve = new IfcCompositeCurve(profiles[0].mModel, curves, false, tolerance, indices);
            this.CurveRef = spineCurve.StepId;
        }

        internal IfcSectionedSpine(STPModelData model, List<Rhino.Geometry.Curve> sections, bool solid, List<int> indices) : base(model, indices)
        {
            double absTol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;

            Rhino.Geometry.Plane plane = new Rhino.Geometry.Plane();
            var listSpinePlane = new List<Rhino.Geometry.Plane>(sections.Count);
            var profiles = new List<IfcProfileDef>();
            // An empty section list is rejected before any profile entity is created.
            if (sections == null || sections.Count < 1)
                throw new Exception("Curve list is empty.");

            // A solid request makes AREA profiles; otherwise each profile is a CURVE profile.
            var tt = solid ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE;
            for (int i = 0; i < sections.Count; ++i)
            {
                var crv = sections[i].DuplicateCurve();
                // Each section must be planar within the absolute tolerance; the error message
                // numbers sections from 1.
                if (!crv.TryGetPlane(out plane, absTol))
                    throw new Exception("Error in spine input" + (i + 1) + "-th element is not on a plane.");

                // The duplicate is re-expressed by the basis change from world XY to the section's
                // plane, the reverse order of the one used with profiles and planes. The original
                // planar curves are kept for BuildSpine's outlines.
                crv.Transform(Rhino.Geometry.Transform.ChangeBasis(Rhino.Geometry.Plane.WorldXY, plane));

                // Profile names carry the zero-based section index, so the first one is
                // SpineCrossSection_0.
                var profile = IfcProfileDef.FromCurve(model, "SpineCrossSection_" + i.ToString(), crv, absTol, indices);
                profile.ProfileType = tt;
                profiles.Add(profile);
                listSpinePlane.Add(plane);
            }

            BuildSpine(profiles, sections, listSpinePlane, indices);
        }

        /// <summary>
        /// Each outer profile is first positioned by its placement and then by trans; the order
        /// matters because the transforms are not generally commutative.
        /// </summary>
        internal List<Curve> GetSectionCurves(Transform trans)
        {
            var outer = new List<Curve>(ProfileIds.Count);
            for (int i = 0; i < ProfileIds.Count; ++i)
            {
                IfcProfileDef prof = mModel.Entities[ProfileIds[i]] as IfcProfileDef;
                Curve c = prof.getOuterProfileCurve(true);
                IfcAxis2Placement3D ax = mModel.Entities[PlacementIds[i]] as IfcAxis2Placement3D;
                var tr = ax.Transform;
                c.Transform(tr);
                c.Transform(trans);

                outer.Add(c);
            }
            return outer;
        }

        internal Brep BuildBrep()
        {
            Brep brep = null;
            var profile = Profiles;
            var axis = Placements;

            Curve spineCrv = SpineCurve.getCurve();
            // A curved spine with exactly two sections is tried as a sweep first. A null or
            // invalid sweep falls through to the loft below.
            if (profile.Count == 2 && !spineCrv.IsLinear(mModel.Tolerance))
            {
                var outer1 = profile[0].getOuterProfileCurve(true);
                var outer2 = profile[1].getOuterProfileCurve(true);
                outer1.Transform(axis[0].Transform);
                outer2.Transform(axis[1].Transform);

                brep = DALSALIO.DALSALIORhino.GGRhino.mySweep1(spineCrv, new List<Curve>() { outer1, outer2 },
                                profile[0].profileKind == IfcProfileTypeEnum.AREA,
                                Vector3d.Unset, mModel.Tolerance);
                if (brep != null && brep.IsValid)
                    return brep;
            }

            // Solid or open is taken from the first profile only. Profiles without an outer curve
            // are skipped, so fewer than two usable sections yield null.
            var sections = new List<Curve>();
            bool solid = false;
            for (int i = 0; i < profile.Count; ++i)
            {
                var prof = profile[i];
                if (i == 0)
                    solid = prof.profileKind == IfcProfileTypeEnum.AREA;

                var axi = axis[i];
                var outer = prof.getOuterProfileCurve(true);
                if (outer != null)
                {
                    outer.Transform(axi.Transform);
                    sections.Add(outer);
                }
            }
            if (sections.Count < 2)
                return null;

            // The loft closes on itself when the spine is a closed curve.
            brep = DALSALIO.DALSALIORhino.GGRhino.LoftCurves(sections, LoftType.Normal, spineCrv.IsClosed, this.mModel.Tolerance);
            if (brep == null)
                return null;

            string msg = "";
            // An invalid loft is only logged; it is still returned.
            if (!brep.IsValidWithLog(out msg))
                ggBasic.printMessage(msg);

            brep = brep.DuplicateBrep();

            // Capping is attempted only for solid profiles. A failed or throwing cap keeps the
            // uncapped brep.
            if (solid)
            {
                try
                {
                    var tb = brep.CapPlanarHoles(mModel.Tolerance);
                    if (tb != null)
                        brep = tb;
                }
                catch (Exception) //OCC上での失敗
                { }
            }

            return brep;
        }

        internal Mesh BuildMesh(double tolerance)
        {
            // Always returns null; meshing is not built from this entity.
            return null;
        }

        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            Brep brep = BuildBrep();
            if (brep == null)
                    return new List<Guid>();

            // The placement transform is applied before scaling. A failed add is reported by
            // message only, and errorCount is left unchanged in this overload.
            bool tt1 = brep.Transform(tr);
            bool scalable = brep.Scale(scale);
            var g = RhinoDoc.ActiveDoc.Objects.AddBrep(brep, atts);

            if (g == Guid.Empty)
            {
                ggBasic.printMessage("Fail to add Brep to Rhino Doc　for " + ToString());
                return new List<Guid>();
            }

            Guid[] arrayTemp = new Guid[] { g };
            return new List<Guid>(arrayTemp);
        }

        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
        {
            Brep brep = BuildBrep();
            if (brep == null)
                return new List<Guid>();
            // The brep is transformed here. When voids are present, it is handed on unscaled
            // together with the scale factor.
            bool tt = brep.Transform(tr);

            if (voids != null)
            {
                if (voids.Count > 0)
                    return AddRhino(brep, scale, atts, voids, forcedLayer, ref errorCount);
            }

            brep.Scale(scale);
            Guid g = RhinoDoc.ActiveDoc.Objects.AddBrep(brep, atts);
            if (g != Guid.Empty)
            {
                Guid[] arrayTemp = new Guid[] { g };
                return new List<Guid>(arrayTemp);
            }
            ggBasic.printMessage("Fail to add Brep to Rhino Doc　for " + ToString());
            // Unlike the overload without voids, a failed add here increments errorCount.
            errorCount++;
            return new List<Guid>();
        }

        public override Rhino.Geometry.GeometryBase getGeom(bool precise)
        {
            // The precise flag is ignored; the brep is rebuilt on every call.
            return BuildBrep();
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The root node of this entity is always expanded, whatever the caller passes.
            base.RequestRootNode(node, true);
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);

            // Child nodes are added for the spine, then every profile, then every placement, each
            // left collapsed.
            mModel.Entities[CurveRef].RequestRootNode(node, false);

            for (int i = 0; i < ProfileIds.Count; ++i)
                mModel.Entities[ProfileIds[i]].RequestRootNode(node, false);
            for (int i = 0; i < PlacementIds.Count; ++i)
                mModel.Entities[PlacementIds[i]].RequestRootNode(node, false);
        }

        private IfcProfileDef ProfileAt(int index)
        {
            // The argument is an entity id into mModel, not a list position; the as-cast gives
            // null for any other entity type.
            return mModel.Entities[index] as IfcProfileDef;
        }

        private IfcAxis2Placement3D PlacementAt(int index)
        {
            return mModel.Entities[index] as IfcAxis2Placement3D;
        }

        private static int ProfileId(IfcProfileDef profile)
        {
            return profile.StepId;
        }

        private static int PlacementId(IfcAxis2Placement3D placement)
        {
            return placement.StepId;
        }
    }
}
