/*
 * Turns one value into one simple IFC physical quantity, choosing the quantity class from a type
 * keyword. When no keyword is given, the class follows from the kind of measure the value carries.
 * The chosen keyword fixes both the class and the unit source: the model's area, length and volume
 * units, the project's named time and mass units, or none for counts. An unmatched keyword stops
 * with an error and leaves the output empty.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Builds a simple physical quantity of the IFC type named (with none, of the value's kind), with
    /// the model's unit for its kind and the value given.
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

        public override GH_Exposure Exposure => GH_Exposure.senary | GH_Exposure.obscure;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "Name", "名稱。", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "描述。", GH_ParamAccess.item, "");
            pManager.AddTextParameter("IFC 類型名稱", "IFCType",
                "可用在IfcQuantityArea,IfcQuantityCount,IfcQuantityLength,IfcQuantityTime,IfcQuantityVolume,IfcQuantityWeight。", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcValue", "IfcValue",
                "IfcValue or IfcPropertyListValue.", GH_ParamAccess.item);
            // Name and IfcValue are required. Description and the type may stay unconnected, in
            // which case the empty defaults prepared below are kept.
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
                GH_String gh_Name = null;
                IGH_Goo gh_Value = null;
                // If either required input is missing, the component returns with no output and no
                // message.
                if (!DA.GetData(0, ref gh_Name) || !DA.GetData(3, ref gh_Value))
                    return;
                // The number is the IfcValue's (a measure or simple value), or a plain number's.
                IfcValue value = gh_Value is IGH_IFCValue ? ((IGH_IFCValue)gh_Value).IfcValue : null;
                double number = Convert.ToDouble(value != null ? value.Value : gh_Value.ScriptVariable());
                GH_String gh_Description = new GH_String("");
                GH_String gh_Type = new GH_String("");
                DA.GetData(1, ref gh_Description);
                DA.GetData(2, ref gh_Type);
                // With no type, the kind follows from the value: an area measure gives an area quantity.
                if (string.IsNullOrEmpty(gh_Type.Value))
                    gh_Type.Value = value is IfcAreaMeasure ? IfcQuantityArea.AreaKeyWord
                        : value is IfcCountMeasure || value is IfcInteger ? IfcQuantityCount.CountKeyWord
                        : value is IfcLengthMeasure || value is IfcPositiveLengthMeasure ? IfcQuantityLength.LengthKeyWord
                        : value is IfcTimeMeasure ? IfcQuantityTime.TimeKeyWord
                        : value is IfcVolumeMeasure ? IfcQuantityVolume.VolumeKeyWord : "";
                var m = GHConstants.ifcModel;
                var ids = new System.Collections.Generic.List<int>();
                IfcPhysicalQuantity quantity;
                // Counts have no unit; time and weight take the project's units, when there is one.
                var units = m.Project == null ? null : m.Project.UnitAssignment;
                // The comparison ignores case, so a typed keyword matches in any capitalization.
                // The keywords are tested in a fixed order, and the first match wins.
                if (string.Compare(gh_Type.Value, IfcQuantityArea.AreaKeyWord, true) == 0)
                    quantity = new IfcQuantityArea(m, gh_Name.Value, gh_Description.Value, m.AreaUnit, number, "", ids);
                else if (string.Compare(gh_Type.Value, IfcQuantityCount.CountKeyWord, true) == 0)
                    quantity = new IfcQuantityCount(m, gh_Name.Value, gh_Description.Value, null, number, "", ids);
                else if (string.Compare(gh_Type.Value, IfcQuantityLength.LengthKeyWord, true) == 0)
                    quantity = new IfcQuantityLength(m, gh_Name.Value, gh_Description.Value, m.LengthUnit, number, "", ids);
                else if (string.Compare(gh_Type.Value, IfcQuantityTime.TimeKeyWord, true) == 0)
                    quantity = new IfcQuantityTime(m, gh_Name.Value, gh_Description.Value, units == null ? null : units.FindNamedUnit(IfcUnitEnum.TIMEUNIT), number, "", ids);
                else if (string.Compare(gh_Type.Value, IfcQuantityVolume.VolumeKeyWord, true) == 0)
                    quantity = new IfcQuantityVolume(m, gh_Name.Value, gh_Description.Value, m.VolumeUnit, number, "", ids);
                else if (string.Compare(gh_Type.Value, QuantityWeight.WeightKeyWord, true) == 0)
                    quantity = new QuantityWeight(m, gh_Name.Value, gh_Description.Value, units == null ? null : units.FindNamedUnit(IfcUnitEnum.MASSUNIT), number, "", ids);
                else
                {
                    // Reached for any unmatched keyword. It is also reached when no type was given
                    // and the value was not one of the recognized measures, since inference then
                    // leaves the type empty. For example, a plain number 3 with no type fails here
                    // with an empty type in the message. The same 3 with the length keyword
                    // becomes a length quantity of 3 in the model's length unit.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Runtime Error : IFCType " + gh_Type.Value);
                    return;
                }
                // setData receives the ids list the chosen constructor was given, before the
                // quantity is sent out.
                setData(ids);
                DA.SetData(0, new GH_IFCEntity(quantity));
            }
            catch (Exception e)
            {
                // Exceptions from the number conversion or from any quantity constructor end up
                // here as an error message with the stack trace.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Runtime Error : " + e.Message + e.StackTrace);
            }
        }

        public override Guid ComponentGuid => new Guid("{5a698c1c-3ece-404e-8bae-b9ee1bc1ec51}");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qgm;
    }
}
