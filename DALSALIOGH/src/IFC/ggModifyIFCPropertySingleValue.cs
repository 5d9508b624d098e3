/*
 * Edits an existing IfcPropertySingleValue in place and outputs it rewrapped in a new
 * GH_IFCPropertySingleValue. Only the property input is required. Each optional input that yields
 * data overwrites one field, in the order name, identifier, nominal value, unit, and inputs that
 * give nothing leave their field as it was. Exceptions are caught and reported as error runtime
 * messages.
 */
namespace DALSALIO.GH.IFC
{
    using System;
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Types;
    using DALSALIO.IFC;

    public class ggModifyIFCPropertySingleValue : ggGHComp
    {
        public ggModifyIFCPropertySingleValue()
          : base("Modify IFCPropertyValue ", "ModIFCProSVal", "创建IfcPropertySingleValue,注意使用情况", "IFC", "Property")
        {
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("属性", "属性", "属性", GH_ParamAccess.item);

            pManager.AddTextParameter("名称", "名称", "名称,默认:''", GH_ParamAccess.item);


            pManager.AddTextParameter("标识文本", "标识文本", "标识文本-标识文本未处理前" + DALSALIO.IFC.Util.processIdentifierMethodExplanation(), GH_ParamAccess.item, "");
            pManager.AddGenericParameter("值", "值", "设置值", GH_ParamAccess.item);
            pManager.AddGenericParameter("单位", "单位", "单位", GH_ParamAccess.item);

            // Everything after the property (index 0) is optional, so the component can change any
            // subset of fields.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("属性", "属性", "属性", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                GH_IFCPropertySingleValue inputG = null;
                if (DA.GetData(0, ref inputG))
                {
                    // When the wrapped object is not an IfcPropertySingleValue, input becomes null
                    // and the first field assignment that runs throws, which ends in the catch
                    // below.
                    DALSALIO.IFC.IfcPropertySingleValue input = inputG.Value as DALSALIO.IFC.IfcPropertySingleValue;
                    string name = "";
                    if (DA.GetData(1, ref name))
                    {
                        // An empty name becomes the two-character text '' and any other name is
                        // stripped of every ggConst.STR_Quote occurrence. Both this line and the
                        // identifier step write input.identifier, so when both inputs supply text
                        // the identifier's value is the one kept.
                        input.identifier = string.IsNullOrEmpty(name) ? "''" : name.Replace(ggConst.STR_Quote, "");
                    }
                    string id = "";
                    // The identifier has a default of "", so it is only used when the input is
                    // connected or given a value.
                    if (DA.GetData(2, ref id) && (Params.Input[2].Sources.Count > 0 || !string.IsNullOrEmpty(id)))
                    {
                        input.identifier = string.IsNullOrEmpty(id) ? ("''") : id.Replace(ggConst.STR_Quote, "");
                    }
                    IGH_Goo valueG = null;
                    if (DA.GetData(3, ref valueG))
                    {
                        // A measure value is tried before a simple value, and a value of any other
                        // type leaves NominalValue untouched.
                        GH_IFCMeasureValue mvGH = valueG as GH_IFCMeasureValue;
                        if (mvGH != null)
                        {
                            input.NominalValue = mvGH.Value;
                        }
                        else
                        {
                            GH_IFCSimpleValue svGH = valueG as GH_IFCSimpleValue;
                            if (svGH != null)
                            {
                                input.NominalValue = svGH.Value;
                            }
                        }
                    }
                    GH_IFCNamedUnit unitG = null;
                    if (DA.GetData(4, ref unitG))
                    {
                        // A unit whose Value is an IfcNamedUnit with Index 5 sets UnitIndex to 5,
                        // and any other unit value sets it to 0.
                        input.UnitIndex = unitG.Value is IfcNamedUnit ? unitG.Value.Index : 0;
                    }

                DA.SetData(0, new GH_IFCPropertySingleValue(input));

                }
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "ggCreateIFCPropertySingleValue - ggCreateIFCPropertySingleValue. " + ex.Message + ex.StackTrace);
            }
        }



        public override Guid ComponentGuid { get { return new Guid("62c52baf-00ca-4cce-99cc-33c0f3f2c3ed"); } }

        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.cwhd; } }
    }
}
