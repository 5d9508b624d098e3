/*
 * Grasshopper component that builds an IfcMaterialDefinitionRepresentation from an optional
 * identifier and description, one IfcMaterial and a list of styled items, and outputs it wrapped
 * in a GH_IFCEntity. The styled items are first wrapped in an IfcStyledRepresentation, which then
 * goes with the material into the definition representation. Both constructors share one exIds
 * list, which is handed to setData afterwards. Any exception is turned into an error message on
 * the component.
 */
using System;
using System.Collections.Generic;


using System.Windows.Forms;

using Grasshopper.Kernel;

using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMaterialDefinitionRepresentation : ggGHComp
    {
        public ggCreateIFCMaterialDefinitionRepresentation()
          : base(IFCGGLib.KtQ + "渲染", "RenderMaterial",
                "创建IFC Render Representation", IFCGGLib.KpI, IFCGGLib.KtR)
        { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get
            {
                return Grasshopper.Kernel.GH_Exposure.quinary;
            }
        }

        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Identifier", "N", "渲染的Shape的名称", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "Desc", "渲染Shape的描述", GH_ParamAccess.item, "");
            pManager.AddGenericParameter("IfcMaterial", "Mtl", "IfcMaterial", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFCStyledItems", "Sty", "渲染描述的数据", GH_ParamAccess.list);
            // Only the identifier and description are optional. Without a material or readable
            // styled items, the output stays unset.
            pManager[0].Optional = pManager[1].Optional = true;
        }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("DefinitionRepresentation", "DR", "DefinitionRepresentation", GH_ParamAccess.item);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            #region
            try
            {
                base.SolveInstance(DA);

                string name = "", desc = "";

                DA.GetData(0, ref name);
                DA.GetData(1, ref desc);

                GH_IFCMaterial gh_I = null;
                // A missing material ends the solve without a message, so nothing is output.
                if (!DA.GetData(2, ref gh_I)) return;

                List<GH_IFCStyledItem> ghStys = new List<GH_IFCStyledItem>();
                if (DA.GetDataList(3, ghStys))
                {
                    #region

                    // The same exIds list is passed to both constructors, so ids gathered by the
                    // inner IfcStyledRepresentation and by the outer representation end up in one
                    // list before setData receives it. An item whose Value is not an IfcStyledItem
                    // becomes null in the converted list because of the as cast, and the material
                    // likewise becomes null if it is not an IfcMaterial.
                    List<int> exIds = new List<int>(); DA.SetData(0, new GH_IFCEntity(
                      new IfcMaterialDefinitionRepresentation(name, desc, new IfcStyledRepresentation(ghStys.ConvertAll
                        (a => a.Value as IfcStyledItem), exIds), gh_I.Value as IfcMaterial, exIds)));

                    setData(exIds);
                    #endregion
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
            get { return new Guid("d6e5a428-0fd8-4c94-8ec1-19fb2f673a7a"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources._008_IfcMaterialProfileSet;
            }
        }
    }
}
