using System;
using System.Collections.Generic;
using System.Linq;

// Grasshopper Related Library
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

// IfcSlab Primitive
using DALSALIO.IFC;

using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Hidden component that builds an IfcSlab from a representation item, an optional name, a
    /// spatial element as placement and an optional slab type, then registers the slab with that
    /// spatial element.
    /// </summary>
    public class ggCreateIFCSlabSS : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCSlabSS class.
        /// </summary>
        public ggCreateIFCSlabSS()
            : base("Create IfcSlab", "Slab",
                "Modify IfcSlab",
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
            // Input order fixes the indices SolveInstance reads: 0 geometry, 1 name, 2 placement,
            // 3 predefined type.
            pManager.AddGeometryParameter("Geometry", "c", "IFC geometric representation item.", GH_ParamAccess.item);// 0

            // The loop runs exactly once, so each parameter inside it is registered a single time.
            for (int i = 0; i < 1; i++)
            {
                pManager.AddTextParameter("Name", "n", "Defining the name part of the predefined class name for a dynamically created object.", GH_ParamAccess.item);// 1
                pManager.AddGeometryParameter("Placement", "p", "The location coordinate system for the product", GH_ParamAccess.item);// 2

                ParamIfcSlabType _slab = new ParamIfcSlabType();
                pManager.AddParameter(_slab, "PredefinedType", "pT", "..", GH_ParamAccess.item);// 3
            }

            // Only name and predefined type are optional; geometry and placement must be supplied
            // or SolveInstance returns without output.
            pManager[1].Optional = pManager[3].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcSlab", "sb", "J", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The base step runs first, before any input is read or any element is created.
            base.SolveInstance(DA);

            #region --------------------------------------- SetRepresentationItem
            GH_IFCRepresentationItem ifcGeometricObject = null;
            if (!DA.GetData(0, ref ifcGeometricObject))
            {
                return;
            }
            #endregion

            // Starts as an empty string so the slab gets an empty name when input 1 is not
            // connected.
            GH_String Name = new GH_String("");
            if (DA.GetData(1, ref Name))
            {}

            GH_IFCSpatialStructureElement _productSpatialStructureElement = null;
            if (!DA.GetData(2, ref _productSpatialStructureElement))
            {
                return;
            }

            // FLOOR is the predefined type used when input 3 supplies nothing.
            GH_IFCSlabTypeEnum PredefinedType = new GH_IFCSlabTypeEnum(IfcSlabTypeEnum.FLOOR);
            if (DA.GetData(3, ref PredefinedType))
            { }

            // Filled by the IfcSlab constructor and handed to setData afterwards, so it must be
            // created fresh on every solve.
            List<int> entityIds = new List<int>();

            // The slab type is passed as null, so only the predefined type classifies the element;
            // each solve gets a new Guid from getGuid.
            IfcSlab _slab = new IfcSlab((IfcProduct)_productSpatialStructureElement.Value, (IfcSlabType)null, (IfcRepresentationItem)ifcGeometricObject.Value, entityIds)
            {
                Guid = getGuid(),
                Name = Name.Value,
                PredefinedType = PredefinedType.Value
            };

            if (_slab == null)
                return;

            GH_IFCBuildingElement Product = new GH_IFCBuildingElement(_slab);
            // Runs after the constructor has filled entityIds, so the recorded indices belong
            // to this slab.
            setData(entityIds);

            // Attaches the slab to its storey or space until ClearData takes it out again.
            addIfcProduct(_productSpatialStructureElement, Product);

            DA.SetData(0, Product);
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Saved definitions match the component by this id, so it must stay unchanged.
            get { return new Guid("{a871eec8-88e0-49fc-9915-4fead388c693}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.qdm; }
        }
    }
}
