/*
 * Grasshopper component that builds an IFC furniture type from a predefined furniture type, one
 * representation map, an optional material and several text fields, and outputs it as a type
 * product. SolveInstance stops without output when the furniture type, representation map or name
 * is absent. The other inputs fall back to empty strings or false. The type is created against
 * IfcCommon.Database with an integer list that the constructor fills and that is passed to setData
 * once the remaining properties are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    
    public class ggCreateIFCFurnitureType : ggGuidComp
    {
        
        public ggCreateIFCFurnitureType() : 
                base((IfcCommon.NamePrefix + "Create IFC Furniture Type"), "FurTpe", "Create IFC Furniture Type", IfcCommon.Category, (IfcCommon.SubCategoryPrefix + "furnish")) {
        }
        
        public override GH_Exposure Exposure {
            get {
                return GH_Exposure.quarternary;
            }
        }
        
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            ParamIfcFurnitureType paramIfcFurnitureType = new ParamIfcFurnitureType();
            // Seeding persistent data with a default GH_IFCFurnitureType lets input 0 supply a
            // value even when it is unwired.
            paramIfcFurnitureType.PersistentData.Append(new GH_IFCFurnitureType());
            pManager.AddParameter(paramIfcFurnitureType, "Element", "t", "Element", GH_ParamAccess.item);
            pManager.AddGenericParameter("MDL", "i", "IFC Representation Map", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material", "IFC Mat", "Material", GH_ParamAccess.item);
            pManager.AddTextParameter("GUID", "g", "Optional IFC GUID", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "n", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Type", "Type", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "t", "Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("uri", "u", "", GH_ParamAccess.item, "");
            pManager.AddBooleanParameter("WorldCoods.", "A", "WorldCoods.", GH_ParamAccess.item, false);
            // Marks inputs 2 to 7 optional through one chained assignment. The map and Name stay
            // required, and input 8 relies on its default of false.
            pManager[2].Optional = (pManager[3].Optional = (pManager[4].Optional = (pManager[5].Optional = (pManager[6].Optional = (pManager[7].Optional = true)))));
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGenericParameter("Furnish Type", "t", "Element", GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);
            GH_IFCFurnitureType furnitureType = new GH_IFCFurnitureType();
            if (!DA.GetData(0, ref furnitureType)) {
                return;
            }
            GH_IFCRepresentationMap representationMap = null;
            if (!DA.GetData(1, ref representationMap)) {
                return;
            }
            IfcMaterialSelect materialSelect = null;
            GH_IFCMaterial material = null;
            // A material whose value is not an IfcMaterialSelect leaves materialSelect null, just
            // as an unwired material does.
            if (DA.GetData(2, ref material)) {
                materialSelect = material.Value as IfcMaterialSelect;
            }
            string text = "";
            string text2 = "";
            string text3 = "";
            string text4 = "";
            string text5 = "";
            DA.GetData(3, ref text);
            // Name (input 4) is the only required text input; without it nothing is output.
            if (!DA.GetData(4, ref text2)) {
                return;
            }
            DA.GetData(5, ref text3);
            DA.GetData(6, ref text4);
            DA.GetData(7, ref text5);
            GH_Boolean onSite = new GH_Boolean(false);
            DA.GetData(8, ref onSite);
            List<int> list = new List<int>();
            IfcRepresentationMap map = representationMap.Value as IfcRepresentationMap;
            // The WorldCoods. boolean picks the assembly place: true gives SITE, and false (the
            // default) gives FACTORY.
            IfcFurnitureType type = new IfcFurnitureType(IfcCommon.Database, text2, (onSite.Value ? IfcAssemblyPlaceEnum.SITE : IfcAssemblyPlaceEnum.FACTORY), furnitureType.Value, list);
            type.Guid = getGuid(text);
            // The input labelled Type fills Description, and the input labelled uri fills
            // ElementType.
            type.Description = text3;
            type.Tag = text4;
            type.ElementType = text5;
            type.MaterialSelect = materialSelect;
            // Exactly one representation map is attached, wrapped in a new list.
            type.RepresentationMaps = new List<IfcRepresentationMap>{map};
            setData(list);
            DA.SetData(0, new GH_IFCTypeProduct(type));
        }
        
        public override Guid ComponentGuid {
            get {
                return new Guid("16CC8F5B-D851-48DC-AFAE-080E89036CED");
            }
        }
        
        protected override System.Drawing.Bitmap Icon {
            get {
                return DALSALIO.Properties.Resources.qgl;
            }
        }
    }
}
