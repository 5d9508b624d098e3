/*
 * Assembles a property set of up to seven numeric material values, each optional, plus a stress
 * unit that scales three of them. SolveInstance reads every number as a nullable GH_Number and
 * turns each supplied one into an IfcPropertySingleValue named with its input's name key. It
 * collects these in input order and outputs an IfcPropertySet only when at least one value was
 * given. The integer list shared by all constructors is passed to setData before the output is
 * set. No try/catch surrounds the solve, so exceptions propagate to Grasshopper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class ggCreateIFCMaterialSteelCommonPset : ggGHComp
    {
        public ggCreateIFCMaterialSteelCommonPset() : base(aba.hwp + acf.pmp(182004), acf.pmp(181915), acf.pmp(181905), aba.hvy, aba.hwr + acf.pmp(153428)) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.primary | GH_Exposure.obscure; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int _thisYS = pManager.AddNumberParameter(acf.pmp(19832), acf.pmp(24073), acf.pmp(181771), GH_ParamAccess.item);
            int _thisFU = pManager.AddNumberParameter(acf.pmp(19828), acf.pmp(112674), acf.pmp(180695), GH_ParamAccess.item);
            int _thisTS = pManager.AddNumberParameter(acf.pmp(19717), acf.pmp(62609), acf.pmp(180613), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(19734), acf.pmp(24066), acf.pmp(180590), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(19750), acf.pmp(112340), acf.pmp(180443), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(19659), acf.pmp(62609), acf.pmp(180340), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(181174), acf.pmp(111861), acf.pmp(181058), GH_ParamAccess.item);
            // The stress parameter receives a default GH_Stress as persistent data. Index 7
            // therefore has a value even when nothing is connected, and it is the one input left
            // non-optional.
            ParamStress oParamStress = new ParamStress();
            oParamStress.PersistentData.Append(new GH_Stress());
            pManager.AddParameter(oParamStress, acf.pmp(180790), acf.pmp(112674), acf.pmp(180790), GH_ParamAccess.item);
            // _thisTS is index 2, so _thisTS + 1 to + 4 cover indices 3 to 6. Together with
            // indices 0 and 1, all seven numeric inputs are optional.
            pManager[_thisYS].Optional = pManager[_thisFU].Optional = pManager[_thisTS].Optional = pManager[_thisTS + 1].Optional = pManager[_thisTS + 2].Optional = pManager[_thisTS + 3].Optional = pManager[_thisTS + 4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(183745), acf.pmp(112340), acf.pmp(181582), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            Grasshopper.Kernel.Types.GH_Number gH_Number_YS = null;
            Grasshopper.Kernel.Types.GH_Number gH_Number_UTS = null;
            Grasshopper.Kernel.Types.GH_Number gH_Number_YM = null;
            Grasshopper.Kernel.Types.GH_Number gH_Number_SM = null;
            Grasshopper.Kernel.Types.GH_Number gH_Number_PR = null;
            Grasshopper.Kernel.Types.GH_Number gH_Number_TE = null;
            Grasshopper.Kernel.Types.GH_Number gH_Number_TC = null;
            // Starting from a new GH_Stress instead of null keeps .Value readable below, even if
            // the unit input yields nothing.
            GH_Stress gH_Number_InputYMasc = new GH_Stress();
            DA.GetData(0, ref gH_Number_YS);
            DA.GetData(1, ref gH_Number_UTS);
            DA.GetData(2, ref gH_Number_YM);
            DA.GetData(3, ref gH_Number_SM);
            DA.GetData(4, ref gH_Number_PR);
            DA.GetData(5, ref gH_Number_TE);
            DA.GetData(6, ref gH_Number_TC);
            DA.GetData(7, ref gH_Number_InputYMasc);

            List<int> intLog_Compps = new List<int>();

            // UnitConv stays 1 for Nmm2; otherwise it is the reciprocal of the unit's pressure
            // factor. An input x is then stored as x / factor, so a factor of 1000 turns 500 into
            // 0.5.
            double UnitConv = 1;
            if (gH_Number_InputYMasc.Value != Units.Stress.Nmm2)
                UnitConv = 1 / Units.GetPressureUnitFactor(gH_Number_InputYMasc.Value);

            List<IfcProperty> lIfcProperty_CommPset = new List<IfcProperty>();
            // UnitConv is applied to indices 0, 1 and 4 only; indices 2, 3, 5 and 6 are stored
            // exactly as entered.
            if (gH_Number_YS != null)
                lIfcProperty_CommPset.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(19832), "", new nIFC.IfcPressureMeasure(gH_Number_YS.Value * UnitConv), null, intLog_Compps));

            if (gH_Number_UTS != null)
                lIfcProperty_CommPset.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(19828), "", new nIFC.IfcPressureMeasure(gH_Number_UTS.Value * UnitConv), null, intLog_Compps));

            // Index 2 is wrapped as IfcReal, while index 3 below becomes an unscaled
            // IfcPressureMeasure. The wrapper type is what each stored property carries.
            if (gH_Number_YM != null)
                lIfcProperty_CommPset.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(19717), "", new IfcReal(gH_Number_YM.Value), null, intLog_Compps));

            if (gH_Number_SM != null)
                lIfcProperty_CommPset.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(19734), "", new IfcPressureMeasure(gH_Number_SM.Value), null, intLog_Compps));

            // Index 4 is scaled like indices 0 and 1 and wrapped as a pressure measure.
            if (gH_Number_PR != null)
                lIfcProperty_CommPset.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(19750), "", new nIFC.IfcPressureMeasure(gH_Number_PR.Value * UnitConv), null, intLog_Compps));

            // Indices 5 and 6 are both stored as plain IfcReal values.
            if (gH_Number_TE != null)
                lIfcProperty_CommPset.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(19659), "", new IfcReal(gH_Number_TE.Value), null, intLog_Compps));

            if (gH_Number_TC != null)
                lIfcProperty_CommPset.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(181174), "", new IfcReal(gH_Number_TC.Value), null, intLog_Compps));

            // With no numeric input connected the list stays empty and the output is left unset,
            // whatever unit was chosen.
            if (lIfcProperty_CommPset.Count > 0)
            {
                GH_IFCPropertySet gHIfcPropertySet = new GH_IFCPropertySet(new IfcPropertySet(acf.pmp(16646), lIfcProperty_CommPset, intLog_Compps));
                setData(intLog_Compps);
                DA.SetData(0, gHIfcPropertySet);
            }
        }

        /// <summary>
        /// Grasshopper matches saved components by this GUID, so changing the value it resolves to
        /// would stop existing definitions from finding this component.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid(acf.pmp(183787)); } }
        protected override System.Drawing.Bitmap Icon => Resources.qfh;
    }

}
