/*
 * Grasshopper component that turns a profile, a placement plane and a height into an
 * IfcExtrudedAreaSolid, output wrapped as GH_IFCSweptAreaSolid. SolveInstance tries three input
 * kinds in order: an IfcProfileDef goo, then anything castable to a Brep, then anything castable
 * to a Curve. Brep and curve inputs are copied, possibly re-based onto the Position plane, and
 * made into a profile in the shared IfcDB instance. Ids of every entity made go into one list,
 * which is handed to base.setData once the solid exists.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCExtrudedArea : ggGHComp
    {
        public ggCreateIFCExtrudedArea() : base("PRIREVIK - ExtrudedAreaSolid", "IFC - ExtrudedAreaSolid",
                "Creates a IFC geometric representation as an IfcExtrudedAreaSolid.", prireVikData.prireVikSubGrp_03, prireVikData.prireVikGrpPrefix + "Shape Geometry")
        { }
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while definitions that already hold
        /// it still load it by its ComponentGuid.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        /// <summary>
        /// Registration order fixes the indices SolveInstance reads: 0 Profile, 1 Position, 2
        /// Height. None of the three is marked optional.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            int iProfile = pManager.AddGeometryParameter("Profile", "Profile", "IfcProfileDef or Closed Planar Curve/Brep Polygon", GH_ParamAccess.item);
            pManager.AddPlaneParameter("Position", "Position", "Position", GH_ParamAccess.item);
            pManager.AddNumberParameter("Height", "Height", "Height", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcSweptAreaSolid", "IfcExtrudedAreaSolid", "IfcExtrudedAreaSolid", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            IGH_Goo _Profile = null;
            Plane oPlane = Plane.WorldXY;
            double dHeight = 0.0;
            base.SolveInstance(DA);
            // Each read returns at once on failure, so nothing is built unless all three inputs
            // supply a value.
            if (!DA.GetData(1, ref oPlane)) return;
            oPlane.Origin = oPlane.Origin;
            if (!DA.GetData(2, ref dHeight)) return;
            if (!DA.GetData(0, ref _Profile)) return;

            // On the success paths these ids are passed to base.setData; the error exits never
            // pass them on.
            List<int> entityIds = new List<int>();

            GH_IFCProfileDef _IFCProfile = _Profile as GH_IFCProfileDef;
            if (_IFCProfile != null) // Item is an IFCProfileDef
            {
                IfcExtrudedAreaSolid _IFCExtrudedAreaSolid = new IfcExtrudedAreaSolid((IfcProfileDef)_IFCProfile.Value, oPlane, dHeight, entityIds);
                base.setData(entityIds);
                DA.SetData(0, new GH_IFCSweptAreaSolid(_IFCExtrudedAreaSolid));
                return;
            }
            Brep _Brep = null;
            // The active document's absolute tolerance governs the planarity tests and profile
            // creation in both geometry branches.
            double dTol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            if (_Profile.CastTo(out _Brep))
            {
                // Working on a copy keeps the Transform below from moving the caller's geometry.
                Brep brp = _Brep.DuplicateBrep();
                Plane oPlane2 = Plane.WorldXY;
                // Only the first face decides. The copy is re-based when that face's plane origin
                // lies at world Z = 0 within tolerance, or when its normal is neither parallel nor
                // opposite to world Z. For example, a face at Z = 5 with normal +Z fails both
                // tests and stays put, while the same face at Z = 0, or a vertical face, is moved.
                // A non-planar first face skips the transform.
                if (brp.Faces[0].TryGetPlane(out oPlane2, dTol))
                {
                    if (Math.Abs(oPlane2.Origin.Z) < dTol || oPlane2.ZAxis.IsParallelTo(Vector3d.ZAxis, Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) == 0)
                        brp.Transform(Transform.ChangeBasis(Plane.WorldXY, oPlane));
                }
                // The Position normal is passed as the profile direction. The plane returned in
                // oPlane2 is not used afterwards.
                IfcProfileDef _IFCBrepProfile = IfcArbitraryClosedProfileDef.CreateFromBrep(IfcDB.getInstance(), "",
                        brp, dTol, oPlane.ZAxis, entityIds, out oPlane2);
                // A null profile is reported as a non-closed or non-planar profile, and no output
                // is set.
                if (_IFCBrepProfile == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Profile is not a Closed Planar Curve/Brep Polygon.");
                    return;
                }
                IfcExtrudedAreaSolid _IFCExtrudedAreaSolid = new IfcExtrudedAreaSolid(_IFCBrepProfile, oPlane, dHeight, entityIds);
                base.setData(entityIds);
                DA.SetData(0, new GH_IFCSweptAreaSolid(_IFCExtrudedAreaSolid));
                return;
            }
            Curve _Curve = null;
            if (_Profile.CastTo(out _Curve))
            {
                Curve crv = _Curve.DuplicateCurve();
                Plane oPlane2 = Plane.WorldXY;
                // Same re-basing rule as the brep branch; a non-planar curve skips the transform
                // and is rejected below.
                if (crv.TryGetPlane(out oPlane2, dTol) &&
                    (Math.Abs(oPlane2.Origin.Z) < dTol || oPlane2.ZAxis.IsParallelTo(Vector3d.ZAxis, Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) == 0))
                    crv.Transform(Transform.ChangeBasis(Plane.WorldXY, oPlane));

                // createFromCurve makes a curve profile of an open curve and keeps a non-planar one
                // as it is, so both are rejected before any entity is made.
                if (!crv.IsClosed || !crv.IsPlanar(dTol))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Profile is not a Closed Planar Curve/Brep Polygon.");
                    return;
                }
                // The profile is built inline, only after the closed-and-planar check, and its ids
                // go into the same list.
                IfcExtrudedAreaSolid _IFCExtrudedAreaSolid = new IfcExtrudedAreaSolid(IfcProfileDef.createFromCurve(IfcDB.getInstance(), "",
                        crv, dTol, entityIds), oPlane, dHeight, entityIds);
                base.setData(entityIds);
                DA.SetData(0, new GH_IFCSweptAreaSolid(_IFCExtrudedAreaSolid));
                return;
            }
            // Reached only when the input is neither an IfcProfileDef goo nor castable to a Brep
            // or a Curve.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Profile is not a valid type.");
            return;
        }

        public override Guid ComponentGuid
        {
            // Grasshopper saves and restores the component under this fixed identity, so changing
            // it breaks existing definitions.
            get { return new Guid("{95110E2D-F831-4E2F-BFB7-8A243F595EA7}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return (DALSALIO.Properties.Resources.extrudedarea);
            }
        }
    }
}
