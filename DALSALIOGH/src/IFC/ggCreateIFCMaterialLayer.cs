/*
 * Builds a material layer from a thickness plus an optional material, flag, text fields and
 * priority, and outputs it wrapped for Grasshopper. Only a missing thickness stops the solve. A
 * missing material just raises a warning, and the layer is built with a null material. All values,
 * the model from GHConstants.ifcModel and a shared integer list go to the layer constructor, and
 * that list then goes to setData. Exceptions, including a failed cast of the material, become an
 * error message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Resources = DALSALIO.Properties.Resources;

using nIFC = DALSALIO.IFC;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMaterialLayer : ggGHComp
    {
        public ggCreateIFCMaterialLayer() : base(aba.hwp + acf.pmp(158037), acf.pmp(183692), acf.pmp(183684), aba.hvy, aba.hwr + acf.pmp(153428)) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.secondary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int _thisMat = pManager.AddGenericParameter(acf.pmp(183714), acf.pmp(24079), acf.pmp(183742), GH_ParamAccess.item);
            int _thisLayThick = pManager.AddNumberParameter(acf.pmp(157979), acf.pmp(29784), acf.pmp(157969), GH_ParamAccess.item);
            // The boolean is not marked optional, but its default of false supplies a value when
            // nothing is connected.
            int _thisLayIsVent = pManager.AddBooleanParameter(acf.pmp(186290), acf.pmp(107829), acf.pmp(186290), GH_ParamAccess.item, false);
            int _thisDesc = pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), GH_ParamAccess.item, "");
            int _thisCateg = pManager.AddTextParameter(acf.pmp(28935), acf.pmp(9244), acf.pmp(183616), GH_ParamAccess.item, "");
            int _thisName = pManager.AddTextParameter(acf.pmp(99140), acf.pmp(9246), acf.pmp(183610), GH_ParamAccess.item, "");
            int _thisLayerPrior = pManager.AddNumberParameter(acf.pmp(102987), acf.pmp(112340), acf.pmp(183472), GH_ParamAccess.item, 0);
            // The optional inputs are the material (0), description (3), name (5), category (4)
            // and priority (6). Thickness (1) stays required and the boolean relies on its
            // default.
            pManager[_thisMat].Optional = pManager[_thisDesc].Optional = pManager[_thisName].Optional = pManager[_thisCateg].Optional = pManager[_thisLayerPrior].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(186259), acf.pmp(43973), acf.pmp(183984), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                GH_IFCMaterial oMat = null;
                nIFC.IfcMaterial oMatVal = null;
                if (DA.GetData(0, ref oMat))
                {
                    // This direct cast throws InvalidCastException when the wrapped value is not
                    // an IfcMaterial. The catch then reports it, unlike the "as" casts in the
                    // sibling components, which yield null.
                    oMatVal = (nIFC.IfcMaterial)oMat.Value;
                }
                else
                {
                    base.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, acf.pmp(183877));
                }

                double fLayerThickness = 0;
                // Without a thickness the solve ends before any layer is built, after a material
                // warning may already have been added.
                if (!DA.GetData(1, ref fLayerThickness))
                    return;

                bool bLayerVent = false;
                DA.GetData(2, ref bLayerVent);
                string sDesc = "";
                string sCateg = "";
                string sName = "";
                double fLayerPrio = 0;
                DA.GetData(3, ref sDesc);
                DA.GetData(4, ref sCateg);
                DA.GetData(5, ref sName);
                DA.GetData(6, ref fLayerPrio);

                List<int> intLog_Compps = new List<int>();
                // The arguments are positional, so sDesc, sCateg and sName must keep the order the
                // IfcMaterialLayer constructor takes.
                GH_IFCMaterialLayer oIfcMaterialLayer = new GH_IFCMaterialLayer(new DALSALIO.IFC.IfcMaterialLayer(GHConstants.ifcModel, oMatVal, fLayerThickness, bLayerVent, sDesc, sCateg, sName, fLayerPrio, intLog_Compps));
                DA.SetData(0, oIfcMaterialLayer);
                setData(intLog_Compps);
            }
            catch (Exception e) { base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, acf.pmp(111266) + e.Message + e.StackTrace); }
        }

        /// <summary>
        /// Grasshopper identifies this component in saved files by this GUID, so the value must not
        /// change.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid(acf.pmp(183837)); } }
        protected override System.Drawing.Bitmap Icon => Resources.qfd;
    }

   
}
