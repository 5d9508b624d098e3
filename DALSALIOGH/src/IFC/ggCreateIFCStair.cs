using System;
using System.Collections.Generic;
using System.Linq;

// Grasshopper Related Library
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

// IfcStair Primitive
using DALSALIO.IFC;

using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Visible component that builds an IfcStair from a representation item, an optional name, a
    /// spatial element as placement and an optional stair type, and registers the stair with that
    /// element.
    /// </summary>
    public class ggCreateIFCStair : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCStair class.
        /// </summary>
        public ggCreateIFCStair()
            : base("Create IfcStair", "Stair",
                "Modify IfcStair",
                "GIGA", "  IfcElement - History")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary;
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

                ParamIfcStairType _stair = new ParamIfcStairType();
                pManager.AddParameter(_stair, "PredefinedType", "pT", "..", GH_ParamAccess.item);// 3
            }

            // Name and type may be left empty; geometry and placement are required.
            pManager[1].Optional = pManager[3].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcStair", "s", "J", GH_ParamAccess.item);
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
            {}

            GH_IFCSpatialStructureElement _productSpatialStructureElement = null;
            if (!DA.GetData(2, ref _productSpatialStructureElement))
            {
                return;
            }

            // STRAIGHT_RUN_STAIR is the predefined type used when input 3 supplies nothing.
            GH_IFCStairType PredefinedType = new GH_IFCStairType(IfcStairTypeEnum.STRAIGHT_RUN_STAIR);
            if (DA.GetData(3, ref PredefinedType))
            { }

            // The IfcStair constructor fills this list, and setData consumes it afterwards.
            List<int> entityIds = new List<int>();

            // This constructor takes no stair type object, only the parent, the geometry and the
            // index list.
            IfcStair _stair = new IfcStair((IfcProduct)_productSpatialStructureElement.Value, (IfcRepresentationItem)ifcGeometricObject.Value, entityIds)
            {
                Guid = getGuid(),
                Name = Name.Value,
                PredefinedType = PredefinedType.Value
            };

            GH_IFCBuildingElement Product = new GH_IFCBuildingElement(_stair);
            // Must follow construction so the indices filled by the constructor are recorded.
            setData(entityIds);

            // Links the stair to its spatial element until ClearData takes it out again.
            addIfcProduct(_productSpatialStructureElement, Product);

            DA.SetData(0, Product);
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Saved definitions match the component by this id, so it must stay unchanged.
            get { return new Guid("{cf618f4b-323d-4dd1-bc11-6f36330526b4}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.qdn; }
        }
    }
}
