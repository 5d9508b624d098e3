/*
 * Builds an IFC rectangle profile definition and outputs it as a GH_IFCProfileDef. A positive wall
 * thickness gives a hollow IfcRectangleHollowProfileDef, and anything else gives a solid
 * IfcRectangleProfileDef. The X dimension (input 1) gates everything, and a missing or
 * non-positive Y dimension falls back to X, giving a square. An optional plane becomes an
 * IfcAxis2Placement2D that shares the entityIds list with the profile. Either branch hands that
 * list to setData after setting the output, and exceptions become an error message on the
 * component.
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
    public class ggCreateIFCRectangleHollowProfileDef : ggGHComp
    {
        #region component properties
        public ggCreateIFCRectangleHollowProfileDef() : base(
            ComponentDefaults.NamePrefix + StringTable.Get(184881),
            StringTable.Get(187866),
            StringTable.Get(187857),
            ComponentDefaults.Category,
            ComponentDefaults.SubCategoryPrefix + StringTable.Get(153428)) { }

        public override GH_Exposure Exposure => GH_Exposure.quinary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(StringTable.Get(107970), StringTable.Get(111097), StringTable.Get(108660), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(163115), StringTable.Get(9244), StringTable.Get(163115), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(11811), StringTable.Get(363), StringTable.Get(152022), GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(StringTable.Get(152801), StringTable.Get(29784), StringTable.Get(152052), GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(StringTable.Get(151970), StringTable.Get(111809), StringTable.Get(151998), GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(StringTable.Get(151874), StringTable.Get(116145), StringTable.Get(151902), GH_ParamAccess.item, 0);
            pManager.AddBooleanParameter(StringTable.Get(11838), StringTable.Get(9242), StringTable.Get(184559), GH_ParamAccess.item, true);
            pManager.AddPlaneParameter(StringTable.Get(187792), StringTable.Get(112340), StringTable.Get(185250), GH_ParamAccess.item);
            // Only input 1 and the profile-type flag at index 6 are not marked optional, and the
            // flag has a default of true.
            pManager[0].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[7].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(StringTable.Get(184462), StringTable.Get(112340), StringTable.Get(187822), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                string guid = "";
                double XDim = 0;
                double YDim = 0;

                double WallThickness = 0;
                double InnerFilletRadius = 0;
                double OuterFilletRadius = 0;
                // This is read directly into a plain bool rather than a GH_Boolean, and it stays
                // true if nothing arrives.
                bool pType_GH = true;
                List<int> entityIds = new List<int>();

                #region get input
                DA.GetData(0, ref guid);
                // Without an X dimension nothing further is read, no output is set and setData is
                // not called.
                if (DA.GetData(1, ref XDim))
                {

                    DA.GetData(6, ref pType_GH);
                    IfcAxis2Placement2D placement2D = null;

                    GH_Plane plane = null;
                    // Only the X and Y of the plane's origin and X axis are used, so any Z
                    // component is dropped. Without a plane, Position stays null.
                    if (DA.GetData(7, ref plane))
                    {
                        placement2D = new IfcAxis2Placement2D(ComponentDefaults.Model, new Point2d(plane.Value.Origin.X, plane.Value.Origin.Y),
                            new Vector2d(plane.Value.XAxis.X, plane.Value.XAxis.Y), entityIds);
                    }

                    // Input 2 defaults to 0, so an unconnected Y also takes the fallback. For
                    // example, X 200 with Y unset, 0 or -5 gives a 200 by 200 square.
                    if (DA.GetData(2, ref YDim))
                    {
                        if (YDim <= 0)
                            YDim = XDim;
                    }
                    else
                        YDim = XDim;

                    // A zero or negative thickness, including the default 0, selects the solid
                    // rectangle branch.
                    if (DA.GetData(3, ref WallThickness) && WallThickness > 0)
                    {
                        // Only when both radii are read and the outer one is non-positive is it
                        // derived as inner plus thickness, e.g. inner 10 and thickness 4 give 14.
                        // Because the outer input defaults to 0, this happens whenever no outer
                        // radius is given.
                        if (DA.GetData(4, ref InnerFilletRadius) && DA.GetData(5, ref OuterFilletRadius) && OuterFilletRadius <= 0)
                            OuterFilletRadius = InnerFilletRadius + WallThickness;


                        // Both rectangle constructors take Y before X; e.g. X 200 and Y 100 are
                        // passed as 100, 200. Here the outer fillet radius is also passed before
                        // the inner one, the reverse of their input order.
                        DA.SetData(0, new GH_IFCProfileDef(new IfcRectangleHollowProfileDef(ComponentDefaults.Model, guid, YDim, XDim,
                            WallThickness, OuterFilletRadius, InnerFilletRadius, entityIds)
                        {
                            ProfileType = pType_GH ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE,
                            Position = placement2D
                        }));

                        setData(entityIds);
                        // Returns straight after the output and setData; the else branch ends the
                        // method at the same point.
                        return;
                    }
                    else
                    {
                        // The solid rectangle uses only the two dimensions, and the fillet-radius
                        // inputs are not read on this path.
                        DA.SetData(0, new GH_IFCProfileDef(new IfcRectangleProfileDef(ComponentDefaults.Model, guid, YDim, XDim
                            , entityIds)
                        {
                            ProfileType = pType_GH ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE,
                            Position = placement2D
                        }));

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
        public override Guid ComponentGuid => new Guid(StringTable.Get(187727));

        protected override Bitmap Icon => DALSALIO.Properties.Resources.RectangleHollowProfileIcon;
        #endregion
    }
}
