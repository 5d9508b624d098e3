/*
 * Builds an IFC circle profile definition from Grasshopper inputs and outputs it wrapped in a
 * GH_IFCProfileDef. A positive wall thickness gives a hollow circle, and anything else gives a
 * solid one. SolveInstance reads the inputs, optionally builds a 2D placement from a plane, and
 * passes one entityIds list to both the placement and profile constructors before handing that
 * list to setData. The placement must exist before the profile, because the object initializer
 * assigns it to Position. An exception becomes an error message on the component instead of
 * leaving SolveInstance.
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
    public class ggCreateIFCCircleHollowProfileDef : ggGHComp
    {
        #region component properties
        public ggCreateIFCCircleHollowProfileDef() : base(
            ComponentDefaults.NamePrefix + StringTable.Get(184328),
            StringTable.Get(184343),
            StringTable.Get(184366),
            ComponentDefaults.Category,
            ComponentDefaults.SubCategoryPrefix + StringTable.Get(153428)) { }

        public override GH_Exposure Exposure => GH_Exposure.quinary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(StringTable.Get(107970), StringTable.Get(111097), StringTable.Get(107970), GH_ParamAccess.item);
            // The diameter at index 1 is the only number input that has no default and is not
            // marked optional, so it gates all output.
            pManager.AddNumberParameter(StringTable.Get(153251), StringTable.Get(9244), StringTable.Get(153251), GH_ParamAccess.item);
            // The wall thickness defaults to 0, which selects the solid-circle branch below.
            pManager.AddNumberParameter(StringTable.Get(185320), StringTable.Get(29784), StringTable.Get(185337), GH_ParamAccess.item, 0);
            pManager.AddBooleanParameter(StringTable.Get(11838), StringTable.Get(9242), StringTable.Get(184559), GH_ParamAccess.item, true);
            pManager.AddPlaneParameter(StringTable.Get(185234), StringTable.Get(112340), StringTable.Get(185250), GH_ParamAccess.item);
            pManager[0].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(StringTable.Get(184462), StringTable.Get(112340), StringTable.Get(185196), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                // Stays empty when input 0 is not connected, and is passed as the second
                // constructor argument in either branch.
                string guid = "";
                GH_Number d_GH = null;
                GH_Number t_GH = new GH_Number(0);
                GH_Boolean pType_GH = new GH_Boolean(true);
                List<int> entityIds = new List<int>();

                #region get input
                DA.GetData(0, ref guid);
                // With no diameter the component outputs nothing and records no entity ids.
                if (DA.GetData(1, ref d_GH))//Diameter
                {
                    DA.GetData(3, ref pType_GH);
                    IfcAxis2Placement2D placement2D = null;

                    GH_Plane plane = null;
                    // Only the X and Y of the plane's origin and X axis are used, so a plane
                    // lifted or tilted out of world XY is flattened; e.g. origin (5, 3, 8) becomes
                    // (5, 3). With no plane, Position stays null.
                    if (DA.GetData(4, ref plane))
                        placement2D = new IfcAxis2Placement2D(ComponentDefaults.Model, new Point2d(plane.Value.Origin.X, plane.Value.Origin.Y),
                            new Vector2d(plane.Value.XAxis.X, plane.Value.XAxis.Y), entityIds);

                    // A zero or negative thickness falls to the solid branch. For example,
                    // diameter 200 with thickness 10 gives a hollow profile of radius 100 and wall
                    // 10, while thickness 0 gives a solid circle of radius 100.
                    if (DA.GetData(2, ref t_GH) && t_GH.Value > 0)//Wall Thickness
                    {
                        // The diameter is halved because both profile constructors take a radius.
                        // A true flag, the default, maps to AREA and false maps to CURVE.
                        DA.SetData(0, new GH_IFCProfileDef(new IfcCircleHollowProfileDef(ComponentDefaults.Model, guid, d_GH.Value / 2, t_GH.Value, entityIds)
                        {
                            ProfileType = pType_GH.Value ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE,
                            Position = placement2D
                        }));
                    }
                    else
                    {
                        DA.SetData(0, new GH_IFCProfileDef(new IfcCircleProfileDef(ComponentDefaults.Model, guid, d_GH.Value / 2, entityIds)
                        {
                            ProfileType = pType_GH.Value ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE,
                            Position = placement2D
                        }));
                    }
                    setData(entityIds);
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
        /// new Guid parses the string-table entry, so that entry must be in a valid GUID format or
        /// this property throws.
        /// </summary>
        public override Guid ComponentGuid => new Guid(StringTable.Get(185096));

        protected override Bitmap Icon => DALSALIO.Properties.Resources.CircleHollowProfileIcon;
        #endregion
    }
}
