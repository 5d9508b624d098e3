/*
 * Turns a profile and a length into an IfcExtrudedAreaSolid output for Grasshopper. SolveInstance
 * reads the length, then the profile, and tries three cases in turn: an IFC profile definition
 * used directly, then a brep, then a curve, the last two handed to factories in the IFC library.
 * Every case collects the ids of the entities it creates in one list and passes that list to the
 * base class's setData only once a solid exists, then writes the wrapped solid to output 0. Input
 * that matches none of the cases gets an error message and no output.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Grasshopper component that extrudes a profile along Z so that the solid is centred on its
    /// base plane, reaching from -Length/2 to +Length/2.
    /// </summary>
    public class ggCreateIFCExtrudedAreaCL : ggGHComp
    {
        public ggCreateIFCExtrudedAreaCL() : base("PRIREVIK - EAS-Curve", "EAS-Curve",
                "Create a IFC geometric representation as an IfcExtrudedAreaSolid based around a base-line.", prireVikData.prireVikSubGrp_03, prireVikData.prireVikGrpPrefix + "Shape Geometry")
        { }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            int iProfile = pManager.AddGeometryParameter("Profile", "Profile", "IfcProfileDef or Closed Planar Curve/Brep Polygon", GH_ParamAccess.item);
            // Despite its name, this value is used as the full extrusion depth and as the Length
            // in the centring offset.
            pManager.AddNumberParameter("Height", "Height", "Length of the Element.", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcSweptAreaSolid", "IfcExtrudedAreaSolid", "IfcExtrudedAreaSolid", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            IGH_Goo _Profile = null;
            double dLength = 0.0;
            base.SolveInstance(DA);
            // The length is read before the profile; if either GetData call fails, the solve
            // returns before any IFC entity is created.
            if (!DA.GetData(1, ref dLength)) return;
            if (!DA.GetData(0, ref _Profile)) return;

            // The IFC constructors and factories add the ids of the entities they create to this
            // list.
            List<int> entityIds = new List<int>();

            // A profile definition goes through the as-cast, while brep and curve inputs go
            // through CastTo, so an IFC profile never reaches the geometry branches.
            GH_IFCProfileDef _IFCProfile = _Profile as GH_IFCProfileDef;
            if (_IFCProfile != null) // Item is an IFCProfileDef
            {
                // Lowering the placement by half the length centres the solid: Length 4 runs from
                // z=-2 to z=2.
                IfcExtrudedAreaSolid _IFCExtrudedAreaSolid = new IfcExtrudedAreaSolid((IfcProfileDef)_IFCProfile.Value,
                    new IfcAxis2Placement3D(IfcDB.getInstance(), new Plane(new Point3d(0.0, 0.0, -dLength / 2.0), Vector3d.XAxis, Vector3d.YAxis), entityIds),
                    IfcDirection.createFromVector(IfcDB.getInstance(), new Vector3d(0.0, 0.0, 1.0), entityIds),
                    dLength, entityIds);
                // The ids are passed on only after construction, in the same order as in the other
                // two branches.
                base.setData(entityIds);
                DA.SetData(0, new GH_IFCSweptAreaSolid(_IFCExtrudedAreaSolid));
                return;
            }
            Brep _Brep = null;
            // Brep is tried before curve, so any input that can cast to both is treated as a brep.
            if (_Profile.CastTo(out _Brep))
            {
                // The factory gets a duplicate, so any change it makes to the geometry stays off
                // the upstream component's value.
                Brep brp = _Brep.DuplicateBrep();
                // Brep and curve profiles use the centred factories, which return null on an
                // invalid profile; that case is reported and no output is set.
                IfcExtrudedAreaSolid _IFCExtrudedAreaSolid = IfcExtrudedAreaSolid.FromBrep(IfcDB.getInstance(), brp, dLength, entityIds, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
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
                // The curve is duplicated for the same reason as the brep. Like the brep factory,
                // this one gets the active document's model absolute tolerance and the same depth.
                IfcExtrudedAreaSolid _IFCExtrudedAreaSolid = IfcExtrudedAreaSolid.FromCurve(IfcDB.getInstance(), crv, dLength, entityIds, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
                if (_IFCExtrudedAreaSolid == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Profile is not a Closed Planar Curve/Brep Polygon.");
                    return;
                }
                base.setData(entityIds);
                DA.SetData(0, new GH_IFCSweptAreaSolid(_IFCExtrudedAreaSolid));
                return;
            }
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Profile is not a valid type.");
            return;
        }

        public override Guid ComponentGuid
        {
            // Saved definitions find this component by this GUID, so the value has to stay fixed.
            get { return new Guid("{C5EEBCB3-A71F-46F0-9C89-212B6658DE14}"); }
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
