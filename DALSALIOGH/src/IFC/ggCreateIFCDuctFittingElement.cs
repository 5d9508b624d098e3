/*
 * Builds an IfcDuctFitting element from a representation item, an optional name, a
 * spatial-structure element used as its container, and an optional duct fitting type. The element
 * is output wrapped as GH_IFCElement, and the entity ids gathered while it is built are handed to
 * setData.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCDuctFittingElement : ggGuidComp
    {
        public ggCreateIFCDuctFittingElement() : base(PluginInfo.NamePrefix + "DuctFitting", "Element", "CreateIfcFittingElement", PluginInfo.Category, PluginInfo.SubCategory + "01_Coding") { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Representation", "Rep", "Representation", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "Name ", GH_ParamAccess.item);

            pManager.AddGeometryParameter("Placement", "Pl", "Placement", GH_ParamAccess.item);

            ParamIfcDuctFittingType parasIfcDucFittingTypeType = new ParamIfcDuctFittingType();
            // A custom parameter supplies the fitting type, so users pick it from that parameter
            // rather than typing it.
            pManager.AddParameter(parasIfcDucFittingTypeType, "Type", "T", "Type", GH_ParamAccess.item);

            // The chained assignment makes Name (1) and Type (3) optional; Representation (0) and
            // Placement (2) stay required.
            pManager[1].Optional = pManager[3].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Element", "E", "Element", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCRepresentationItem ghrep = null;
            // Without a representation the component outputs nothing.
            if ((!DA.GetData(0, ref ghrep))) return;

            // Starts as an empty string so the Name property is still set when the optional input
            // is unconnected, since a failed GetData leaves the local unchanged.
            GH_String GH_Name = new GH_String("");
            DA.GetData(1, ref GH_Name);

            GH_IFCSpatialStructureElement GH_SpatialStructure = null;
            // The Placement input is read as a spatial-structure element and is required; it is
            // later cast to IfcProduct and passed as the fitting's first constructor argument.
            if ((!DA.GetData(2, ref GH_SpatialStructure))) return;

            // A default-constructed type is kept when input 3 is empty, so FittingType always
            // receives a value.
            GH_IFCDuctFittingType GH_Type = new GH_IFCDuctFittingType();
            DA.GetData(3, ref GH_Type);

            List<int> entityIds = new List<int>();

            // The object initializer sets Guid, Name and FittingType after the constructor has
            // used the placement and representation.
            IfcElement ifcEle = new IfcDuctFitting((IfcProduct)GH_SpatialStructure.Value, null, (IfcRepresentationItem)ghrep.Value, null, entityIds)
            {
                Guid = getGuid(""),
                Name = GH_Name.Value,

                FittingType = GH_Type.Value
            };
            GH_IFCElement ifcelem = new GH_IFCElement(ifcEle);

            // The collected ids are passed to setData before the element is output.
            setData(entityIds);
            DA.SetData(0, ifcelem);
        }

        public override Guid ComponentGuid { get { return new Guid("f38e0406-fe1f-11e4-b3fd-7b76728c8203"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qfa; } }
    }
}
