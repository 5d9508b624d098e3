/*
 * Builds one material constituent set from up to three optional material inputs and emits it on
 * the single output. SolveInstance reads all three inputs and wraps each material that arrived in
 * its own constituent, with a zero fraction and an empty description and category. It then gathers
 * those constituents into a set. One integer list is handed to every constituent and set
 * constructor and then to setData, so it is shared across the whole build. Any exception becomes
 * an error message on the component instead of escaping.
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
    public class ggCreateIFCDoorWindowMaterialConstituentSet : ggGHComp
    {
        public ggCreateIFCDoorWindowMaterialConstituentSet() : base(aba.hwp + acf.pmp(182267), acf.pmp(182157), acf.pmp(182170), aba.hvy, aba.hwr + acf.pmp(153428)) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.septenary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int _thisFrame = pManager.AddGenericParameter(acf.pmp(182090), acf.pmp(43973), acf.pmp(182104), GH_ParamAccess.item);
            pManager.AddGenericParameter(acf.pmp(182124), acf.pmp(112873), acf.pmp(182129), GH_ParamAccess.item);
            pManager.AddGenericParameter(acf.pmp(182020), acf.pmp(108821), acf.pmp(182057), GH_ParamAccess.item);
            // The offsets +1 and +2 reach the second and third inputs only because those were
            // registered straight after the first, so reordering the registrations changes which
            // inputs become optional.
            pManager[_thisFrame].Optional = pManager[_thisFrame + 1].Optional = pManager[_thisFrame + 2].Optional = true;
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
                GH_IFCMaterial oFrameMat = null;
                GH_IFCMaterial oGlassMat = null;
                GH_IFCMaterial oLiningMat = null;
                // The single | runs all three GetData calls. With ||, a successful first read
                // would skip the other two and leave their materials null. If no input holds data,
                // nothing is output.
                if (DA.GetData(0, ref oFrameMat) | DA.GetData(1, ref oGlassMat) | DA.GetData(2, ref oLiningMat))
                {
                    List<int> intLog_Compps = new List<int>();
                    List<IfcMaterialConstituent> lIfcMaterialConstituents = new List<IfcMaterialConstituent>();
                    // "as" passes null instead of throwing when the wrapped value is not an
                    // IfcMaterial.
                    if (oFrameMat != null)
                        lIfcMaterialConstituents.Add(new IfcMaterialConstituent(acf.pmp(182076), "", oFrameMat.Value as nIFC.IfcMaterial, 0, "", intLog_Compps));

                    if (oGlassMat != null)
                        lIfcMaterialConstituents.Add(new IfcMaterialConstituent(acf.pmp(155087), "", oGlassMat.Value as nIFC.IfcMaterial, 0, "", intLog_Compps));

                    if (oLiningMat != null)
                        lIfcMaterialConstituents.Add(new IfcMaterialConstituent(acf.pmp(182069), "", oLiningMat.Value as nIFC.IfcMaterial, 0, "", intLog_Compps));

                    // The list holds one to three constituents in input order, depending on which
                    // inputs were filled.
                    DA.SetData(0, new GH_IFCMaterialConstituentSet(new IfcMaterialConstituentSet(acf.pmp(181965), "", lIfcMaterialConstituents, intLog_Compps)));
                    setData(intLog_Compps);
                }
            }
            catch (Exception e) { base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, acf.pmp(111266) + e.Message + e.StackTrace); }
        }

        /// <summary>
        /// Grasshopper matches saved components by this GUID, so changing the value it resolves to
        /// would stop existing definitions from finding this component.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid(acf.pmp(181971)); } }
        protected override System.Drawing.Bitmap Icon => Resources.qfd;
    }

}
