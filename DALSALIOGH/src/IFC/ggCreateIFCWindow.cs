using System;
using System.Collections.Generic;
using System.Linq;

// Grasshopper Related Library
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

// IfcWindow Primitive
using DALSALIO.IFC;

using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Hidden component that builds an IfcWindow with no window type and registers it with its
	/// spatial element.
	/// </summary>
	public class ggCreateIFCWindow : ggCreateIFCElementGeneric
	{
		/// <summary>
		/// Initializes a new instance of the ggCreateIFCWindow class.
		/// </summary>
		public ggCreateIFCWindow()
			: base("Create IfcWindow", "Window",
			"Modify IfcWindow",
			"GIGA", "  IfcElement - History")
		{
		}

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

		/// <summary>
		/// Registers all the input parameters for this component.
		/// </summary>
		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{
            // Index 0 holds the representation item and is required.
            pManager.AddGeometryParameter("Geometry", "F", "Curve that represent 2d extruded hole of Window", GH_ParamAccess.item); // 0
            pManager.AddTextParameter("Name", "n", "Defining the name part of the predefined class name for a dynamically created object.", GH_ParamAccess.item); // 1
            // Only the name is optional; geometry and placement are required.
            pManager[1].Optional = true;
            pManager.AddGeometryParameter("Placement", "p", "The location coordinate system for the product", GH_ParamAccess.item); // 2
		}

		/// <summary>
		/// Registers all the output parameters for this component.
		/// </summary>
		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IfcWindow", "W", "IfcWindow", GH_ParamAccess.item);
		}

		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		/// <param name="DA">The DA object can be used to retrieve data from input parameters and 
		/// to store data in output parameters.</param>
		protected override void SolveInstance(IGH_DataAccess DA)
		{ 
			// The base step runs before inputs are read.
			base.SolveInstance(DA);

			#region --------------------------------------- SetRepresentationItem
			GH_IFCRepresentationItem ifcGeometricObject = null;
			if (!DA.GetData(0, ref ifcGeometricObject))
			{
				return;
			}
			#endregion    

			// An empty name is used when input 1 is not connected.
			GH_String Name = new GH_String("");
			if (DA.GetData(1, ref Name))
			{ }

            GH_IFCSpatialStructureElement _productSpatialStructureElement = null;
            if (!DA.GetData(2, ref _productSpatialStructureElement))
            {                
                return;
            }

			// The IfcWindow constructor fills this list, and setData consumes it afterwards.
			List<int> entityIds = new List<int>();
            // The window type is passed as null, so only the geometry and the parent define the
            // window; each solve gets a new Guid.
            IfcWindow wall = new IfcWindow((IfcProduct)_productSpatialStructureElement.Value, (IfcWindowType)null, (IfcRepresentationItem)ifcGeometricObject.Value, entityIds)
			{
				Guid = getGuid(),
				Name = Name.Value
			};

            GH_IFCBuildingElement Window = new GH_IFCBuildingElement((IfcBuildingElement)wall);
            // Records the indices collected while the window was constructed.
            setData(entityIds);

            // Attaches the window to its storey or space before it is output.
            addIfcProduct(_productSpatialStructureElement, Window);

            DA.SetData(0, Window);
		}

		/// <summary>
		/// Gets the unique ID for this component.
		/// </summary>
		public override Guid ComponentGuid
        {
            // Saved definitions match the component by this id, so it must stay unchanged.
            get { return new Guid("{547f3e40-b631-42d3-812d-4ab15322e5d9}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.qdp; }
        }
	}
}
