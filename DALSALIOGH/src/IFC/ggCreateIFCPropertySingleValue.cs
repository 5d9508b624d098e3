/*
 * Creates an IFC single-value property from a name, an optional identifier, a value and an
 * optional unit, and outputs it as GH_IFCSimpleProperty. The value input is inspected at run time:
 * a GH_IFCMeasureValue, such as the output of the ratio or volume components, is tried first, and
 * a GH_IFCSimpleValue second. Anything else ends the solve with no output and no message. Both
 * paths build IfcPropertySingleValue against GHConstants.ifcModel with a fresh integer list that
 * is then passed to setData, and exceptions are reported as error runtime messages.
 */
namespace DALSALIO.GH.IFC
{
    using System;
    using System.Collections.Generic;
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Types;
    using DALSALIO.IFC;

    public class ggCreateIFCPropertySingleValue : ggGHComp
    {
        public ggCreateIFCPropertySingleValue()
          : base("IFC Property Single Value", "IFCPSV", "IFC Property Single Value", "IFC", "Property")
        {
        }

        public override GH_Exposure Exposure { get { return ggConst.ggExsv; } }

         protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("名称", "名称", "名称", GH_ParamAccess.item);

            pManager.AddTextParameter("标识文本", "标识文本", "标识文本-标识文本未处理前" + DALSALIO.IFC.Util.processIdentifierMethodExplanation(), GH_ParamAccess.item, "");
            pManager.AddGenericParameter("值", "值", "创建值", GH_ParamAccess.item);
            pManager.AddGenericParameter("单位", "单位", "单位", GH_ParamAccess.item);

            // Name (index 0) and value (index 2) are required, the identifier defaults to an empty
            // string, and the unit may be left unconnected.
            pManager[1].Optional = pManager[3].Optional = true;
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
                GH_String name = null;
                GH_String id = new GH_String("");
                bool res = DA.GetData(0, ref name);
                if (res)
                {
                    DA.GetData(1, ref id);
                    //mv和sv只能有一个被赋值
                    IGH_Goo inputObj = null;
                    // Read as IGH_Goo so that either wrapper type can arrive through the one
                    // generic input.
                    if (DA.GetData(2, ref inputObj))
                    {
                        GH_IFCMeasureValue ghMV = inputObj as GH_IFCMeasureValue;
                        if (ghMV != null)
                        {

                            IfcMeasureValue mv = ghMV.Value;
                            IfcNamedUnit iu = null;
                            GH_IFCNamedUnit ghIu = null;
                            if (DA.GetData(3, ref ghIu))
                            {
                                // The as cast leaves iu null when the unit's Value is not an
                                // IfcNamedUnit, so such a unit is passed on as no unit.
                                iu = ghIu.Value as IfcNamedUnit;
                            }
                            List<int> ints = new List<int>();

                            DA.SetData(0, new GH_IFCSimpleProperty(new IfcPropertySingleValue(GHConstants.ifcModel, name.Value, id.Value, mv, iu, ints)));

                            setData(ints);

                            // Returning here keeps the simple-value branch below from running for
                            // a measure value.
                            return;
                        }

                        GH_IFCSimpleValue svGH = inputObj as GH_IFCSimpleValue;
                        if (svGH == null)
                        {
                            // When the input is neither a measure nor a simple value, the output
                            // stays empty and no runtime message is added.
                            return;
                        }
                        IfcSimpleValue sv = svGH.Value;
                        IfcNamedUnit iu2 = null;
                        GH_IFCNamedUnit ghIu2 = null;
                        if (DA.GetData(3, ref ghIu2))
                        {
                            iu2 = ghIu2.Value as IfcNamedUnit;
                        }
                        List<int> ints2 = new List<int>();

                        IfcPropertySingleValue iSingleValue = new IfcPropertySingleValue(GHConstants.ifcModel, name.Value, id.Value, sv, iu2, ints2);

                        // In this branch setData runs before the output is set, the reverse of the
                        // measure branch above.
                        setData(ints2);

                        DA.SetData(0, new GH_IFCSimpleProperty(iSingleValue));
                    }

                }
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "ggCreateIFCPropertySingleValue - ggCreateIFCPropertySingleValue. " + ex.Message + ex.StackTrace);
            }
        }


        public override Guid ComponentGuid { get { return new Guid("59a501d9-95fb-454d-aa0d-b647f03e216d"); } }

        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.cwhd; } }
    }
}
