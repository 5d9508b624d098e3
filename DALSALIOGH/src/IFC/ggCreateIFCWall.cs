/*
 * Builds an IfcWall from a representation item, a containing product, optional element parameters,
 * an optional wall type and an optional material, and outputs it as a GH_IFCBuildingElement.
 * SolveInstance calls the base solve first, then needs the geometry and the parent product, and
 * returns without output if either is missing. The identity fields come from the element
 * parameters, or from a getGuid value when none are wired. The entity id list goes to the IfcWall
 * constructor and then to setData. addIfcProduct is not called here, so the parent reaches the
 * wall only through the constructor.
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
    public class ggCreateIFCWall : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCWall class.
        /// </summary>
        public ggCreateIFCWall()
            : base("Create IfcWall", "Wall",
                "Modify IfcWall",
                "GIGA", "  IfcElement - History")
        {
        }

        /// <summary>
        /// Hidden exposure keeps the component off the Grasshopper toolbar, but definitions that
        /// already contain it still load and run.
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
            pManager.AddGeometryParameter("ParentProduct", "P", "Parent IfcProduct (spatial structure element) that contains the wall", GH_ParamAccess.item);

            // The loop body runs once, so registration order alone fixes the indices: 0 parent, 1
            // element params, 2 geometry, 3 wall type, 4 material. SolveInstance reads by these
            // numbers.
            for (int i = 0; i < 1; i++)
            {
                pManager.AddGenericParameter("IfcElemParams", "EP", "..", GH_ParamAccess.item);
                {
                    pManager.AddGeometryParameter("Geometry", "c", "IFC geometric representation item.", GH_ParamAccess.item);
                }
            }
            {
                pManager.AddGenericParameter("WallType", "WT", "..", GH_ParamAccess.item);
                pManager.AddGenericParameter("WallMaterial", "WM", "..", GH_ParamAccess.item);
            }

            // Inputs 0 and 2 stay required, and SolveInstance returns early when either has no
            // data.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = true;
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
            GH_IFCRepresentationItem ifcGeometricObject = null;
            // Geometry is index 2 and is read before the parent, so a missing representation ends
            // the solve before any other input is read.
            if (!DA.GetData(2, ref ifcGeometricObject))
            {
                return;
            }

            GH_IFCElemParams _elemParams = new GH_IFCElemParams();
            // With no element parameters wired, the default instance is used and only its GlobalId
            // is set from getGuid. Wired parameters keep the GlobalId they carry.
            if(!DA.GetData(1, ref _elemParams))
            {
                _elemParams.Value.GlobalId = getGuid();
            }

            GH_IFCProduct _productSpatialStructureElement = null;
            if (!DA.GetData(0, ref _productSpatialStructureElement))
            {
                return;
            }

            #endregion    

            GH_IFCWallType _wallType = null;
            IfcWallType _ifcWallType = null;
            // The as cast leaves the type null when the value is not an IfcWallType. A null type
            // then reaches the constructor, the same as when nothing is wired.
            if (DA.GetData(3, ref _wallType))
                _ifcWallType = _wallType.Value as IfcWallType;

            GH_IFCMaterial wallMaterial = null;
            IfcMaterial _ifcMaterial = null;
            if (DA.GetData(4, ref wallMaterial))
                _ifcMaterial = wallMaterial.Value as IfcMaterial;

            List<int> entityIds = new List<int>();
            // The element fields and the material are copied onto the wall only after the
            // constructor has run with entityIds.
            IfcWall wall = new IfcWall(_productSpatialStructureElement.Value as IfcProduct, _ifcWallType, (IfcRepresentationItem)ifcGeometricObject.Value, entityIds);
            
            wall.GlobalId = _elemParams.Value.GlobalId;
            wall.Name = _elemParams.Value.Name;
            wall.Description = _elemParams.Value.Description;
            wall.ObjectType = _elemParams.Value.ObjectType;
            wall.Tag = _elemParams.Value.Tag;
            wall.MaterialSelect = _ifcMaterial;

            IfcWall _wall = wall;

            GH_IFCBuildingElement Wall = new GH_IFCBuildingElement((IfcBuildingElement)_wall);
            setData(entityIds);

            DA.SetData(0, Wall);
        }

        /// <summary>
        /// Grasshopper identifies saved instances of this component by this Guid, so changing it
        /// stops existing definitions from finding it.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("{6ad5d2ad-ef89-41ae-8e78-ca9e17cb1ed2}"); } }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.qdo; }
        }
    }
}
