using System;
using System.Collections.Generic;
using System.Linq;

// Grasshopper Related Library
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

// IfcWall Primitive
using DALSALIO.IFC;

using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Hidden wall variant that takes a predefined type and registers the wall with its spatial
    /// element.
    /// </summary>
    public class ggCreateIFCWallSS : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCWallSS class.
        /// </summary>
        public ggCreateIFCWallSS()
            : base("Create IfcWall", "Wall",
                "Modify IfcWall",
                "GIGA", " IfcElement - History")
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
            // Input order fixes the indices SolveInstance reads: 0 geometry, 1 name, 2 placement,
            // 3 type.
            pManager.AddGeometryParameter("Geometry", "c", "IFC geometric representation item.", GH_ParamAccess.item);// 0

            // The loop runs exactly once, so each parameter inside it is registered a single time.
            for (int i = 0; i < 1; i++)
            {
                pManager.AddTextParameter("Name", "n", "Defining the name part of the predefined class name for a dynamically created object.", GH_ParamAccess.item);// 1
                pManager.AddGeometryParameter("Placement", "p", "The location coordinate system for the product", GH_ParamAccess.item);// 2
            }
            {
                ParamIfcWallType _ifcWallType = new ParamIfcWallType();
                // Persistent default so input 3 yields a value even when nothing is wired in.
                _ifcWallType.PersistentData.Append(new GH_IFCWallTypeEnum());
                pManager.AddParameter(_ifcWallType, "Type", "wT", "Default value NOTDEFINED ", GH_ParamAccess.item); //3
            }
            // Name and type are optional; geometry and placement are required.
            pManager[1].Optional = pManager[3].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcWall", "W", "IfcWall", GH_ParamAccess.item);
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

            GH_String Name = new GH_String("");
            if (DA.GetData(1, ref Name))
            { }

            // The placement must be a spatial structure element so the wall can be added to it
            // below.
            GH_IFCSpatialStructureElement _productSpatialStructureElement = null;
            if (!DA.GetData(2, ref _productSpatialStructureElement))
            {
                return;
            }

            // The parameterless enum wrapper is the fallback when input 3 supplies nothing.
            GH_IFCWallTypeEnum wPredefinedType = new GH_IFCWallTypeEnum();
            if (DA.GetData(3, ref wPredefinedType))
            { }

            List<int> entityIds = new List<int>();
            // The wall type is passed as null, so only the predefined type classifies the wall;
            // each solve gets a new Guid.
            IfcWall wall = new IfcWall((IfcProduct)_productSpatialStructureElement.Value, (IfcWallType)null, (IfcRepresentationItem)ifcGeometricObject.Value, entityIds)
            {Guid = getGuid(), Name = Name.Value, PredefinedType=wPredefinedType.Value
            };

            GH_IFCBuildingElement Wall = new GH_IFCBuildingElement((IfcBuildingElement)wall);
            // Records the indices collected while the wall was constructed.
            setData(entityIds);

            // Registration comes before output, so the parent element holds the wall until
            // ClearData takes it out again.
            addIfcProduct(_productSpatialStructureElement, Wall);
            DA.SetData(0, Wall);
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Saved definitions match the component by this id, so it must stay unchanged.
            get { return new Guid("{ef507ba6-bf06-4b48-a371-5ad267dea3a3}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.qdo; }
        }
    }
}
