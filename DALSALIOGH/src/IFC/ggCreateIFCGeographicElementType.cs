/*
 * Grasshopper component that creates an IFC geographic element type from one representation map, a
 * required name and optional text fields, and outputs it as a type product. The predefined type is
 * not an input. It is derived from the last text input: NOTDEFINED when that input is empty, and
 * USERDEFINED otherwise. A missing map or name ends SolveInstance without output. The integer list
 * filled by the constructor goes to setData after the properties are assigned.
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
    public class ggCreateIFCGeographicElementType : ggGuidComp
    {
        
        public ggCreateIFCGeographicElementType() : 
                base((IfcCommon.NamePrefix + "Create IFC Geographic Element Type"), "CrGeogE", "Create IFC Geographic Element Type", IfcCommon.Category, (IfcCommon.SubCategoryPrefix + "furnish")) {
        }
        
        public override GH_Exposure Exposure {
            get {
                return GH_Exposure.senary;
            }
        }
        
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            pManager.AddGenericParameter("MDL", "i", "IFC Representation Map", GH_ParamAccess.item);
            pManager.AddTextParameter("GUID", "g", "Optional IFC GUID", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "n", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Type", "Type", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "t", "Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("uri", "u", "", GH_ParamAccess.item, "");
            // Only the GUID, Type, Tag and uri inputs are optional; the map (0) and Name (2) must
            // be supplied.
            pManager[1].Optional = (pManager[3].Optional = (pManager[4].Optional = (pManager[5].Optional = true)));
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGenericParameter("Geographic Type", "t", "IFC Geographic Element Type", GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);
            GH_IFCRepresentationMap representationMap = null;
            if (!DA.GetData(0, ref representationMap)) {
                return;
            }
            string text = "";
            string text2 = "";
            string text3 = "";
            string text4 = "";
            string text5 = "";
            DA.GetData(1, ref text);
            // Name has no default value, so an unwired Name stops the component here.
            if (!DA.GetData(2, ref text2)) {
                return;
            }
            DA.GetData(3, ref text3);
            DA.GetData(4, ref text4);
            DA.GetData(5, ref text5);
            // The list is created empty, filled by the IfcGeographicElementType constructor and
            // then handed to setData.
            List<int> list = new List<int>();
            IfcRepresentationMap map = representationMap.Value as IfcRepresentationMap;
            // Example: uri left at its default "" gives NOTDEFINED, while uri "Tree" gives
            // USERDEFINED, and "Tree" is also stored in ElementType below.
            IfcGeographicElementType type = new IfcGeographicElementType(IfcCommon.Database, text2, (string.IsNullOrEmpty(text5) ? IfcGeographicElementTypeEnum.NOTDEFINED : IfcGeographicElementTypeEnum.USERDEFINED), list);
            type.Guid = getGuid(text);
            // As in the furniture type component, the Type input lands in Description and the Tag
            // input in Tag.
            type.Description = text3;
            type.Tag = text4;
            type.ElementType = text5;
            type.RepresentationMaps = new List<IfcRepresentationMap>{map};
            setData(list);
            DA.SetData(0, new GH_IFCTypeProduct(type));
        }
        
        public override Guid ComponentGuid {
            get {
                return new Guid("16BB749A-AB71-4890-80A3-8B89CA62BC8E");
            }
        }
        
        protected override System.Drawing.Bitmap Icon {
            get {
                return DALSALIO.Properties.Resources.qfl;
            }
        }
    }
}
