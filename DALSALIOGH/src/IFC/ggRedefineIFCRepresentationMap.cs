/*
 * Appends representation items to an existing IfcRepresentationMap in place. The component has no
 * outputs, so its only effect is the change to the incoming map object, which every other holder
 * of that object also sees. The solve stops if either the map or the item list is missing.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino.Collections;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// ggRedefineIFCRepresentationMap                                                                                     
    /// </summary>
    public class ggRedefineIFCRepresentationMap : ggGHComp
    {
        public ggRedefineIFCRepresentationMap() : base(ComponentDefaults.NamePrefix + "RedefineRepresentationMap", "IfRRepMap", "Create an IfcRepresentationMap.", ComponentDefaults.Category, ComponentDefaults.SubCategory + StringData.ComponentFieldCurrentSuffix) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Both inputs are geometry parameters, but SolveInstance reads them as
            // GH_IFCRepresentationMap and GH_IFCRepresentationItem, so the wired data must convert
            // to those wrappers for the reads to succeed.
            pManager.AddGeometryParameter("Representation Map", "Rep Map", "GH IFC Representation Map.", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Representation Items", "RepItems", "GH IFC Geometry or Topology Representation Items.", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {

        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCRepresentationMap map = null;
            if (!DA.GetData(0, ref map)) return;
            List<GH_IFCRepresentationItem> items = new List<GH_IFCRepresentationItem>();
            // An empty item list ends the solve before the map is touched. Each remaining item's
            // Value is then cast directly to IfcRepresentationItem, so every item must hold one.
            if (!DA.GetDataList(1, items)) return;
            (map.Value as IfcRepresentationMap).AddItems(items.ConvertAll(x => (IfcRepresentationItem)x.Value));
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("a014c23b-83f2-4f29-ab51-4a11a1aa5014"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.qdp;
            }
        }
    }
}
