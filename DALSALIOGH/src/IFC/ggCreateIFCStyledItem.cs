/*
 * A Grasshopper component attaches a list of style assignments to an IFC target and outputs the
 * resulting IfcStyledItem. The style list is required, and the optional geometry input decides the
 * route. A representation item is styled directly; a product creates its own styled item through
 * CreateStyledItem; no geometry gives a styled item built from the active model alone. Any other
 * geometry raises an error.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.GH;
using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using DALSALIO.Properties;


namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCStyledItem : ggGHComp
    {
        public ggCreateIFCStyledItem()
          : base(ComponentSettings.NamePrefix + "Create IFC Styled Item", "ST_Item", "Create an IfcStyledItem entity to overwrite the rendering style of a product.", ComponentSettings.Category, ComponentSettings.SubCategoryPrefix + "04 Style") { }

        public override GH_Exposure Exposure => ComponentExposure.Style;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Registration order fixes the indices SolveInstance reads: 0 geometry, 1 style
            // assignments, 2 name.
            if (pManager.AddGeometryParameter("Geometry", "Geometry", "Add only 3D geometry.", GH_ParamAccess.item) == 0)
            {
                pManager.AddGenericParameter("IfcStyleAssignmentSelect", "?", "?", GH_ParamAccess.list);
                pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item, "");
            }
            // Geometry and name are optional, and only the assignment list must be supplied.
            pManager[0].Optional = pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Styled Item", "Styled Item", "Styled item", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            var pIndList = new List<int>();
            var default_ = new GH_String("");
            var assignments = new List<GH_IFCStyleAssignment>();
            var flag1 = DA.GetDataList(1, assignments);
            // Without assignments the solve ends before the geometry is read, so there is no
            // output and no message.
            if (!flag1)
                return;
            DA.GetData(2, ref default_);
            IGH_Goo dataGoo = null;
            // GetData fails when no geometry arrives, which leads to the else branch and a styled
            // item that is not attached to any representation item.
            if (DA.GetData(0, ref dataGoo))
            {
                if (dataGoo is GH_IFCRepresentationItem)
                {
                    // The representation item is styled with the assignments and the Name input,
                    // which is an empty string by default.
                    var repitem = (IfcRepresentationItem)((GH_IFCRepresentationItem)dataGoo).Value;
                    var ifcStyledItem = new IfcStyledItem(
                        repitem,
                        assignments.ConvertAll(a => a.IfcStyleAssignment),
                        default_.Value,
                        pIndList);

                    setData(pIndList);
                    DA.SetData(0, new GH_IFCStyledItem(ifcStyledItem));
                    
                }
                else
                {
                    if (!(dataGoo is GH_IFCProduct)) {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Unacceptable geometry input.");
                        return;
                    }
                    // The product branch does not pass the Name input. When CreateStyledItem
                    // returns null, nothing is output and setData is not called.
                    var prod = (IfcProduct)((GH_IFCProduct)dataGoo).Value;
                    IfcStyledItem ifcStyledItem = prod.CreateStyledItem(
                        ComponentSettings.ActiveModel,
                        assignments.ConvertAll(a => a.IfcStyleAssignment),
                        pIndList);
                    if (ifcStyledItem != null)
                    {
                        DA.SetData(0, new GH_IFCStyledItem(ifcStyledItem));
                        setData(pIndList);
                    }
                }
            }
            else
            {
                // Built against ComponentSettings.ActiveModel instead of a representation item,
                // with the same assignments and name.
                var ifcStyledItem = new IfcStyledItem(
                  ComponentSettings.ActiveModel,
                  assignments.ConvertAll(a => a.IfcStyleAssignment),
                  default_.Value,
                  pIndList);
                setData(pIndList);
                DA.SetData(0, new GH_IFCStyledItem(ifcStyledItem));
            }           
        }

        public override Guid ComponentGuid => new Guid("6e182d8e-dbb3-42c3-8a13-4bcab9c7b147");
        protected override System.Drawing.Bitmap Icon => Resources.qfe;
    }
}
