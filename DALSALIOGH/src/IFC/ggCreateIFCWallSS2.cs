/*
 * Builds an IfcWall from a representation item, a name, a containing product, an optional material
 * and an optional list of property sets, and outputs it as a GH_IFCBuildingElement. SolveInstance
 * runs the base solve first, then needs the geometry at index 0 and the product at index 2, and
 * returns with no output if either is missing. The wall takes its Guid from getGuid and is built
 * with the constructor overload that takes no wall type. Every supplied property set then gets the
 * wall added to its DefinesByProperties relation, and setData receives the entity ids last.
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
    public class ggCreateIFCWallSS2 : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCWallSS2 class.
        /// </summary>
        public ggCreateIFCWallSS2()
            : base("Create IfcWall", "Wall",
                "Modify IfcWall",
                "GIGA", "  IfcElement - History")
        {
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while saved definitions that use it
        /// still load.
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
            pManager.AddGeometryParameter("Geometry", "c", "IFC geometric representation item.", GH_ParamAccess.item);// 0

            // The loop runs once, so the indices follow plain registration order: 0 geometry, 1
            // name, 2 placement, then 3 type, 4 material and 5 property sets below.
            for (int i = 0; i < 1; i++)
            {
                pManager.AddTextParameter("Name", "n", "Defining the name part of the predefined class name for a dynamically created object.", GH_ParamAccess.item);// 1
                pManager.AddGeometryParameter("Placement", "p", "The location coordinate system for the product", GH_ParamAccess.item);// 2
            }
            {
                ParamIfcWallType _ifcWallType = new ParamIfcWallType();
                _ifcWallType.PersistentData.Append(new GH_IFCWallTypeEnum());
                pManager.AddParameter(_ifcWallType, "Type", "wT", "..", GH_ParamAccess.item); //3
                
                pManager.AddGenericParameter("WallMaterial", "wM", "..", GH_ParamAccess.item); // 4

                // List access hands every wired property set to one SolveInstance call as a list,
                // instead of running the component once per item.
                pManager.AddGenericParameter("IfcPropertySet", "IP", "..", GH_ParamAccess.list); // 5
            }
            // Only inputs 0 and 2 are required. The other four may stay unwired.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = true;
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
            if (!DA.GetData(0, ref ifcGeometricObject))
            {
                return;
            }
            #endregion    

            // Name starts as an empty-string GH_String, so an unwired name gives the wall an empty
            // Name rather than null.
            GH_String Name = new GH_String("");
            if (DA.GetData(1, ref Name))
            { }

            GH_IFCProduct _productSpatialStructureElement = null;
            if (!DA.GetData(2, ref _productSpatialStructureElement))
            {
                return;
            }

            GH_IFCWallTypeEnum wPredefinedType = new GH_IFCWallTypeEnum(IfcWallTypeEnum.NOTDEFINED);
            if (DA.GetData(3, ref wPredefinedType))
            { }

            IfcMaterial _ifcMaterial = null;
            GH_IFCMaterial wallMaterial = null;
            // This is a direct cast, so a material value that is not an IfcMaterial throws. With
            // nothing wired, MaterialSelect stays null.
            if(DA.GetData(4, ref wallMaterial))
                _ifcMaterial = (IfcMaterial)wallMaterial.Value;

            List<int> entityIds = new List<int>();
            // This overload takes only the parent, the representation and the entity id list.
            IfcWall wall = new IfcWall((IfcProduct)_productSpatialStructureElement.Value, (IfcRepresentationItem)ifcGeometricObject.Value, entityIds)
            {
                Guid = getGuid(),
                Name = Name.Value,
                MaterialSelect = _ifcMaterial,
            };

            GH_IFCBuildingElement Wall = new GH_IFCBuildingElement((IfcBuildingElement)wall);

            List<GH_IFCPropertySet> _ifcPSet = new List<GH_IFCPropertySet> { };
            // An unwired or empty list skips the loop, and the wall is then linked to no property
            // set.
            if (DA.GetDataList(5, _ifcPSet))
            {
                // Each entry's value is cast to IfcPropertySetDefinition, and the wall is added as
                // a related object of that set's DefinesByProperties relation. A value of any
                // other type makes the cast throw.
                for (int i = 0; i < _ifcPSet.Count; i++)
                    ((IfcPropertySetDefinition)_ifcPSet[i].Value).DefinesByProperties.AddRelatedObject(wall);
            }
            // setData comes after the property-set linking and receives the list that was passed
            // to the constructor.
            setData(entityIds);

            DA.SetData(0, Wall);
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper matches saved instances to this component by this Guid, so it must stay
            // fixed.
            get { return new Guid("{521f894e-7f23-43eb-bdfc-ae7397401a02}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.qdo; }
        }
    }
}
