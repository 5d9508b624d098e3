/*
 * Grasshopper component that builds an IfcSIUnit in the shared GHConstants.ifcModel from three
 * integer inputs, each standing for a member of an IFC enum: unit type, SI prefix and unit name.
 * The input tips list the enum names so users can see which number means which. SolveInstance
 * casts each integer to its enum and falls back to the same defaults the inputs declare. It then
 * wraps the unit as the IFCNamedUnit output and passes the ID list given to the IfcSIUnit
 * constructor on to setData.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSIUnit : ggGHComp
    {
        public ggCreateIFCSIUnit() : base(ggGHConst.ggTABNAME + "IFC", "IFC数值", "IFCSIUnit", ggGHConst.ggCATEGORY, ggGHConst.ggSUBCATEGORY + "\\IFC") { }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            {
                string[] enums = Enum.GetNames(typeof(IfcUnitEnum));
                // Each block follows one pattern: the tip text and the per-value tips both come
                // from Enum.GetNames, and the default is the enum member as its integer.
                int a = pManager.AddIntegerParameter("UnitType", "Type", "类型\n" + ggGHBasic.setEnumInputTip(enums), GH_ParamAccess.item, (int)IfcUnitEnum.LENGTHUNIT);
                (pManager[0] as Grasshopper.Kernel.Parameters.Param_Integer).setTipsByArray(enums);
            }
            {
                string[] enums = Enum.GetNames(typeof(IfcSIPrefix));
                pManager.AddIntegerParameter("SIPrefix", "Prefix", "前缀\n" + ggGHBasic.setEnumInputTip(enums), GH_ParamAccess.item, (int)IfcSIPrefix.MILLI);
                (pManager[1] as Grasshopper.Kernel.Parameters.Param_Integer).setTipsByArray(enums);
            }
            {
                string[] enums = Enum.GetNames(typeof(IfcSIUnitName));
                pManager.AddIntegerParameter("Name", "Name", "名称\n" + ggGHBasic.setEnumInputTip(enums), GH_ParamAccess.item, (int)IfcSIUnitName.METRE);
                (pManager[2] as Grasshopper.Kernel.Parameters.Param_Integer).setTipsByArray(enums);
            }

        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IFCNamedUnit", "Unit", "IFCNamedUnit", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            // These match the input defaults, so a failed read gives the same unit as an untouched
            // component: LENGTHUNIT, MILLI, METRE.
            IfcUnitEnum unitType = IfcUnitEnum.LENGTHUNIT;
            IfcSIPrefix prefix = IfcSIPrefix.MILLI;
            IfcSIUnitName name = IfcSIUnitName.METRE;
            // One holder serves all three reads. Each cast sits inside its own successful GetData,
            // so a stale value from an earlier read is never used.
            Grasshopper.Kernel.Types.GH_Integer temp_int = null;
            if (DA.GetData(0, ref temp_int))
            {
                try
                {
                    // A C# cast to an enum does not check range, so an integer such as 999 passes
                    // through as an unnamed IfcUnitEnum value instead of falling back to the
                    // default.
                    unitType = (IfcUnitEnum)temp_int.Value;
                }
                catch (Exception) { }
            }
            if (DA.GetData(1, ref temp_int))
            {
                try
                {
                    prefix = (IfcSIPrefix)temp_int.Value;
                }
                catch (Exception) { }
            }
            if (DA.GetData(2, ref temp_int))
            {
                try
                {
                    name = (IfcSIUnitName)temp_int.Value;
                }
                catch (Exception) { }
            }
            List<int> IDs = new List<int>();

            IfcSIUnit unit = new IfcSIUnit(GHConstants.ifcModel, unitType, prefix, name, IDs);

            DA.SetData(0, new GH_IFCNamedUnit(unit));
            setData(IDs);
        }
        public override Guid ComponentGuid { get { return new Guid("07777192-82df-4d7c-aff9-00c0b9f6f91c"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qgm; } }
    }
}
