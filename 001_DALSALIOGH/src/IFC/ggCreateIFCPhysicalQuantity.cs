using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Registers inputs for a simple physical quantity. SolveInstance only runs the base step, so
    /// none of these inputs is read and no output is set.
    /// </summary>
    public class ggCreateIFCPhysicalQuantity : ggGHComp
    {
        public ggCreateIFCPhysicalQuantity()
            : base("IFC: IfcPhysicalQuantity",
                  "IfcPhysicalQuantity",
                  "創成IfcPhysicalQuantity物件。",
                  "DALSALIO", "IFC_屬性")
        {
        }

        /// <summary>
        /// Senary combined with obscure places the component in the sixth band and shows it only
        /// when obscure components are displayed.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.senary | GH_Exposure.obscure;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "Name", "名稱。", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "描述。", GH_ParamAccess.item, "");
            pManager.AddTextParameter("IFC 類型名稱", "IFCType",
                "可用在IfcQuantityArea,IfcQuantityCount,IfcQuantityLength,IfcQuantityTime,IfcQuantityVolume,IfcQuantityWeight。", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcValue", "IfcValue",
                "IfcValue or IfcPropertyListValue.", GH_ParamAccess.item);
            // Only Description and IFCType are optional. Name and IfcValue must be supplied before
            // the component will solve.
            pManager.get_Param(1).Optional =
                pManager.get_Param(2).Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcPhysicalQuantity", "IfcPhysicalQuantity",
                "IfcPhysicalSimpleQuantity", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
            }
            catch (Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Runtime Error : " + e.Message + e.StackTrace);
            }
        }

        public override Guid ComponentGuid => new Guid("{5a698c1c-3ece-404e-8bae-b9ee1bc1ec51}");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qgm;
    }
}
