/*
 * Grasshopper component that places an IFC door in an existing wall from a door type and a
 * placement plane, and outputs the door wrapped as a Revit element. SolveInstance requires the
 * wall, the type and the plane, then checks that the wall yields a base curve. It builds the door
 * from the width and height stored on the type wrapper and can attach a property set of user
 * parameters. The index list passed to the IFC constructors goes to the base class's setData with
 * the current model only after the door and any property set exist. A missing required input gives
 * a null output; an exception gives a null output and an error message.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitDoor : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateRevitDoor class.
        /// </summary>
        public ggCreateRevitDoor()
          : base(ggGlobals.ComponentNamePrefix + ggStrings.Get(154094), ggStrings.Get(154081), ggStrings.Get(154106), ggGlobals.Category,
                ggGlobals.SubCategory + ggStrings.Get(153047))
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(ggStrings.Get(152691), ggStrings.Get(363), ggStrings.Get(153992), GH_ParamAccess.item);
            pManager.AddGenericParameter(ggStrings.Get(155177), ggStrings.Get(29784), ggStrings.Get(155173), GH_ParamAccess.item);
            pManager.AddPlaneParameter(ggStrings.Get(108023), ggStrings.Get(43973), ggStrings.Get(108023), GH_ParamAccess.item);
            pManager.AddTextParameter(ggStrings.Get(158570), ggStrings.Get(24079), ggStrings.Get(158570), GH_ParamAccess.item, "");
            pManager.AddGenericParameter(ggStrings.Get(158573), ggStrings.Get(112340), ggStrings.Get(158586), GH_ParamAccess.list);
            pManager.AddGenericParameter(ggStrings.Get(158207), ggStrings.Get(9242), ggStrings.Get(154008), GH_ParamAccess.item);
            // Wall, door type and plane (inputs 0 to 2) are required; the tag, parameter list and
            // last generic input may be left empty.
            pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ggStrings.Get(154032), ggStrings.Get(9244), ggStrings.Get(153928), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                #region 入力受け取り
                GH_RvtWall wallg = null;
                // Each required input is checked in turn. The first one missing sets a null output
                // and stops before the model is touched.
                if (!DA.GetData(0, ref wallg))
                {
                    DA.SetData(0, null);
                    return;
                }

                GH_RvtDoorType typeg = null;
                if (!DA.GetData(1, ref typeg))
                {
                    DA.SetData(0, null);
                    return;
                }

                Grasshopper.Kernel.Types.GH_Plane position = null;
                if (!DA.GetData(2, ref position))
                {
                    DA.SetData(0, null);
                    return;
                }

                string v_tag = "";
                DA.GetData(3, ref v_tag);

                // Only the origin is taken here; the plane's axes are reused when the placement
                // plane is rebuilt below.
                Point3d p = position.Value.Origin;

                List<int> resultIdx = new List<int>();
                
                // A wrapped value that is not an IfcWall makes ifcWall null; the call below then
                // raises an exception, which the catch block handles.
                IfcWall ifcWall = wallg.Value as IfcWall;
                double minx = 0, maxx = 0, maxz = 0;
                bool isFlat = true;
                // GetBaseCurve fills the extents and the flatness flag by reference. Only a null
                // curve is acted on here: it is reported as an error before any door is created.
                Curve c = ifcWall.GetBaseCurve(ref minx, ref maxx, ref maxz, ref isFlat);
                if (c == null)
                {
                    DA.SetData(0, null);
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggStrings.Get(153925));
                    return;
                }

                // The plane is rebuilt from the origin and the input's X and Y axes, so its normal
                // follows their cross product.
                Plane position_p = new Plane(p, position.Value.XAxis, position.Value.YAxis);

                double tol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
                // Width and height come from the door type wrapper rather than from inputs, and
                // the door is attached to the wall at the rebuilt plane. Guid and Tag are set once
                // the door exists.
                IfcDoor door = new IfcDoor(ifcWall, typeg.Value as IfcDoorType, typeg.width, typeg.height, position_p, resultIdx)
                { Guid = getGuid(""), Tag=v_tag };
                #endregion

                GH_RvtElement w = new GH_RvtElement(door);

                List<GH_RvtParameter> par_lst = new List<GH_RvtParameter>();
                // A property set from input 4 is assigned to the door only when that list yields
                // data. Entries whose Value is not an IfcProperty become null.
                if (DA.GetDataList(4, par_lst))
                {
                    string propName0 = ggStrings.Get(158522);
                    new IfcPropertySet(propName0, par_lst.ConvertAll(a => a.Value as IfcProperty), resultIdx).DefinesByProperties.Assign(door);
                }
                // setData follows the property set so that every index gathered for the door and
                // its properties reaches the current model.
                setData(ggGlobals.CurrentModel, resultIdx);

                #region 出力
                DA.SetData(0, w);
                #endregion
            }
            catch (Exception e)
            {
                // Any exception, including one thrown by the IFC constructors, clears the output
                // and is reported with its message and stack trace.
                DA.SetData(0, null);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggStrings.Get(111266) + e.Message + e.StackTrace);
            }
        }
        #region Menu_FExId
        /// <summary>
        /// The component GUID is parsed from a string resource and must remain the same valid GUID
        /// for saved definitions to resolve.
        /// </summary>
        public override Guid ComponentGuid => new Guid(ggStrings.Get(153969));
        #endregion Menu_FExId


        #region プロパティでリソースから
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qgk;
            }
        }
        #endregion プロパティでリソースから
    }
}
