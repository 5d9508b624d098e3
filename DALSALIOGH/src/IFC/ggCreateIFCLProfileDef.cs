/*
 * Builds an IFC L-shape profile definition (IfcLShapeProfileDef) from dimension inputs and outputs
 * it as a GH_IFCProfileDef. The width (input 1) gates everything, and the depth and thickness
 * (inputs 2 and 3) must also arrive before the profile is built. The fillet radius, edge radius
 * and leg slope default to 0. An optional plane becomes an IfcAxis2Placement2D that fills the same
 * entityIds list as the profile, and that list reaches setData only once a profile has been
 * output. Exceptions become an error message on the component.
 */
using Rhino.Geometry;
using DALSALIO.IFC;
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCLProfileDef : ggGHComp
    {
        #region component properties
        public ggCreateIFCLProfileDef() : base(
            ComponentDefaults.NamePrefix + StringTable.Get(184897),
            StringTable.Get(184925),
            StringTable.Get(184917),
            ComponentDefaults.Category,
            ComponentDefaults.SubCategoryPrefix + StringTable.Get(153428)) { }

        public override GH_Exposure Exposure => GH_Exposure.quinary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(StringTable.Get(107970), StringTable.Get(111097), StringTable.Get(108660), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(163115), StringTable.Get(9244), StringTable.Get(163115), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(11811), StringTable.Get(363), StringTable.Get(11811), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(157979), StringTable.Get(29784), StringTable.Get(184956), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(151778), StringTable.Get(111861), StringTable.Get(151803), GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(StringTable.Get(21655), StringTable.Get(111775), StringTable.Get(185024), GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(StringTable.Get(185070), StringTable.Get(62609), StringTable.Get(185056), GH_ParamAccess.item, 0);
            pManager.AddBooleanParameter(StringTable.Get(11838), StringTable.Get(9242), StringTable.Get(184559), GH_ParamAccess.item, true);
            pManager.AddPlaneParameter(StringTable.Get(185234), StringTable.Get(112340), StringTable.Get(185250), GH_ParamAccess.item);
            // Inputs 1 to 3 stay required; the name, the three extra dimensions, the profile-type
            // flag and the plane may be left unconnected.
            pManager[0].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(StringTable.Get(184462), StringTable.Get(112340), StringTable.Get(184846), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                string guid = "";
                double OverallWidth = 0;
                double OverallDepth = 0;
                // A single thickness is used for both legs, and the three later locals start at 0
                // to match the defaults of inputs 4 to 6.
                double Thickness = 0;
                double FilletRadius = 0;
                double EdgeRadius = 0;
                double LegSlope = 0;

                GH_Boolean pType_GH = new GH_Boolean(true);
                List<int> entityIds = new List<int>();

                #region get input
                DA.GetData(0, ref guid);
                // Without a width nothing further is read, no output is set and setData is not
                // called.
                if (DA.GetData(1, ref OverallWidth))
                {

                    DA.GetData(7, ref pType_GH);
                    IfcAxis2Placement2D placement2D = null;

                    GH_Plane plane = null;
                    // Only the X and Y of the plane's origin and X axis are used, so any Z
                    // component is dropped; e.g. origin (1, 6, 3) gives the point (1, 6). Without
                    // a plane, Position stays null.
                    if (DA.GetData(8, ref plane))
                    {
                        placement2D = new IfcAxis2Placement2D(ComponentDefaults.Model, new Point2d(plane.Value.Origin.X, plane.Value.Origin.Y),
                            new Vector2d(plane.Value.XAxis.X, plane.Value.XAxis.Y), entityIds);
                    }

                    // Depth and thickness must both be present, otherwise no profile is output and
                    // any entity ids go unrecorded.
                    if (DA.GetData(2, ref OverallDepth) && DA.GetData(3, ref Thickness))
                    {
                        // Inputs 4 to 6 are read only in this branch, after depth and thickness
                        // have been confirmed.
                        DA.GetData(4, ref FilletRadius);

                        DA.GetData(5, ref EdgeRadius);
                        DA.GetData(6, ref LegSlope);
                        // The constructor takes depth before width, the reverse of the input
                        // order. For example, width 100, depth 150 and thickness 10 are passed as
                        // 150, 100, 10, followed by fillet radius, edge radius and leg slope. All
                        // of these are doubles, so swapped arguments would still compile.
                        DA.SetData(0, new GH_IFCProfileDef(new IfcLShapeProfileDef(ComponentDefaults.Model, guid, OverallDepth, OverallWidth,
                            Thickness, FilletRadius, EdgeRadius, LegSlope, entityIds)
                        {
                            ProfileType = pType_GH.Value ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE,
                            Position = placement2D
                        }));

                        // Entity ids from both the placement and the profile are recorded together
                        // here.
                        setData(entityIds);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The text is a string-table entry followed by the exception's message and stack
                // trace; no output is set for that solve.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, StringTable.Get(111266) + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// new Guid parses the string-table entry and throws if it is not in a valid GUID format.
        /// </summary>
        public override Guid ComponentGuid => new Guid(StringTable.Get(184856));

        protected override Bitmap Icon => DALSALIO.Properties.Resources.LProfileIcon;
        #endregion
    }
}
