/*
 * Supplies Revit-flavoured profile sources. GH_RvtCatalogueProfile reuses the catalogue parameter
 * but builds in ggRevit.activeModel and wraps its results as GH_RvtProfileDef. The circle,
 * rectangle and I-shape components read their sizes and, for the circle and rectangle, choose a
 * solid or hollow IFC profile by comparing thickness with the model tolerance. Each component
 * wraps the result as GH_RvtProfileDef and passes the list of created entity ids to setData.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;
using DALSALIO.IFC;

using GH_IO;
using GH_IO.Serialization;
using Grasshopper.Kernel.Special;
using DALSALIO;
using DALSALIO.GH.IFC;
using Rhino;
using Rhino.Geometry;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.GUI.Canvas;


namespace DALSALIO.GH.Revit
{
    public class GH_RvtCatalogueProfile : GH_IFCCatalogueProfile
    {
        /// <summary>
        /// The protected base constructor builds nothing, so the profile is built here, using the
        /// overridden getModel and getGH.
        /// </summary>
        public GH_RvtCatalogueProfile() : base(new GH_InstanceDescription(GH_Revit.sRvtPrefix + "ProfileCatalogue", "RvtCat"
            , "Profile catalogue", GH_Revit.sGGRevit, GH_Revit.sSubCat)) { ReconstructProfile(); ExpirePreview(true); }

        /// <summary>
        /// Overridden so every rebuild is wrapped as GH_RvtProfileDef rather than as the base
        /// wrapper.
        /// </summary>
        internal override GH_IFCProfileDef getGH(IfcProfileDef pd)
        {
            return new GH_RvtProfileDef(pd);
        }

        /// <summary>
        /// Rebuilds go into this model instead of the base's; ClearExisting also looks up old ids
        /// in the model last returned here.
        /// </summary>
        internal override STPModelData getModel()
        {
            return ggRevit.activeModel;
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{b8edf6b1-2fd8-40e8-9f33-e467da0f0ba1}"); }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quinary;
            }
        }
    }
}

namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// <para>Component Class.</para>
    ///  <para>Create a circular shape.</para>
    /// </summary>
    public class GH_RvtCircProfile : ggGHComp
    {
        public GH_RvtCircProfile() : base(GH_Revit.sRvtPrefix + "CircleProf", "D"
            , "Create a circular shape", GH_Revit.sGGRevit, GH_Revit.sSubCat) { }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quinary;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("Diameter", "D", "Diameter of the circular profile.", GH_ParamAccess.item);
            // Thickness defaults to 0, which selects a solid circle.
            pManager.AddNumberParameter("Thickness", "T", "Thickness of circular tube", GH_ParamAccess.item, 0);
            pManager[1].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Basepoint", "Pt", "Placement of Profile", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            double dia = 0;
            if (DA.GetData(0, ref dia))
            {
                List<int> iCreatedInstances = new List<int>();
                double thk = 0;
                DA.GetData(1, ref thk);
                // Written as a negated comparison, so a NaN thickness also takes the solid branch.
                // For example, Diameter 200 with thickness 0 gives a solid circle of radius 100,
                // while thickness 10 gives a hollow circle of radius 100 and wall 10.
                if (!(thk > ggRevit.activeModel.Tolerance))
                {
                    IfcCircleProfileDef p = new IfcCircleProfileDef(ggRevit.activeModel, "", dia / 2, iCreatedInstances);
                    DA.SetData(0, new GH_RvtProfileDef(p));
                }
                else
                {
                    IfcCircleHollowProfileDef p = new IfcCircleHollowProfileDef(ggRevit.activeModel, "", dia / 2, thk, iCreatedInstances);
                    DA.SetData(0, new GH_RvtProfileDef(p));
                }
                setData(ggRevit.activeModel, iCreatedInstances);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{91B62E84-5AFA-4199-9058-EBE2BC974A42}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.generic_test;
            }
        }
    }
}

namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// <para>Component Class.</para>
    ///  <para>Create a rectangular-shape.</para>
    /// </summary>
    public class GH_RvtRectProfile : ggGHComp
    {
        public GH_RvtRectProfile() : base(GH_Revit.sRvtPrefix + "RectProf", "R"
            , "Create a rectangular shape", GH_Revit.sGGRevit, GH_Revit.sSubCat) { }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quinary;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("Width", "W", "Length along profile's X dimension", GH_ParamAccess.item);
            // Height, thickness and both fillets default to 0.
            pManager.AddNumberParameter("Height", "Y", "Length along profile's Y dimension", GH_ParamAccess.item, 0.0);
            pManager.AddNumberParameter("Thickness", "T", "Thickness of tube", GH_ParamAccess.item, 0.0);
            pManager.AddNumberParameter("Fillet", "F", "Fillet", GH_ParamAccess.item, 0.0);
            pManager.AddNumberParameter("Inner fillet", "IF", "Inner fillet", GH_ParamAccess.item, 0.0);
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Basepoint", "Pt", "Placement of Profile", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            double w = 0;
            if (DA.GetData(0, ref w))
            {
                double length = w;
                // A height below tolerance, including the default 0, is replaced by the width, so
                // Width 300 with no Height gives a 300 by 300 square.
                if (DA.GetData(1, ref length)) { if (length < ggRevit.activeModel.Tolerance)length = w; }
                List<int> iCreatedInstances = new List<int>();
                double thk = 0;
                // The default thickness of 0 makes this true but fails the next test, so both
                // cases reach the solid rectangle.
                if (DA.GetData(2, ref thk))
                {
                    // Only the hollow profile reads the fillet inputs; a solid rectangle ignores
                    // them. For example, W 300, Y 200, T 10 and F 5 give a 300 by 200 tube with
                    // wall 10 and outer fillet 5.
                    if (thk > ggRevit.activeModel.Tolerance)
                    {
                        double outFill = 0, innFill = 0;
                        DA.GetData(3, ref outFill);
                        DA.GetData(4, ref innFill);
                        IfcRectangleHollowProfileDef p = new IfcRectangleHollowProfileDef(ggRevit.activeModel, "",
                            w, length, thk, outFill, innFill, iCreatedInstances);
                        DA.SetData(0, new GH_RvtProfileDef(p));
                        setData(ggRevit.activeModel, iCreatedInstances);
                        return;
                    }
                }
                // Reached when thickness is absent or not above tolerance.
                IfcRectangleProfileDef p2 = new IfcRectangleProfileDef(ggRevit.activeModel, "", w, length, iCreatedInstances);
                DA.SetData(0, new GH_RvtProfileDef(p2));
                setData(ggRevit.activeModel, iCreatedInstances);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{9DB98AD6-4BC2-47B8-A886-96DC3FFFF29C}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.generic_test;
            }
        }
    }
}

namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// <para>Component Class.</para>
    ///  <para>Create Iprofile.</para>
    /// </summary>
    public class GH_RvtIProfileDef : ggGHComp
    {
        public GH_RvtIProfileDef() : base(GH_Revit.sRvtPrefix + "IProfDef", "I"
            , "Create IFC profile, IfcIShapeProfileDef", GH_Revit.sGGRevit, GH_Revit.sSubCat) { }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quinary;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Label", "Label", "Shape name(logical).", GH_ParamAccess.item);
            pManager.AddNumberParameter("Width", "W", "Flange width", GH_ParamAccess.item);
            pManager.AddNumberParameter("Height", "H", "Overall depth", GH_ParamAccess.item);
            pManager.AddNumberParameter("Thickness", "T", "Web thickness", GH_ParamAccess.item);
            pManager.AddNumberParameter("Flange thickness", "FT", "Flange thickness", GH_ParamAccess.item);
            pManager.AddNumberParameter("Fillet", "FR", "Fillet radius", GH_ParamAccess.item, 0.0);
            // Label and fillet are optional; the label defaults to an empty string and the fillet
            // to 0.
            pManager[0].Optional = pManager[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Basepoint", "Pt", "Placement of Profile", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                string sLabel = "";
                DA.GetData(0, ref sLabel);

                double w = 0, h = 0, thk = 0, flangeThk = 0;
                // Width, height and web thickness must all be present, and a missing flange
                // thickness also yields no output.
                if (DA.GetData(1, ref w) && DA.GetData(2, ref h) && DA.GetData(3, ref thk))
                {
                    if (DA.GetData(4, ref flangeThk))
                    {
                        double fillet = 0;
                        DA.GetData(5, ref fillet);
                        List<int> iCreatedInstances = new List<int>();
                        // The constructor takes depth before width, so h and w are passed in the
                        // reverse of their input order.
                        DA.SetData(0, new GH_RvtProfileDef(new IfcIShapeProfileDef(ggRevit.activeModel, sLabel, h, w, thk, flangeThk, fillet, 0.0, 0.0, iCreatedInstances)));
                        setData(ggRevit.activeModel, iCreatedInstances);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are reported as an error message instead of ending the solve.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Error occurred. Report me! "
                    + e.Message + e.StackTrace);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{CEC7DE44-A886-45a0-96E7-C6433582A8DB}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.reg_letter_I;
            }
        }
    }
}
