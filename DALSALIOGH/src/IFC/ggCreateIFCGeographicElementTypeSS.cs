/*
 * Grasshopper component, hidden from the toolbar, that creates an IFC geographic element type
 * whose predefined type comes from a dedicated enum input instead of being derived from text. It
 * shares its display name and nickname with ggCreateIFCGeographicElementType but has its own
 * ComponentGuid, which is what Grasshopper uses to tell the two apart. Otherwise the flow is the
 * same: the enum, map and name are required, and GUID and text fields are optional. The type is
 * constructed against IfcCommon.Database, its properties are assigned, setData receives the
 * constructor-filled list, and the result is output as a type product.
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
    
    public class ggCreateIFCGeographicElementTypeSS : ggGuidComp
    {
        
        public ggCreateIFCGeographicElementTypeSS() : 
                base((IfcCommon.NamePrefix + "Create IFC Geographic Element Type"), "CrGeogE", "Create IFC Geographic Element Type", IfcCommon.Category, (IfcCommon.SubCategoryPrefix + "furnish")) {
        }
        
        public override GH_Exposure Exposure {
            get {
                return GH_Exposure.hidden;
            }
        }
        
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            ParamIfcGeographicElementType paramIfcGeographicElementType = new ParamIfcGeographicElementType();
            // The persistent default GH_IFCGeographicElementType means input 0 yields a value when
            // unwired, so the early return below mostly fires for wired inputs that carry no data.
            paramIfcGeographicElementType.PersistentData.Append(new GH_IFCGeographicElementType());
            pManager.AddParameter(paramIfcGeographicElementType, "IFC Geographic Element Type", "t", "IFC Geographic Element Type", GH_ParamAccess.item);
            pManager.AddGenericParameter("MDL", "i", "IFC Representation Map", GH_ParamAccess.item);
            pManager.AddTextParameter("GUID", "g", "Optional IFC GUID", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "n", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Type", "Type", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "t", "Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("uri", "u", "", GH_ParamAccess.item, "");
            // Inputs 2 to 6 are optional. Indices are shifted by one relative to the text-derived
            // variant because the enum input comes first.
            pManager[2].Optional = (pManager[3].Optional = (pManager[4].Optional = (pManager[5].Optional = (pManager[6].Optional = true))));
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGenericParameter("Geographic Type", "t", "IFC Geographic Element Type", GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);
            GH_IFCGeographicElementType geographicType = new GH_IFCGeographicElementType();
            if (!DA.GetData(0, ref geographicType)) {
                return;
            }
            GH_IFCRepresentationMap representationMap = null;
            if (!DA.GetData(1, ref representationMap)) {
                return;
            }
            string text = "";
            string text2 = "";
            string text3 = "";
            string text4 = "";
            string text5 = "";
            DA.GetData(2, ref text);
            // Name, at index 3 here, is required.
            if (!DA.GetData(3, ref text2)) {
                return;
            }
            DA.GetData(4, ref text3);
            DA.GetData(5, ref text4);
            DA.GetData(6, ref text5);
            // Created empty before the constructor, which fills it; setData receives it after all
            // properties are set.
            List<int> list = new List<int>();
            IfcRepresentationMap map = representationMap.Value as IfcRepresentationMap;
            // geographicType.Value is passed directly, so the uri text no longer affects the
            // predefined type and only becomes ElementType.
            IfcGeographicElementType type = new IfcGeographicElementType(IfcCommon.Database, text2, geographicType.Value, list);
            type.Guid = getGuid(text);
            type.Description = text3;
            type.Tag = text4;
            type.ElementType = text5;
            // Exactly one representation map is attached.
            type.RepresentationMaps = new List<IfcRepresentationMap>{map};
            setData(list);
            DA.SetData(0, new GH_IFCTypeProduct(type));
        }
        
        public override Guid ComponentGuid {
            get {
                return new Guid("16BB750A-AB72-4891-80B2-8B89CA63BC7E");
            }
        }
        
        protected override System.Drawing.Bitmap Icon {
            get {
                return DALSALIO.Properties.Resources.qfl;
            }
        }
    }
}
