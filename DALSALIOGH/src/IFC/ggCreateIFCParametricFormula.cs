/*
 * Grasshopper component that builds an IFC parametric formula from a name, an optional
 * description, two operand lists, an operator picked by integer index, a custom operator text and
 * an outer-parentheses flag. It outputs the formula wrapped in GH_IFCParametricValueSelect.
 * SolveInstance reads the inputs in registration order and stops if the name is missing or the
 * second operand list is empty. The same index list it passes to the formula constructor is handed
 * to setData afterwards.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCParametricFormula : ggGHComp
    {
        public ggCreateIFCParametricFormula() : base(IFCGH.cat2_1, "mkParaFormu", "mkParaFormu", IFCGH.subcat2, IFCGH.doc2_4)
        { }
        
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, though it still loads in existing
        /// definitions.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "De", "Description", GH_ParamAccess.item,"");
            pManager.AddGenericParameter("operand1", "o1", "operand1(GH_IFCParametricValueSelect supported)", GH_ParamAccess.list);
            pManager.AddGenericParameter("operand2", "o2", "operand2(GH_IFCParametricValueSelect supported)", GH_ParamAccess.list);
            // The names come from the enum itself, so the description text and the value list
            // follow the enum's declared order, and the integer index selects a member by that
            // order.
            string[] opeNames =Enum.GetNames(typeof(DALSALIO.IFC.IfcParametricOperatorEnum));
            pManager.AddIntegerParameter("operator", "op", "operator:" + String.Join("/", opeNames), GH_ParamAccess.item, 0);
            // pManager[4] is the operator parameter registered just above, so this index must
            // change if inputs are reordered.
            ggGHBasic.HasValueListsParamAsItems(pManager[4] as Param_Integer, opeNames);
            pManager.AddTextParameter("customOperator", "cop", "Additional custom operator type", GH_ParamAccess.item, "");
            pManager.AddBooleanParameter("hasOuterParentheses", "bo", "hasOuterParentheses", GH_ParamAccess.item, true);
            // Name stays required, and SolveInstance returns early when it is absent.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("ParametricFormula", "paraF", "ParametricFormula", GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            string name = "";
            string description = "";
            List<GH_IFCParametricValueSelect> operand1 = new List<GH_IFCParametricValueSelect>();
            List<GH_IFCParametricValueSelect> operand2 = new List<GH_IFCParametricValueSelect>();
            
            if (!DA.GetData(0, ref name)) return;
            DA.GetData(1, ref description);
            DA.GetDataList(2, operand1);
            DA.GetDataList(3, operand2);
            // Only the second list is checked, so an empty first operand list still produces a
            // formula.
            if (operand2.Count < 1)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Please Input 2 operands!");
                return;
            }
            Int32 tg = 0;
            // With the default of 0, the cast below yields the enum member whose value is 0.
            DA.GetData(4, ref tg);
            DALSALIO.IFC.IfcParametricOperatorEnum opr = DALSALIO.IFC.IfcParametricOperatorEnum.USERDEFINED;
            try { opr = (DALSALIO.IFC.IfcParametricOperatorEnum)tg; } catch (Exception){}
            string custOpr = "";
            DA.GetData(5, ref custOpr);
            bool hasOuterP = true;
            DA.GetData(6, ref hasOuterP);
            List<Int32> indexVal = new List<Int32>();
            // Each operand's Value is cast to IIfcParametricValueSelect, and the formula is bound
            // to the shared dummy model instance.
            DA.SetData(0, new GH_IFCParametricValueSelect(
                new DALSALIO.IFC.IfcParametricFormula(
                    DALSALIO.IFC.STPModelData.dummyInstance, name, description, 
                    operand1.ConvertAll(x => (DALSALIO.IFC.IIfcParametricValueSelect)x.Value), 
                    operand2.ConvertAll(x => (DALSALIO.IFC.IIfcParametricValueSelect)x.Value), opr, custOpr, hasOuterP, indexVal
            )));
            // This is the same list instance given to the constructor above.
            setData(indexVal);
        }

        /// <summary>
        /// Grasshopper identifies the component in saved files by this GUID, so changing it breaks
        /// existing definitions.
        /// </summary>
        public override Guid ComponentGuid => new Guid("E3AE6580-FFEC-4762-AEFC-31A9AA94235D");
        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.qgc;
    }
}
