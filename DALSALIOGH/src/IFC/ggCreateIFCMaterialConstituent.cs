/*
 * Wraps a single material constituent built from a label, an optional description, a material, an
 * optional fraction and an optional category. The label and the material are required: if either
 * cannot be read, SolveInstance returns before writing any output. The other inputs fall back to
 * their registered defaults of empty text and 0. The constituent is output first, and then the
 * shared integer list goes to setData.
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
    public class ggCreateIFCMaterialConstituent : ggGHComp
    {
        public ggCreateIFCMaterialConstituent() : base(aba.hwp + acf.pmp(181510), acf.pmp(181546), acf.pmp(181538), aba.hvy, aba.hwr + acf.pmp(153428)) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.septenary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int _thisLabel = pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), GH_ParamAccess.item);
            int _thisDesc = pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(28935), GH_ParamAccess.item, "");
            pManager.AddGenericParameter(acf.pmp(151538), acf.pmp(24079), acf.pmp(186767), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(181442), acf.pmp(112873), acf.pmp(181465), GH_ParamAccess.item, 0);
            pManager.AddTextParameter(acf.pmp(99140), acf.pmp(9246), acf.pmp(99140), GH_ParamAccess.item, "");
            // _thisDesc is index 1, so this marks indices 1, 3 and 4 optional, leaving the label
            // (0) and the material (2) required.
            pManager[_thisDesc].Optional = pManager[_thisDesc + 2].Optional = pManager[_thisDesc + 3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(181503), acf.pmp(24079), acf.pmp(181389), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                string sThisLabel = "";
                string sThisDesc = "";
                GH_IFCMaterial oThisMat = null;
                double fThisFrac = 0;
                string sThisCateg = "";
                if (!DA.GetData(0, ref sThisLabel))
                    return;
                DA.GetData(1, ref sThisDesc);
                // An early return leaves the output unset for this solve. The fraction and
                // category are only read once both required inputs succeed.
                if (!DA.GetData(2, ref oThisMat))
                    return;
                // The fraction is passed on as given, with no range check here, so values below 0
                // or above 1 reach the constructor unchanged.
                DA.GetData(3, ref fThisFrac);
                DA.GetData(4, ref sThisCateg);

                List<int> intLog_Compps = new List<int>();
                // A material whose wrapped value is not an IfcMaterial becomes null through "as"
                // instead of throwing.
                GH_IFCMaterialConstituent oIfcMaterialConstituent = new GH_IFCMaterialConstituent(new IfcMaterialConstituent(sThisLabel, sThisDesc, oThisMat.Value as nIFC.IfcMaterial, fThisFrac, sThisCateg, intLog_Compps));
                DA.SetData(0, oIfcMaterialConstituent);
                setData(intLog_Compps);
            }
            catch (Exception e) { base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, acf.pmp(111266) + e.Message + e.StackTrace); }
        }

        public override Guid ComponentGuid { get { return new Guid(acf.pmp(181396)); } }
        protected override System.Drawing.Bitmap Icon => Resources.qfd;
    }

}
