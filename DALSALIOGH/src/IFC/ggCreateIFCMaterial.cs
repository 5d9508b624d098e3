/*
 * A Grasshopper component that builds one IfcMaterial in the current STEP data set
 * (Methods.CURRENT_STP_DATA) from a required name and an optional description and category. It
 * outputs the material wrapped in GH_IFCMaterial. The entity ids filled in during construction are
 * passed to setData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO;
using DALSALIO.IFC;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using Grasshopper.Kernel.Parameters;
using Params = Grasshopper.Kernel.Parameters;
using Grasshopper.GUI.Canvas;

namespace DALSALIO.GH.IFC
{

    public class ggCreateIFCMaterial : ggGHComp
    {
        public ggCreateIFCMaterial()
          : base("IFC - 材料定義", "CrIFCMat", "単一の材料であるか、構成に従って複数のレイヤの集合であるかを定義する材料を定義します", "GHIFC", "1.煉瓦-ジオメトリー")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }
      
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("MaterialName", "N", Messages.cfp, GH_ParamAccess.item);
            // The optional inputs default to empty strings, so a missing description or category
            // becomes an empty string rather than an absent value.
            pManager.AddTextParameter("MaterialDescription", "D", "", GH_ParamAccess.item,"");
            pManager.AddTextParameter("MaterialCategoly", "ctg", "マテリアル分類", GH_ParamAccess.item, "");
            pManager[1].Optional = pManager[2].Optional = true;
        }
               
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcMaterial", "Material", Messages.bjr, GH_ParamAccess.item);
        }
               
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);//大域変数作成	
                string name = "";
                // The name is the only required input. Without it the component returns and leaves
                // the output unset.
                if (!DA.GetData(0, ref name)) return;

                string description = "";
                DA.GetData(1, ref description);
                string tag = "";
                DA.GetData(2, ref tag);
                // The IfcMaterial constructor fills this list with entity ids, and setData then
                // receives the same list.
                List<int> entityIds = new List<int>();
                IfcMaterial mt = new IfcMaterial(Methods.CURRENT_STP_DATA, name, description, tag, entityIds);
            var tips = new GH_IFCMaterial(mt);
            setData(entityIds);
            DA.SetData(0, tips);
            }
            catch (System.Exception ex)
            {
                // Any exception becomes an error message that carries both the exception message
                // and its stack trace. The output stays unset.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, Messages.foe + ex.Message + ex.StackTrace);
            }
        }
                
        public override Guid ComponentGuid
        {
            get { return new Guid("{E4BF4E22-7A35-48fc-8E71-AE53BEA2B3DF}"); }
        }
                
        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.CrtIfcMat; }
        }
    }
}
