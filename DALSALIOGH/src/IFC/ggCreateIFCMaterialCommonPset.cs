/*
 * Creates a material property entity for a material definition, choosing its form from the export
 * schema held on GHConstants.ifcModel. For IFC2X3_TC1 it reads the three numeric inputs as plain
 * doubles and always builds an IfcExtendedMaterialProperties. For every other schema it reads them
 * as nullable GH_Number wrappers, turns each supplied one into an IfcPropertySingleValue and hands
 * the list to an oa object. The integer list passed through the constructors is given to setData
 * before the output is set. SolveInstance has no try/catch, so exceptions propagate to
 * Grasshopper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Resources = DALSALIO.Properties.Resources;

using DALSALIO.IFC;
using nIFC = DALSALIO.IFC;
using DALSALIO.GH.Structure;


namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMaterialCommonPset : ggGHComp
    {
        public ggCreateIFCMaterialCommonPset() : base(aba.hwp + acf.pmp(186949), acf.pmp(186960), acf.pmp(186991), aba.hvy, aba.hwr + acf.pmp(153428)) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.primary | GH_Exposure.obscure; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int _thisMat = pManager.AddGenericParameter(acf.pmp(151538), acf.pmp(24079), acf.pmp(151538), GH_ParamAccess.item);
            int _thisYM = pManager.AddNumberParameter(acf.pmp(186881), acf.pmp(363), acf.pmp(186897), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(181708), acf.pmp(112340), acf.pmp(181723), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(17016), acf.pmp(9244), acf.pmp(181654), GH_ParamAccess.item);

            // _thisYM is index 1, and _thisMat + 2 and + 3 are indices 2 and 3, so all three
            // numbers are optional. The material at index 0 stays required, and SolveInstance does
            // nothing without it.
            pManager[_thisYM].Optional = pManager[_thisMat + 2].Optional = pManager[_thisMat + 3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(181695), acf.pmp(112340), acf.pmp(181582), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCMaterialDefinition oMatDef = null;
            // When no material can be read, the whole switch is skipped and the output stays
            // empty.
            if (DA.GetData(0, ref oMatDef))
            {
                List<int> intLog_Compps = new List<int>();
                // The schema is read on each solve, so changing the model's export flag changes
                // which branch runs next time.
                Schema currentSchema = GHConstants.ifcModel.ExportFlag;
                switch (currentSchema)
                {
                    case Schema.IFC2X3_TC1:
                        // In this branch a missing numeric input stays 0 and still goes into the
                        // properties, so an absent value and a zero cannot be told apart.
                        double fMatThermCond_Value = 0;
                        double fMatThermMassDens_Value = 0;
                        double fMatYieldStr_Value = 0;
                        DA.GetData(1, ref fMatThermCond_Value);
                        DA.GetData(2, ref fMatThermMassDens_Value);
                        DA.GetData(3, ref fMatYieldStr_Value);

                        // Here the material goes through "as nIFC.IfcMaterial", while the other
                        // branch uses IfcMaterialDefinition. A definition that is not an
                        // IfcMaterial reaches this constructor as null.
                        GH_IFCEntity gHIfcPropertySet = new GH_IFCEntity(new IfcExtendedMaterialProperties(oMatDef.Value as nIFC.IfcMaterial, fMatThermCond_Value, fMatThermMassDens_Value, fMatYieldStr_Value, intLog_Compps));
                        setData(intLog_Compps);
                        DA.SetData(0, gHIfcPropertySet);
                        break;

                    default:
                        {
                            // These wrappers stay null when an input is empty, which is how this
                            // branch skips absent values instead of storing 0.
                            Grasshopper.Kernel.Types.GH_Number gH_Number_MatThermCond_Value = null;
                            Grasshopper.Kernel.Types.GH_Number gH_Number_MatThermMassDens_Value = null;
                            Grasshopper.Kernel.Types.GH_Number gH_Number_MatMatYieldStr_Value = null;
                            DA.GetData(1, ref gH_Number_MatThermCond_Value);
                            DA.GetData(2, ref gH_Number_MatThermMassDens_Value);
                            DA.GetData(3, ref gH_Number_MatMatYieldStr_Value);

                            List<IfcProperty> lIfcProperty_CommPset = new List<IfcProperty>();
                            // Each property reuses the key of its input's name, so the property
                            // and the input share a name. The first two values are wrapped as
                            // IfcReal and the third as IfcPressureMeasure.
                            if (gH_Number_MatThermCond_Value != null)
                                lIfcProperty_CommPset.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(186881), "", new IfcReal(gH_Number_MatThermCond_Value.Value), null, intLog_Compps));

                            if (gH_Number_MatThermMassDens_Value != null)
                                lIfcProperty_CommPset.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(181708), "", new IfcReal(gH_Number_MatThermMassDens_Value.Value), null, intLog_Compps));

                            if (gH_Number_MatMatYieldStr_Value != null)
                                lIfcProperty_CommPset.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(17016), "", new IfcPressureMeasure(gH_Number_MatMatYieldStr_Value.Value), null, intLog_Compps));

                            // With all three numbers empty the list is empty and nothing is
                            // output, even though a material was supplied.
                            if (lIfcProperty_CommPset.Count > 0)
                            {
                                // The empty first argument, the property list and the material
                                // definition go into oa, whose instance becomes the output entity.
                                oa gHIfcMaterialProperties = new oa("", lIfcProperty_CommPset, oMatDef.Value as nIFC.IfcMaterialDefinition, intLog_Compps);
                                setData(intLog_Compps);
                                DA.SetData(0, new GH_IFCEntity(gHIfcMaterialProperties));
                            }
                        }
                        break;
                }
            }
        }

        public override Guid ComponentGuid { get { return new Guid(acf.pmp(181613)); } }
        /// <summary>
        /// The icon is shared with the steel property-set component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Resources.qfh;
    }

}
