/*
 * Grasshopper component that builds an IfcClassification in the shared GHConstants.ifcModel from
 * text inputs, an optional time and a list of specification links. Source is the only required
 * input. Inputs 1 to 5 are read only after Source succeeds, while the link list at index 6 is
 * always read. The constructor receives an ID list, which is then passed to setData, and the
 * result is wrapped as the single output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIfcClassification : ggGHComp
    {
        public ggCreateIfcClassification() : base(ggGHConst.ggTABNAME+"IFC","IFC值","IFC 分类", ggGHConst.ggCATEGORY, ggGHConst.ggSUBCATEGORY + "\\IFC") { }
        public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Source", "Source", "来源(必须)", GH_ParamAccess.item);
            int edition_parameter_index = pManager.AddTextParameter("Edition", "Edition", "版本", GH_ParamAccess.item, "");
            // This input feeds the valUri variable in SolveInstance, which becomes the
            // constructor's first argument.
            pManager.AddTextParameter("EditionDate", "String", "日期", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "Name", "名称", GH_ParamAccess.item, "");
            pManager.AddGenericParameter("LocationTime", "Time", "发布时间", GH_ParamAccess.item);
            pManager.AddTextParameter("NameUri", "Uri", "结构超链接", GH_ParamAccess.item, "");
            pManager.AddTextParameter("SpecificationUri", "Uri", "规格文档超链接", GH_ParamAccess.list);
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IFC Classification", "IfcCls", "IFC分类", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            string source="";
            string edition = "";
            string valUri = "";
            string name = "";
            string nameUri = "";
            List<string> documentUri = new List<string>();
            // When no time arrives, DateTime.MinValue is what reaches the classification.
            Grasshopper.Kernel.Types.GH_Time valTime = new Grasshopper.Kernel.Types.GH_Time(DateTime.MinValue);
            // If Source yields nothing, the classification is still created, with every text field
            // empty and the time at DateTime.MinValue.
            if(DA.GetData(0, ref source))
            {
                DA.GetData(1, ref edition);
                DA.GetData(2, ref valUri);
                DA.GetData(3, ref name);
                DA.GetData(4, ref valTime);
                DA.GetData(5, ref nameUri);
            }
            // An unconnected list input leaves documentUri empty rather than null.
            DA.GetDataList(6, documentUri);
            List<int> IDs = new List<int>();
            // The argument order differs from the input order: the value read from input 2 goes
            // first, then Name, the time, Source, Edition, NameUri and the link list.
            IfcClassification cls = new IfcClassification(GHConstants.ifcModel, valUri, name, valTime.Value, source, edition, nameUri, documentUri, IDs);
            this.setData(IDs);
            DA.SetData(0, new GH_IFCClassification(cls));
        }
        public override Guid ComponentGuid { get { return new Guid("94034486-dea6-42f2-b8eb-24766d182074"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qgm; } }
    }
}
