/*
 * Builds an IFC I-shape profile definition (IfcIShapeProfileDef) from dimension inputs and outputs
 * it as a GH_IFCProfileDef. The width (input 1) gates everything, and the depth, flange thickness
 * and web thickness (inputs 2 to 4) must also arrive before the profile is built. The fillet
 * radius, flange edge radius and flange slope default to 0. An optional plane becomes an
 * IfcAxis2Placement2D that shares the entityIds list with the profile. Exceptions become an error
 * message on the component.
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
    public class ggCreateIFCIProfileDef : ggGHComp
    {
        #region component properties
        public ggCreateIFCIProfileDef() : base(
            ComponentDefaults.NamePrefix + StringTable.Get(151835),
            StringTable.Get(185121),
            StringTable.Get(185145),
            ComponentDefaults.Category,
            ComponentDefaults.SubCategoryPrefix + StringTable.Get(153428)) { }

        public override GH_Exposure Exposure => GH_Exposure.quinary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(StringTable.Get(107970), StringTable.Get(111097), StringTable.Get(108660), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(163115), StringTable.Get(9244), StringTable.Get(163115), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(11811), StringTable.Get(363), StringTable.Get(11811), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(151860), StringTable.Get(363), StringTable.Get(151752), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(151770), StringTable.Get(112873), StringTable.Get(151763), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(151778), StringTable.Get(111861), StringTable.Get(151803), GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(StringTable.Get(21655), StringTable.Get(111775), StringTable.Get(185024), GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(StringTable.Get(185070), StringTable.Get(62609), StringTable.Get(185056), GH_ParamAccess.item, 0);
            pManager.AddBooleanParameter(StringTable.Get(11838), StringTable.Get(9242), StringTable.Get(184559), GH_ParamAccess.item, true);
            pManager.AddPlaneParameter(StringTable.Get(185234), StringTable.Get(112340), StringTable.Get(185250), GH_ParamAccess.item);
            // Inputs 1 to 4 stay required; the name, the three extra dimensions, the profile-type
            // flag and the plane may be left unconnected.
            pManager[0].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = pManager[9].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(StringTable.Get(184462), StringTable.Get(112340), StringTable.Get(184990), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                string guid = "";
                // These locals start at 0, the same value inputs 5 to 7 default to, so an
                // unconnected radius or slope reaches the constructor as 0.
                double OverallWidth = 0;
                double OverallDepth = 0;
                double FlangeThickness = 0;
                double WebThickness = 0;
                double FilletRadius = 0;
                double FlangeEdgeRadius = 0;
                double FlangeSlope = 0;

                GH_Boolean pType_GH = new GH_Boolean(true);
                List<int> entityIds = new List<int>();

                #region get input
                DA.GetData(0, ref guid);
                // Without a width nothing further is read, no output is set and setData is not
                // called.
                if (DA.GetData(1, ref OverallWidth))
                {

                    DA.GetData(8, ref pType_GH);
                    IfcAxis2Placement2D placement2D = null;

                    GH_Plane plane = null;
                    // Only the X and Y of the plane's origin and X axis are used, so any Z
                    // component is dropped; e.g. origin (2, 4, 9) gives the point (2, 4). Without
                    // a plane, Position stays null.
                    if (DA.GetData(9, ref plane))
                    {
                        placement2D = new IfcAxis2Placement2D(ComponentDefaults.Model, new Point2d(plane.Value.Origin.X, plane.Value.Origin.Y),
                            new Vector2d(plane.Value.XAxis.X, plane.Value.XAxis.Y), entityIds);
                    }

                    // All three of depth, flange thickness and web thickness must be present,
                    // otherwise no profile is output and collected entity ids are not
                    // recorded.
                    if (DA.GetData(2, ref OverallDepth) && DA.GetData(3, ref FlangeThickness) && DA.GetData(4, ref WebThickness))
                    {
                        // Inputs 5 to 7 are read only in this branch, after the three required
                        // dimensions have been confirmed.
                        DA.GetData(5, ref FilletRadius);

                        DA.GetData(6, ref FlangeEdgeRadius);
                        DA.GetData(7, ref FlangeSlope);
                        // The constructor takes depth before width and web thickness before flange
                        // thickness, which differs from the input order. For example, width 150,
                        // depth 300, flange 10.7 and web 7.1 are passed as 300, 150, 7.1, 10.7.
                        // All of these are doubles, so swapped arguments would still compile.
                        DA.SetData(0, new GH_IFCProfileDef(new IfcIShapeProfileDef(ComponentDefaults.Model, guid, OverallDepth, OverallWidth, WebThickness,
                            FlangeThickness, FilletRadius, FlangeEdgeRadius, FlangeSlope, entityIds)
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
        public override Guid ComponentGuid => new Guid(StringTable.Get(185000));

        protected override Bitmap Icon => DALSALIO.Properties.Resources.IProfileIcon;
        #endregion
    }
}
