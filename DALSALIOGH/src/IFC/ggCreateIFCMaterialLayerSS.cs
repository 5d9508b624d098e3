/*
 * Grasshopper component, hidden from the toolbar, that creates one IfcMaterialLayer in
 * GHConstants.ifcModel from an optional material, a thickness and a ventilation flag, and outputs
 * it as GH_IFCMaterialLayer. The ids list filled by the layer constructor is passed to setData
 * before the output is set, and exceptions become an error message.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using Grasshopper.Kernel;

using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMaterialLayerSS : ggGHComp
    {
        public ggCreateIFCMaterialLayerSS()
          : base(IFCGGLib.KtQ + "物料层集 - Layer", "IfcMaterialLayer", "新建IfcMaterialLayer",
                IFCGGLib.KpI, IFCGGLib.KtR + "IfcMaterialDefinition")
        { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get
            {
                return Grasshopper.Kernel.GH_Exposure.hidden;
            }
        }

        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {
            // The material is optional, so a layer can be made without one. The ventilation flag
            // defaults to false, while thickness has no default and must be supplied.
            pManager.AddGenericParameter("Material", "Mat", "IfcMaterial", Grasshopper.Kernel.GH_ParamAccess.item); pManager[0].Optional = true;
            pManager.AddNumberParameter("Thickness", "Thk", "厚度", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddBooleanParameter("IsVentilated", "IsVent", "IsVentilated", Grasshopper.Kernel.GH_ParamAccess.item, false);
        }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcMaterialLayer", "ML", "IfcMaterialLayer", Grasshopper.Kernel.GH_ParamAccess.item);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            #region

            try
            {
                base.SolveInstance(DA);

                GH_IFCMaterial mat = null;
                IfcMaterial mtl = null;
                // A missing material leaves mtl null and only raises a warning, and the layer is
                // still built with a null material. If the material's Value is not an IfcMaterial,
                // the as cast also yields null, but no warning is given.
                if (DA.GetData(0, ref mat)) mtl = mat.Value as IfcMaterial;
                else
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "材料无输入, 将以空材料创建Layer!");
                }
                GH_Number thk = null;
                // Without a thickness the solve ends with neither output nor message.
                if (!DA.GetData(1, ref thk)) return;
                GH_Boolean gh_bol = null;
                DA.GetData(2, ref gh_bol);

                #region

                List<int> exIds = new List<int>();

                // The three empty strings and the zero are fixed arguments to the constructor.
                // Input 2 has a default of false, so gh_bol normally holds a value here.
                IfcMaterialLayer layer = new IfcMaterialLayer(GHConstants.ifcModel, mtl, thk.Value,
                  gh_bol.Value, "", "", "", 0, exIds);

                setData(exIds);
                #endregion
                DA.SetData(0, new GH_IFCMaterialLayer(layer));
            }

            catch (Exception exc)
            { this.AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "文件错误" + exc.Message + exc.StackTrace); }

            #endregion
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("2d615762-d16d-46c8-8146-bbc1b16ac0d0"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources._002_IfcMaterialLayerSet;
            }
        }
    }
}
