/*
 * Builds an IFC bounded-value property from a required name plus an optional identifier, set
 * point, upper limit, lower limit and unit, and outputs it wrapped in GH_IFCPropertyBoundedValue.
 * Each optional value that is absent becomes a null argument to the IfcPropertyBoundedValue
 * constructor, which is given GHConstants.ifcModel. The integer list handed to that constructor is
 * then passed on to setData.
 */
namespace DALSALIO.GH.IFC
{
    using System;
    using System.Collections.Generic;
    using DALSALIO.IFC;
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Types;
    using Rhino.Geometry;

    public class ggCreateIFCPropertyBoundedValue : ggGHComp
    {
        public ggCreateIFCPropertyBoundedValue()
          :base("IFC Property Bounded Value", "IFCBV", "IFC Property Bounded Value", "IFC", "Property")
        {
        }

        public override GH_Exposure Exposure { get { return ggConst.ggExsv; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("名称", "名称", "名称", GH_ParamAccess.item);

            pManager.AddTextParameter("标识", "标识", "标识.标识文本未处理前" + DALSALIO.IFC.Util.processIdentifierMethodExplanation(), GH_ParamAccess.item, "");

            pManager.AddGenericParameter("设定值", "设定值", "设定值", GH_ParamAccess.item);
            pManager.AddGenericParameter("上限值", "上限值", "上限值", GH_ParamAccess.item);
            pManager.AddGenericParameter("下限值", "下限值", "下限值", GH_ParamAccess.item);
            pManager.AddGenericParameter("单位", "单位", "单位", GH_ParamAccess.item);


            // Only the name (index 0) is required, and without it SolveInstance produces no
            // output. The identifier also carries a default of an empty string.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("有界", "有界", "有界值", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_String nameG = null;
            // Seeded with an empty string so idG.Value can be read below even when nothing is
            // fetched into it.
            GH_String idG = new GH_String("");
            bool b = DA.GetData(0, ref nameG);
            if (b)
			{

                bool b2 = DA.GetData(1, ref idG);

                GH_IFCValue setTingV = null, lowerV = null, highV = null;

                DA.GetData(2, ref setTingV);
                // Input 3 is the upper limit and input 4 the lower limit, so highV and lowerV are
                // fetched in that index order.
                DA.GetData(3, ref highV);
                DA.GetData(4, ref lowerV);
                GH_IFCUnit unitG = null;
                DA.GetData(5, ref unitG);

                // The same list instance goes first to the constructor and then to setData.
                List<int> ints = new List<int>();

                // Argument order is set-point, upper, unit, lower.
                IfcPropertyBoundedValue bv =
                    new IfcPropertyBoundedValue(GHConstants.ifcModel, nameG.Value, idG.Value,
                    setTingV==null?null:setTingV.IfcValue, highV == null ? null : highV.IfcValue,
                    unitG == null ? null : unitG.IfcUnit,
                    lowerV == null ? null : lowerV.IfcValue,
                    ints);
                DA.SetData(0, new GH_IFCPropertyBoundedValue(bv));
                // No try/catch surrounds this method, so an exception from the constructor leaves
                // SolveInstance instead of becoming a runtime message as it does in the sibling
                // components.
                setData(ints);

            }

        }

        public override Guid ComponentGuid { get { return new Guid("e3f18fbb-70c3-4b30-a458-4c8832ca46d5"); } }

        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.cwhd; } }
    }
}
