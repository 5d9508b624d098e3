/*
 * Grasshopper component that combines a name, an optional description and a list of
 * IfcMaterialProfile items into an IfcMaterialProfileSet, output wrapped in
 * GH_IFCMaterialProfileSet. The name is read first and the list second; if either read fails,
 * nothing is output. The constructor's exIds list goes to setData before the output is written,
 * and exceptions become an error message.
 */
using System;
using System.Collections.Generic;


using System.Windows.Forms;

using Grasshopper.Kernel;

using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMaterialProfileSet : ggGHComp
    {
        public ggCreateIFCMaterialProfileSet()
          : base(IFCGGLib.KtQ + "型材集", "IfcMaterialProfileSet", "新建IfcMaterialProfileSet",
                IFCGGLib.KpI, IFCGGLib.KtR + "IfcMaterialDefinition")
        { }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }

        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name", Grasshopper.Kernel.GH_ParamAccess.item);
            // Only the description has a default; the name and the profile list have none.
            pManager.AddTextParameter("Description", "Desc", "描述", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddGenericParameter("IfcMaterialProfile", "Mat", "IfcMaterialProfile", Grasshopper.Kernel.GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcMaterialProfileSet", "MPS", "IfcMaterialProfileSet", Grasshopper.Kernel.GH_ParamAccess.item);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            #region
            try
            {
                base.SolveInstance(DA);

                string name = ""; string desc = "";

                // A missing name skips everything, including the reads of the description and the
                // profile list.
                if (DA.GetData(0, ref name))
                {
                    DA.GetData(1, ref desc);

                    List<GH_IFCMaterialProfile> mps = new List<GH_IFCMaterialProfile>();
                    if (DA.GetDataList(2, mps))
                    {
                        #region

                        List<int> exIds = new List<int>();

                        IfcMaterialProfileSet s = new IfcMaterialProfileSet(name,
                          mps.ConvertAll(a => (IfcMaterialProfile)a.Value), exIds);
                        // The description is set on the finished object rather than through the
                        // constructor.
                        s.Description = desc;
                        GH_IFCMaterialProfileSet gh_s = new GH_IFCMaterialProfileSet(s);
                        setData(exIds);

                        DA.SetData(0, gh_s);
                        #endregion
                    }
                }
            }
            catch (Exception exc)
            {
                this.AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "文件错误" + exc.Message + exc.StackTrace);
            }
            #endregion
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("02de2d79-ddcb-4065-ad0d-3ea33dfa26b7"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources._007_IfcMaterialProfileSet;
            }
        }
    }
}
