/*
 * Grasshopper component that gathers a list of IfcMaterialLayer items into a named
 * IfcMaterialLayerSet and outputs both the set and its Thickness value. Each wrapped layer is cast
 * back to IfcMaterialLayer in input order. The set constructor fills an exIds list that is handed
 * to setData, and only then are the two outputs written. Exceptions are reported as an error
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using Grasshopper.Kernel;

using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMaterialLayerSet : ggGHComp
    {
        public ggCreateIFCMaterialLayerSet()
          : base(IFCGGLib.KtQ + "物料层集", "IfcMaterialLayerSet", "新建IfcMaterialLayerSet",
                IFCGGLib.KpI, IFCGGLib.KtR + "IfcMaterialDefinition")
        { }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }

        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcMaterialLayer", "ML", "物料层", Grasshopper.Kernel.GH_ParamAccess.list);
            pManager.AddTextParameter("Name", "N", "名称", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager[0].Optional = true;
        }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcMaterialLayerSet", "ML", "物料层集", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddNumberParameter("Thickness", "Thk", "Thickness", Grasshopper.Kernel.GH_ParamAccess.item);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            #region
            try
            {
                base.SolveInstance(DA);

                List<GH_IFCMaterialLayer> mls = new List<GH_IFCMaterialLayer>();
                bool flag = DA.GetDataList(0, mls);

                // If the layer list cannot be read, both outputs stay empty and no message is
                // given.
                if (flag)
                {
                    string name = "";
                    // The return value is ignored, so an absent name leaves the empty string in
                    // place.
                    DA.GetData(1, ref name);

                    #region

                    List<IfcMaterialLayer> iMLs = new List<IfcMaterialLayer>(mls.Count);
                    for (int i = 0; i < mls.Count; i++)
                    {
                        // A direct cast is used here, so a wrapped value that is not an
                        // IfcMaterialLayer throws InvalidCastException, and the catch block
                        // reports it as an error.
                        iMLs.Add((IfcMaterialLayer)mls[i].Value);
                    }
                    List<int> exIds = new List<int>();

                    IfcMaterialLayerSet s = new IfcMaterialLayerSet(iMLs, name, "", exIds);
                    #endregion

                    GH_IFCMaterialLayerSet gh_s = new GH_IFCMaterialLayerSet(s);

                    setData(exIds);

                    DA.SetData(0, gh_s);
                    // Thickness is read from the finished set, so it is whatever the
                    // IfcMaterialLayerSet exposes after being built from these layers.
                    DA.SetData(1, s.Thickness);
                }
            }
            catch (Exception exc)
            {
                this.AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error,
                    "文件错误" + exc.Message + exc.StackTrace);
            }
            #endregion
        }


        public override Guid ComponentGuid
        {
            get { return new Guid("a9006f4d-d3ab-41b0-8f4a-b6341380f209"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources._003_IfcMaterialLayerSet;
            }
        }
    }
}
