/*
 * Builds an IfcWall whose identity fields come from an element-parameter input, attaches an
 * optional wall type, and outputs the wall wrapped as a GH_IFCWall. SolveInstance reads input 0 as
 * the containing product, input 1 as element parameters, input 2 as the wall type and input 3 as
 * the representation item. A missing product or representation ends the solve without output. The
 * entity id list passes through the IfcWall constructor to setData. The wall is not passed to
 * addIfcProduct.
 */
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
    public class ggCreateIFCWallSS3 : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCWallSS3 class.
        /// </summary>
        public ggCreateIFCWallSS3()
            : base("Create IfcWall", "Wall",
                "Modify IfcWall",
                "GIGA", "  IfcElement - History")
        {
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar without stopping saved definitions
        /// from loading it.
        /// </summary>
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
            #region --------------------------------------- SetRepresentationItem
            pManager.AddGeometryParameter("Footprint", "F", "Curve that represent 2d extruded hole of wall", GH_ParamAccess.item);

            // The loop body runs once, so the four inputs take indices 0 to 3 in registration
            // order, and SolveInstance reads by these numbers.
            for (int i = 0; i < 1; i++)
            {
                pManager.AddGenericParameter("IfcElemParams", "EP", "..", GH_ParamAccess.item);
                {
                    pManager.AddGenericParameter("Placement", "p", "The location coordinate system for the product", GH_ParamAccess.item);
                    pManager.AddGeometryParameter("Geometry", "c", "IFC geometric representation item.", GH_ParamAccess.item);
                }
            }

            // Inputs 1 and 2 are optional. Inputs 0 and 3 must hold data, or SolveInstance returns
            // before building anything.
            pManager[1].Optional = pManager[2].Optional = true;
            #endregion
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
            base.SolveInstance(DA);

            #region --------------------------------------- SetRepresentationItem
            GH_IFCProduct _productSpatialStructureElement = null;
            if (!DA.GetData(0, ref _productSpatialStructureElement))
            {
                return;
            }

            GH_IFCElemParams _elemParams = new GH_IFCElemParams();
            // When the element-parameter input is unwired, the default instance is used and only
            // its GlobalId is set from getGuid. Wired parameters keep the GlobalId they carry.
            if(!DA.GetData(1, ref _elemParams))
            {
                _elemParams.Value.GlobalId = getGuid();
            }

            GH_IFCWallType _wallType = null;
            IfcWallType _ifcWallType = null;
            if (DA.GetData(2, ref _wallType))
            {
                // This is a direct cast, so a value that is not an IfcWallType throws. With no
                // input, the type stays null and is passed to the constructor as null.
                _ifcWallType = (IfcWallType)_wallType.Value;
            }

            GH_IFCRepresentationItem ifcGeometricObject = null;
            if (!DA.GetData(3, ref ifcGeometricObject))
            {
                return;
            }

            #endregion    

            List<int> entityIds = new List<int>();
            // The overload that takes a wall type. The same entityIds list is later handed to
            // setData.
            IfcWall _wall = new IfcWall((IfcProduct)_productSpatialStructureElement.Value, _ifcWallType, (IfcRepresentationItem)ifcGeometricObject.Value, entityIds);
            
            _wall.GlobalId = _elemParams.Value.GlobalId;
            _wall.Name = _elemParams.Value.Name;
            _wall.Description = _elemParams.Value.Description;
            _wall.ObjectType = _elemParams.Value.ObjectType;
            _wall.Tag = _elemParams.Value.Tag;

            // The wall is wrapped as a GH_IFCWall, where the other wall components in this
            // document output a GH_IFCBuildingElement.
            GH_IFCWall Wall = new GH_IFCWall(_wall);
            setData(entityIds);

            DA.SetData(0, Wall);
        }

        /// <summary>
        /// Grasshopper ties saved instances to this Guid, so changing it stops existing definitions
        /// from finding the component.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("{34e31ab3-57ef-42dc-ac66-35b9812035d6}"); } }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.qdo; }
        }
    }
}
