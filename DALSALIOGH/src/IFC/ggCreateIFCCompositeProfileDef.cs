/*
 * Combines several IFC profiles into one composite profile inside the current STP model and
 * outputs it. Grasshopper builds the three inputs and one output through RegisterInputParams and
 * RegisterOutputParams, then calls SolveInstance for each solution. SolveInstance reads the name,
 * the profile list and the description, builds the composite profile, and passes the collected
 * entity keys to setData.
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
    /// Builds one composite profile from a list of existing profiles, with a name and optional
    /// description.
    /// </summary>
    public class ggCreateIFCCompositeProfileDef : ggGHComp
    {
        public ggCreateIFCCompositeProfileDef()
          : base("IFC - プロファイルの作成(コンポジット)", "CrtIFCCompPr", "複数のIFCプロファイルからコンポジットのIFCプロファイルを作成します",
          "GHIFC", "1.煉瓦-ジオメトリー")
        { 
        }
        /// <summary>
        /// Quarternary puts the component in the fourth exposure group of its tab panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quarternary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("ProfileName", "N", Messages.cfs, GH_ParamAccess.item);
            // List access hands every connected profile to one SolveInstance call, so they all go
            // into a single composite.
            pManager.AddGenericParameter("Profiles", "P", Messages.cft, GH_ParamAccess.list);
            pManager.AddTextParameter("ProfileDescription", "D", "", GH_ParamAccess.item, "");
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcCompositeProfileDef", "P", Messages.crx, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The base call runs before any inputs are read.
            base.SolveInstance(DA);
            List<GH_IFCProfileDef> profiles = new List<GH_IFCProfileDef>();
            GH_String name = null;
            // Name and profile list are required; if either is missing nothing is output.
            if (!DA.GetData(0, ref name)) return;
            if (!DA.GetDataList(1, profiles)) return;
            // The description defaults to empty when input 2 gives nothing.
            GH_String dscr = new GH_String("");
            DA.GetData(2, ref dscr);
            //------------引き数---------------------
            List<int> entityIds = new List<int>();
            STPModelData tmdlBase = Methods.CURRENT_STP_DATA;
            // Each item is converted with an explicit cast, so an item whose value is not an
            // IfcProfileDef throws InvalidCastException, which this method does not catch. The
            // constructor also receives entityIds, and its contents then go to setData.
            IfcCompositeProfileDef comProfile = new IfcCompositeProfileDef(tmdlBase, name.Value,
                profiles.ConvertAll((x) => { return (IfcProfileDef)x.Value; }), dscr.Value,
                entityIds);//グローバルキー
            DA.SetData(0, new GH_IFCProfileDef(comProfile));
            // Here the keys are recorded after the output is set, the reverse of the order in the
            // material components.
            setData(entityIds);

        }
        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.CrtXC;}
           
        }
        public override Guid ComponentGuid
        {
            // This GUID identifies the component in saved Grasshopper definitions, so changing it
            // detaches existing instances.
            get { return new Guid("{A08E13D8-83BB-4e9a-9498-90B08871ADC0}") ; }
        }

    }


}
