/*
 * Unpacks an IFC window from a Grasshopper input into nine outputs: text ids, its type product,
 * predefined type, overall height and width, partitioning type, and the opening elements it fills.
 * SolveInstance reads the single input, casts the wrapped value to IfcWindow and writes each
 * output by index, so every SetData index must match the order in RegisterOutputParams. Scalar
 * attributes are written first and the openings list last.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;
using DALSALIO.Properties;
using Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Hidden component that splits an imported window into ids, names, type, overall size,
    /// construction type and the openings it fills.
    /// </summary>
    public class prireVikWindow : ggGHComp
    {
        /// <summary>
        /// Hidden keeps the component off the ribbon; the base call supplies name, nickname,
        /// description, category and subcategory.
        /// </summary>
        public prireVikWindow()
          : base("IFC.Window", "gg_Window", "gg_IFC_Window", ResourceString.CategoryName_IFC, ResourceString.SubCategory_IFC)
        { Hidden = true;}
        public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The window arrives through a geometry parameter and is read back as GH_IFCWindow in
            // SolveInstance.
            pManager.AddGeometryParameter("IfcWindow", "IfcWindow", "IfcWindow", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("GlobalId", "GlobalId", "GlobalId", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "From Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcTypeProduct", "IfcTypeProduct", "From IfcTypeProduct", GH_ParamAccess.item);
            pManager.AddTextParameter("PredefinedType", "PredefinedType", "From PredefinedType", GH_ParamAccess.item);
            pManager.AddNumberParameter("Height", "Height", "Height", GH_ParamAccess.item);
            pManager.AddNumberParameter("Width", "Width", "Width", GH_ParamAccess.item);
            // ConstructionType at index 7 is filled from the window's PartitioningType, not from a
            // separate attribute.
            pManager.AddTextParameter("ConstructionType", "ConstructionType", "ConstructionType", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcOpenings", "IfcOpenings", "From IfcRelFillsElement.RelatingOpeningElement", GH_ParamAccess.list);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCWindow ghIfcWindow = null;
            // GetData returns false when the input is empty, and then no output is written.
            if (DA.GetData(0, ref ghIfcWindow))
            {
                // A null Value passes this cast and ends the solve on the next line with every
                // output empty.
                IfcWindow ifcWindow = (IfcWindow)ghIfcWindow.Value;
                if (ifcWindow == null) return;

                DA.SetData(0, new GH_String(ifcWindow.GlobalId));
                DA.SetData(1, new GH_String(ifcWindow.Name));
                DA.SetData(2, new GH_String(ifcWindow.Description));
                // An untyped window leaves output 3 empty while the later outputs are still
                // written.
                if (ifcWindow.IsTyped) DA.SetData(3, new GH_IFCTypeProduct(ifcWindow.RelatingType));
                // For USERDEFINED the free-text type is shown in place of the enum name.
                DA.SetData(4, new GH_String(ifcWindow.PredefinedType == IfcWindowTypeEnum.USERDEFINED ? ifcWindow.UserDefinedPredefinedType : ifcWindow.PredefinedType.ToString()));
                DA.SetData(5, new GH_Number(ifcWindow.OverallHeight));
                DA.SetData(6, new GH_Number(ifcWindow.OverallWidth));
                // The enum name of PartitioningType is written as text.
                DA.SetData(7, new GH_String(ifcWindow.PartitioningType.ToString()));

                // Outputs 0 to 7 are already set, so a window with no openings still yields its
                // attributes and only output 8 stays empty.
                if (ifcWindow.IfcOpenings == null) return;

                // Capacity equals the entry count, and unlike the wall component no entry is
                // filtered out.
                List<GH_IFCOpeningElement> ghIfcOpenings = new List<GH_IFCOpeningElement>(ifcWindow.IfcOpenings.Count);

                for (int i = 0; i < ifcWindow.IfcOpenings.Count; i++)
                {
                    // Each entry is wrapped through its opening element.
                    ghIfcOpenings.Add(new GH_IFCOpeningElement((IfcOpeningElement)ifcWindow.IfcOpenings[i].Opening));
                }

                // List order follows IfcOpenings.
                DA.SetDataList(8, ghIfcOpenings);
            }
        }
        /// <summary>
        /// The GUID identifies the component in saved definitions, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("7BAD8742-1F02-4BFF-8CFF-1703B279AEE4"); } }
        /// <summary>
        /// The same icon resource is used by the opening element component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon { get { return Resources.IFCWindow; } }
    }
}
