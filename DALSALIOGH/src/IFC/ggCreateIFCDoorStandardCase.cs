/*
 * Grasshopper component that places a standard door in an existing wall. It reads the host wall,
 * optional element attributes, a door type and a placement plane. It then checks that the wall
 * yields a base curve and builds an IfcDoor from the wall, the type's lining depth and thickness,
 * and a plane rebuilt from the input plane. The geomIDs list is passed to the IfcDoor constructor
 * and then to setData, and the new element is wrapped as the single output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Represents grasshopper component ggCreateIFCDoorStandardCase
    /// </summary>
    public class ggCreateIFCDoorStandardCase : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        public ggCreateIFCDoorStandardCase()
            : base("Create Standard Door", "SDoor",
         "Create Standard IFC Door Case Element",
         Constants.GGGH_MAINTAB, "Create IFC") { }

        /// <summary>
        /// Exposure Level
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }

        /// <summary>
        /// Register input params
        /// </summary>
        /// <param name="pManager">Param manager.</param>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Input 0 is read back as a wall wrapper. Only input 1 is marked optional, so if input
            // 0, 2 or 3 has no data the solve stops with no output.
            pManager.AddGeometryParameter("本体履歴", "GH", "本体履歴(optional)", GH_ParamAccess.item);
            pManager.AddGenericParameter("要素共通項目値", "式", "要素共通項目値(optional)", GH_ParamAccess.item);
            pManager.AddGenericParameter("建具の型", "式", "建具の型", GH_ParamAccess.item);
            pManager.AddPlaneParameter("建具の座標系", "建具の座標系", "建具の座標系", GH_ParamAccess.item);
            pManager[1].Optional = true;
        }

        /// <summary>
        /// Register output params
        /// </summary>
        /// <param name="pManager">Param manager.</param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("本体", "GH", "本体", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The shared element-generic solve runs before any input of this component is read.
            base.SolveInstance(DA); // element generic
            GH_IFCWall ghIFCWall = null;
            if (!DA.GetData(0, ref ghIFCWall)) return;
            // Used when input 1 is absent: only its GlobalId is then set from getGuid, and Name,
            // Description, Tag and ObjectType keep whatever the new object holds.
            GH_IFCElemParams ghIFCElemParams = new GH_IFCElemParams();
            // user defined elements
            if (!DA.GetData(1, ref ghIFCElemParams))
                ghIFCElemParams.Value.GlobalId = getGuid("");
            GH_IFCDoorType ghIFCDoorType = null;
            if (!DA.GetData(2, ref ghIFCDoorType)) return;
            GH_Plane ghPlane = null;
            if (!DA.GetData(3, ref ghPlane)) return;
            Point3d pt = ghPlane.Value.Origin;
            List<int> geomIDs = new List<int>();
            IfcWall ifcWall = (ghIFCWall.Value as IfcWall);
            double baseLevel = 0, sillHeight = 0, headroom = 0;
            bool isGlobalLevel = true;
            // Only the returned curve is checked here. The level, sill height, headroom and
            // global-level values it fills by reference are not used later in this method.
            Curve wallATCurve = ifcWall.GetBaseCurve(ref baseLevel, ref sillHeight, ref headroom, ref isGlobalLevel);
            if (wallATCurve == null)
            {
                // The error message ends the solve, so no door is created without a base curve.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Can not find isocurve on the wall at this elevation");
                return;
            }
            var origin = new Point3d(pt);
            // Only the origin and the X and Y axes of the input plane are kept. Rhino's Plane
            // constructor recomputes the normal from those two directions.
            Plane origin2D = new Plane(
                origin,
                ghPlane.Value.XAxis,
                ghPlane.Value.YAxis);
            double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            // creation
            IfcDoor ifcDoor = new IfcDoor(ifcWall, 
                ghIFCDoorType.Value as IfcDoorType,
                ghIFCDoorType.LiningDepth,
                ghIFCDoorType.LiningThickness,
                origin2D,
                geomIDs)
            {
                GlobalId = ghIFCElemParams.Value.GlobalId,
                Name = ghIFCElemParams.Value.Name,
                Description = ghIFCElemParams.Value.Description,
                Tag = ghIFCElemParams.Value.Tag,
                ObjectType = ghIFCElemParams.Value.ObjectType
            };
            // The door is wrapped as a building element rather than a door-specific wrapper.
            // setData receives geomIDs after the constructor has had the chance to fill it.
            GH_IFCBuildingElement ghIFCBuildingElement = new GH_IFCBuildingElement(ifcDoor);
            setData(geomIDs);
            DA.SetData(0, ghIFCBuildingElement);
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper matches saved definitions to this component through this fixed id.
            get { return new Guid("50c802ab-0762-4014-aeed-a0c246ba9991"); }
        }

        /// <summary>
        /// Gets the icon
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.ggCreateIFCDoorStandardCase;
            }
        }
    }
}
