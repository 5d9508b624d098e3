/*
 * Builds an element quantity set from up to three length quantities and one volume quantity, all
 * named after the Name input. It relates that set, through its DefinesByProperties relationship,
 * to one IFC object given on the geometry input. Grasshopper runs SolveInstance once per data
 * iteration, and each iteration adds its supplied values into four running sums kept on the
 * component. ClearData zeroes those sums before a new solution. The sums go out on outputs 1 to 4,
 * so each iteration reports totals over every iteration solved so far.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCElementQuantitySS : ggGHComp
    {
        public ggCreateIFCElementQuantitySS()
            : base("IFC: IfcElementQuantity(L*W*H)",
                  "IfcElementQuantity(L*W*H)",
                  "創成IfcElementQuantity物件長X寬X高。",
                  "DALSALIO", "IFC_屬性")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "Name", "名稱, 用於IfcSpatialStructureElement的名稱。", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "描述。", GH_ParamAccess.item, "");
            pManager.AddNumberParameter("Length", "Length", "長度。", GH_ParamAccess.item);
            pManager.AddNumberParameter("Width", "Width", "寬度。", GH_ParamAccess.item);
            pManager.AddNumberParameter("Height", "Height", "高度。", GH_ParamAccess.item);
            pManager.AddNumberParameter("Volume", "Volume", "體積。", GH_ParamAccess.item);
            
            // Only Name and the geometry input stay required. The geometry parameter is added
            // after this assignment, so it sits at index 6 and stays required.
            pManager.get_Param(1).Optional =
                pManager.get_Param(2).Optional =
                pManager.get_Param(3).Optional =
                pManager.get_Param(4).Optional =
                pManager.get_Param(5).Optional = true;
            {
                pManager.AddGeometryParameter("GeometryObject", "GeometryObject", "幾何物件。", GH_ParamAccess.item);
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcPhysicalQuantity(ElementQuantity)", "IfcPhysicalQuantity(ElementQuantity)",
                "HintDataStructure", GH_ParamAccess.item);
            pManager.AddNumberParameter("Length", "Areaum", "長度加總結果。", GH_ParamAccess.item);
            pManager.AddNumberParameter("Width", "Width", "寬加總結果。", GH_ParamAccess.item);
            pManager.AddNumberParameter("Height", "Height", "高加總結果。", GH_ParamAccess.item);
            pManager.AddNumberParameter("Volume", "Volume", "體積加總結果。", GH_ParamAccess.item);
        }

        public override void ClearData()
        {
            // The sums are zeroed before base.ClearData, so a fresh solution starts its totals
            // from zero instead of adding onto the previous run.
            sumLength = sumWidth = sumHeight = sumVolume = 0;
            base.ClearData();
        }

        /// <summary>
        /// These are the only state shared between iterations within one solution.
        /// </summary>
        private double sumLength; 
        private double sumWidth; 
        private double sumHeight; 
        private double sumVolume; 
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                GH_String gh_Name = null;
                // Without a Name, or with no geometry below, the iteration returns before any sum
                // changes or any output is set.
                if (!DA.GetData(0, ref gh_Name))
                    return;
                GH_IFCRoot gh_GeometryObject = new GH_IFCRoot();
                bool hasGeometry = DA.GetData(6, ref gh_GeometryObject);
                if (!hasGeometry)
                    return;
                GH_String gh_Description = new GH_String("");
                GH_Number gh_Length = new GH_Number(0),
                    gh_Width = new GH_Number(0),
                    gh_Height = new GH_Number(0),
                    gh_Volume = new GH_Number(0);
                DA.GetData(1, ref gh_Description);
                var ids = new System.Collections.Generic.List<int>();
                var quantities = new System.Collections.Generic.List<IfcPhysicalQuantity>();
                // A value counts only when supplied. For example, Length 2, 3 and 5 on three
                // iterations makes output 1 read 2, then 5, then 10. An unconnected input leaves
                // its sum unchanged, but the current total is still sent out.
                if (DA.GetData(2, ref gh_Length))
                {
                    sumLength += gh_Length.Value;

                    // Every quantity takes the same Name and only its description suffix differs.
                    // The unit argument is null, and the same ids list is passed to each
                    // constructor.
                    var value = new IfcQuantityLength(GHConstants.ifcModel, gh_Name.Value, gh_Description.Value + "長度加總",
                        null, gh_Length.Value, "", ids);
                    quantities.Add(value);
                }
                DA.SetData(1, new GH_Number(sumLength));

                if (DA.GetData(3, ref gh_Width))
                {
                    sumWidth += gh_Width.Value;

                    var value = new IfcQuantityLength(GHConstants.ifcModel, gh_Name.Value, gh_Description.Value + "長度寬度加總",
                        null, gh_Width.Value, "", ids);
                    quantities.Add(value);
                }
                DA.SetData(2, new GH_Number(sumWidth));

                if (DA.GetData(4, ref gh_Height))
                {
                    sumHeight += gh_Height.Value;

                    var value = new IfcQuantityLength(GHConstants.ifcModel, gh_Name.Value, gh_Description.Value + "長度寬度高加總",
                        null, gh_Height.Value, "", ids);
                    quantities.Add(value);
                }
                DA.SetData(3, new GH_Number(sumHeight));

                if (DA.GetData(5, ref gh_Volume))
                {
                    sumVolume += gh_Volume.Value;

                    var value = new IfcQuantityVolume(GHConstants.ifcModel, gh_Name.Value, gh_Description.Value + "體積加總",
                        null, gh_Volume.Value, "", ids);
                    quantities.Add(value);
                }
                DA.SetData(4, new GH_Number(sumVolume));

                var elementQuantity = new IfcElementQuantity(gh_Name.Value, "", quantities, ids)
                {
                    Description = gh_Description.Value
                };
                // The cast throws when the geometry value is not an IfcObject. The catch then
                // reports it and output 0 stays unset, while the sums already sent remain.
                elementQuantity.DefinesByProperties.AddRelatedObject((IfcObject)gh_GeometryObject.Value);
                var ret = new GH_IFCEntity(elementQuantity);
                // setData receives the ids list that each constructor was given, before the
                // element quantity is written out.
                setData(ids);
                DA.SetData(0, ret);
            }
            catch (Exception e)
            {
                // Any exception becomes an error message on the component, with its message and
                // stack trace, instead of escaping.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Runtime Error : " + e.Message + e.StackTrace);
            }
        }
        public override Guid ComponentGuid => new Guid("{7bad9dde-5980-46fc-9015-53f8b7c1997b}");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qgm;
    }
}
