/*
 * Grasshopper component that wraps a model representation in an IFC furnishing element, places it
 * under a given spatial structure element and outputs it. SolveInstance reads the representation
 * and spatial inputs and stops silently if either is missing. It then builds the
 * IfcFurnishingElement with no type object, assigns a GUID and the name, registers the wrapped
 * element with the spatial goo and returns it. The integer list filled by the constructor is
 * handed to setData only after construction.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using GH_IO;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.DALSALIORhino;
using DALSALIO.GH.Structure;
using DALSALIO.IFC;
    
    
namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCFurnishingElement : ggCreateIFCElementGeneric
    {
        
        public ggCreateIFCFurnishingElement() : 
                base((IfcCommon.NamePrefix + "Create IFC Furnishing Element"), "nt", "Create IFC Furnishing Element", IfcCommon.Category, (IfcCommon.SubCategoryPrefix + "furnish")) {
            // Hidden turns off the component's viewport preview by default.
            Hidden = true;
        }
        
        public override GH_Exposure Exposure {
            get {
                // Keeps the component off the toolbar, while saved definitions can still find it
                // through its ComponentGuid.
                return GH_Exposure.hidden;
            }
        }
        
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            pManager.AddGeometryParameter("Rep MDL", "i", "Model Representation", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "n", "", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddGeometryParameter("Spatial", "SS", "IFC Spatial Structure", GH_ParamAccess.item);
            pManager.AddBooleanParameter("WorldCoods.", "A", "Place relative to ifc world coordinate system", GH_ParamAccess.item, false);
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGeometryParameter("IFC Furnishing", "IFCFurnishe", "IFC Furnishing", GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);
            GH_IFCRepresentationItem representation = null;
            if (!DA.GetData(0, ref representation)) {
                return;
            }
            // Starts as an empty string, so an unwired optional Name input leaves the element's
            // name empty rather than null.
            GH_String name = new GH_String("");
            DA.GetData(1, ref name);
            GH_IFCSpatialStructureElement spatial = null;
            if (!DA.GetData(2, ref spatial)) {
                return;
            }
            GH_Boolean worldCoordinates = null;
            DA.GetData(3, ref worldCoordinates);
            // Collects integers from the IfcFurnishingElement constructor, so it must exist before
            // the constructor runs and reach setData only afterwards.
            List<int> list = new List<int>();
            IfcFurnishingElement furnishingElement = new IfcFurnishingElement((IfcProduct)spatial.Value, (IfcFurnishingElementType) null, (IfcRepresentationItem)representation.Value, list);
            furnishingElement.Guid = getGuid("");
            furnishingElement.Name = name.Value;
            GH_IFCElement element = new GH_IFCElement(furnishingElement);
            setData(list);
            // The same GH_IFCElement instance is both added to the spatial goo and sent to the
            // output.
            spatial.AddElement(element);
            DA.SetData(0, element);
        }
        
        public override Guid ComponentGuid {
            get {
                return new Guid("16CC7432-6409-4A21-B15B-DD2EC203C029");
            }
        }
        
        protected override System.Drawing.Bitmap Icon {
            get {
                return DALSALIO.Properties.Resources.qgl;
            }
        }
    }
}
