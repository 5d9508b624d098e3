/*
 * Grasshopper component that builds an IfcExtrudedAreaSolid from a profile and one vector, which
 * gives both the extrusion direction and, through its length, the depth. The profile input is
 * tried in order as an IfcProfileDef goo, a Brep and a Curve. Brep and curve inputs are copied and
 * handed to IfcExtrudedAreaSolid factory methods, and a null result from those factories is
 * reported as an error. Ids of all entities made are collected in one list and passed to
 * base.setData on success.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCExtrudedAreaSS2 : ggGHComp
    {
        public ggCreateIFCExtrudedAreaSS2() : base("PRIREVIK - EAS-String", "IFC - ExtrudedAreaSolid",
                "Create a IFC geometric representation as an IfcExtrudedAreaSolid based on 2 points. Note that the Profile is always z-axis aligned.", prireVikData.prireVikSubGrp_03, prireVikData.prireVikGrpPrefix + "Shape Geometry")
        { }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            int iProfile = pManager.AddGeometryParameter("Profile", "Profile", "IfcProfileDef or Closed Planar Curve/Brep Polygon", GH_ParamAccess.item);
            // The vector's length becomes the extrusion depth; for example, (0, 0, 3) extrudes 3
            // units along +Z.
            pManager.AddVectorParameter("Direction", "Height", "Direction. Also represents height.", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcSweptAreaSolid", "IfcExtrudedAreaSolid", "IfcExtrudedAreaSolid", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            IGH_Goo _Profile = null;
            Vector3d oDirection = Vector3d.Unset;
            base.SolveInstance(DA);
            // The vector is read before the profile. A failed read of either ends the solve with
            // no output and no message.
            if (!DA.GetData(1, ref oDirection)) return;
            if (!DA.GetData(0, ref _Profile)) return;

            List<int> entityIds = new List<int>();

            GH_IFCProfileDef _IFCProfile = _Profile as GH_IFCProfileDef;
            if (_IFCProfile != null) // Item is an IFCProfileDef
            {
                // A ready profile is placed at the database's WorldXY. The vector is stored as an
                // IfcDirection, whose ids join the list, and its length is the depth.
                IfcExtrudedAreaSolid _IFCExtrudedAreaSolid = new IfcExtrudedAreaSolid((IfcProfileDef)_IFCProfile.Value, IfcDB.getInstance().WorldXY, IfcDirection.createFromVector(IfcDB.getInstance(), oDirection, entityIds), oDirection.Length, entityIds);
                base.setData(entityIds);
                DA.SetData(0, new GH_IFCSweptAreaSolid(_IFCExtrudedAreaSolid));
                return;
            }
            Brep _Brep = null;
            if (_Profile.CastTo(out _Brep))
            {
                Brep brp = _Brep.DuplicateBrep();
                // The factory gets the active document's absolute tolerance. A null result raises
                // the error below and leaves the output unset.
                IfcExtrudedAreaSolid _IFCExtrudedAreaSolid = IfcExtrudedAreaSolid.FromBrepAlongVector(IfcDB.getInstance(), brp, oDirection, entityIds, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
                if (_IFCExtrudedAreaSolid == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Profile is not a Closed Planar Curve/Brep Polygon.");
                    return;
                }
                base.setData(entityIds);
                DA.SetData(0, new GH_IFCSweptAreaSolid(_IFCExtrudedAreaSolid));
                return;
            }
            Curve _Curve = null;
            if (_Profile.CastTo(out _Curve))
            {
                Curve crv = _Curve.DuplicateCurve();
                // Follows the same pattern as the brep branch, with an empty string passed as an
                // extra argument.
                IfcExtrudedAreaSolid _IFCExtrudedAreaSolid = IfcExtrudedAreaSolid.FromCurveAlongVector(IfcDB.getInstance(), crv, oDirection, "", entityIds, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
                if (_IFCExtrudedAreaSolid == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Profile is not a Closed Planar Curve/Brep Polygon.");
                    return;
                }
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
            get { return new Guid("{5E9B6E35-C146-4647-85B8-FD7FAD892B14}"); }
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
