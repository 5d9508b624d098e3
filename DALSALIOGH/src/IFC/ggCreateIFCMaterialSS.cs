/*
 * Creates an IFC material in the current STP model from a name alone and outputs it wrapped for
 * Grasshopper. It shares its display name and nickname with the full material component but is
 * hidden from the toolbar. SolveInstance reads the name, builds the material, records the entity
 * keys and sets the output.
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

    /// <summary>
    /// Hidden variant of the material definition that takes only a name.
    /// </summary>
    public class ggCreateIFCMaterialSS : ggGHComp
    {

        public ggCreateIFCMaterialSS()
          : base("IFC - 材料定義", "CrIFCMat", "単一の材料であるか、構成に従って複数のレイヤの集合であるかを定義する材料を定義します", "GHIFC", "1.煉瓦-ジオメトリー")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }
      
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("MaterialName", "N", Messages.cfp, GH_ParamAccess.item);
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
                // Without a name the method returns before any material is created, which leaves
                // the output empty.
                if (!DA.GetData(0, ref name)) return;
                // The list starts empty and is handed to the IfcMaterial constructor, and whatever
                // it holds afterwards goes to setData.
                List<int> entityIds = new List<int>();
                // Description and category are always passed as empty strings.
                IfcMaterial mt = new IfcMaterial(Methods.CURRENT_STP_DATA, name,"","",entityIds);
            var tips = new GH_IFCMaterial(mt);
            // Keys are recorded before the output is set, in the same order as the full material
            // component.
            setData(entityIds);
            DA.SetData(0, tips);
            }
            catch (System.Exception ex)
            {
                // An exception from the base call, the constructor or setData becomes an error
                // message on the component, stack trace included, instead of propagating. The
                // output then stays unset.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, Messages.foe + ex.Message + ex.StackTrace);
            }
        }
                
        public override Guid ComponentGuid
        {
            // This GUID differs from the full material component's, so the two are separate
            // components despite sharing names.
            get { return new Guid("{C54C7F31-54EB-438a-82DA-84D9A3AF58CC}"); }
        }
                
        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.CrtIfcMat; }
        }
    }
}
