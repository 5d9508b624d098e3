/*
 * Combines a list of material constituents into one named constituent set. The label and the
 * constituent list are required and the description is optional. SolveInstance returns without
 * output if either required input is missing. Otherwise it converts each wrapper to its inner
 * constituent, builds the set with a shared integer list, outputs it and then passes that list to
 * setData. Exceptions become an error message on the component.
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
    public class ggCreateIFCMaterialConstituentSet : ggGHComp
    {
        public ggCreateIFCMaterialConstituentSet() : base(aba.hwp + acf.pmp(181325), acf.pmp(181334), acf.pmp(181357), aba.hvy, aba.hwr + acf.pmp(153428)) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.septenary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int _thisLabel = pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), GH_ParamAccess.item);
            pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(28935), GH_ParamAccess.item, "");
            // List access means one solve receives the whole connected list instead of one item
            // per iteration.
            pManager.AddGenericParameter(acf.pmp(181249), acf.pmp(24079), acf.pmp(181270), GH_ParamAccess.list);
            // Only index 1, the description, is optional; its default of empty text applies when
            // nothing is connected.
            pManager[_thisLabel + 1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(181308), acf.pmp(24079), acf.pmp(181389), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                string sThisLabel = "";
                string sThisDesc = "";
                List<GH_IFCMaterialConstituent> oIfcMaterialConstituent = new List<GH_IFCMaterialConstituent>();
                if (!DA.GetData(0, ref sThisLabel))
                    return;
                DA.GetData(1, ref sThisDesc);
                // GetDataList fills the list passed in and returns false when the input yields
                // nothing, which ends the solve here.
                if (!DA.GetDataList(2, oIfcMaterialConstituent))
                    return;
                List<int> intLog_Compps = new List<int>();
                // ConvertAll keeps the list order. A wrapper whose value is not an
                // IfcMaterialConstituent becomes a null entry, and a null wrapper makes the lambda
                // throw into the catch below.
                DA.SetData(0, new GH_IFCMaterialConstituentSet(new IfcMaterialConstituentSet(sThisLabel, sThisDesc, oIfcMaterialConstituent.ConvertAll(a => a.Value as nIFC.IfcMaterialConstituent), intLog_Compps)));
                setData(intLog_Compps);
            }
            catch (Exception e) { base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, acf.pmp(111266) + e.Message + e.StackTrace); }
        }

        public override Guid ComponentGuid { get { return new Guid(acf.pmp(182210)); } }
        protected override System.Drawing.Bitmap Icon => Resources.qfd;
    }

}
