/*
 * Defines a Grasshopper component that gathers cost attributes from eleven optional inputs and
 * emits one wrapped IfcCostValue created in the shared IFC model. SolveInstance reads the inputs
 * back by the same indices they are registered under, so reordering the registrations would shift
 * every read. Reading stops after the name unless the ApplyToElement input yields a value.
 * Otherwise the remaining inputs fill local defaults, nested cost values are unwrapped from their
 * Grasshopper wrappers, and the new entity is set on the single output before its collected entity
 * ids go to setData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCostValue : ggGHComp
    {
        /// <summary>
        /// Constructor to expose this component to the grasshopper
        /// </summary>
        public ggCreateIFCCostValue()
            : base(IFCResources.IFCCostValueName,
            ggResources.ggNickname_Create, ggResources.ggSubTabName_SVMM,
            IFCResources.IFCTabName, IFCResources.IFCSubTabName_ResourceCost)
        { }

        public override GH_Exposure Exposure
        {
            get
            {
                // Quinary places the component in the fifth section of its subtab panel.
                return GH_Exposure.quinary;
            }
        }
        /// <summary>
        /// Register all input params for this component
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Optional name attribute", GH_ParamAccess.item);
            pManager.AddTextParameter("ApplyToElement", "AP", "Value to Apply To Element like Equipment Cost", GH_ParamAccess.item, "");
            pManager.AddGenericParameter("CostValue", "CV", "Cost value is either IfcMeasureWithUnit or a cost component", GH_ParamAccess.item);
            pManager.AddGenericParameter("UnitBasis", "UB", "IfcMeasureWithUnit, a cost component or expression ", GH_ParamAccess.item);
            pManager.AddGenericParameter("StartDate", "SD", "IfcDateTime", GH_ParamAccess.item);
            pManager.AddGenericParameter("EndDate", "ED", "IfcDateTime", GH_ParamAccess.item);
            pManager.AddTextParameter("Category", "C", "Classification for user defined category", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Source", "S", "Source information describing what was the original source of cost, may be the title of a publication", GH_ParamAccess.item, "");

            // The enum's names fill the input's description text and also label its integer
            // choices. The default of 4 is later cast to the enum member whose value is 4.
            string[] arithemeticEnums = Enum.GetNames(typeof(DALSALIO.IFC.IfcArithmeticOperatorEnum));
            pManager.AddIntegerParameter("ArithmeticOperator", "AO", "ArithmeticOperator : " + string.Join(", ", arithemeticEnums), GH_ParamAccess.item, 4);
            // Index 8 is the ArithmeticOperator input just added, since eight inputs (indices 0 to
            // 7) are registered before it.
            ggGHBasic.AddNamedValues(pManager[8] as Param_Integer, arithemeticEnums);

            pManager.AddGenericParameter("CostValues", "CVs", "List of cost items either simple or complex", GH_ParamAccess.list);
            pManager.AddGenericParameter("IFCObjectReference", "IFC", "Allows cost items to be attached to base or kernel of other IFC elements.", GH_ParamAccess.list);

            // All inputs, indices 0 to 10, are marked optional.
            pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[3].Optional =
                pManager[4].Optional = pManager[5].Optional =
                pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = pManager[9].Optional =
                pManager[10].Optional = true;

        }
        /// <summary>
        /// Register all output params for this component
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // This is the single item output. It holds a GH_IFCCostValue wrapper and is written
            // only when ApplyToElement yields a value.
            pManager.AddGenericParameter("CostValue", "CV", "CostValue", GH_ParamAccess.item);
        }
        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            string name = "";
            string element = "";
            IfcValue inputcostValue = null;
            GH_IFCMeasureWithUnit unitBasis = null;
            // When no date is supplied, DateTime.MinValue is what reaches the IfcCostValue
            // constructor.
            GH_Time startDate = new GH_Time(DateTime.MinValue);
            GH_Time endDate = new GH_Time(DateTime.MinValue);
            string category = "";
            string source = "";
            int ippool = 0;
            // Stays NONE when input 8 yields nothing. Otherwise the integer is cast directly, so
            // for example 4 becomes the member whose underlying value is 4.
            IfcArithmeticOperatorEnum _operator = IfcArithmeticOperatorEnum.NONE;

            List<GH_IFCCostValue> icostValues = new List<GH_IFCCostValue>();

            DA.GetData(0, ref name);
            // Every read after the name depends on this one. If ApplyToElement yields no value,
            // nothing is set on the output for this solve.
            if (DA.GetData(1, ref element))
            {
                DA.GetData(2, ref inputcostValue);
                DA.GetData(3, ref unitBasis);
                DA.GetData(4, ref startDate);
                DA.GetData(5, ref endDate);
                DA.GetData(6, ref category);
                DA.GetData(7, ref source);

                if (DA.GetData(8, ref ippool))
                {
                    try
                    {
                        _operator = (DALSALIO.IFC.IfcArithmeticOperatorEnum)ippool;
                    }
                    catch (Exception) { }
                }

                // Each wrapper's Value is later cast to IfcCostValue. An empty list gives the new
                // entity no nested cost values.
                DA.GetDataList(9, icostValues);
                // entityIds is handed to the IfcCostValue constructor and then to setData, so setData
                // only runs after construction.
                List<int> entityIds = new List<int>();
                // The entity is created against the shared Grasshopper model.
                DA.SetData(0, new GH_IFCCostValue(new global::DALSALIO.IFC.IfcCostValue(
                    GHConstants.ifcModel, name, element, inputcostValue,
                    unitBasis == null ? null : (IfcMeasureWithUnit)unitBasis.Value,
                    (DateTime)startDate.Value, (DateTime)endDate.Value, category, source, _operator,
                    icostValues.ConvertAll<DALSALIO.IFC.IfcCostValue>(x => (DALSALIO.IFC.IfcCostValue)x.Value), entityIds)));
                setData(entityIds);
            }
        }
        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.ggCreateIFCCostValueComp;
            }
        }
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper matches components in saved definitions to this type through this fixed
            // value, so a different value would leave existing placements unresolved.
            get { return new Guid("a54de5e2-cdbb-409c-962f-3bccd477647f"); }
        }
    }
}
