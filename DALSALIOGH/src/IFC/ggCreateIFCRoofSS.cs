/*
 * Builds an IfcRoof from a representation item, optional name text, a container element and an
 * optional roof predefined type, and is hidden from the toolbar. The sequence is: base solve,
 * required representation and container, construction, setData with the IDs list, the container's
 * AddElm, and output 0. The roof-type argument of the IfcRoof constructor is passed as null. The
 * predefined type falls back to NOTDEFINED when input 3 is unconnected.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCRoofSS : ggCreateIFCElementGeneric
    {
        public ggCreateIFCRoofSS()
          : base(ComponentInfo.NamePrefix + nameof(ggCreateIFCRoofSS),
          "Roof", "Create IFC Roof",
               ComponentInfo.Category,
               ComponentInfo.SubCategoryPrefix + Help.OnlineGuide)
        { }

        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden keeps the component off the ribbon tabs, while definitions that already
                // contain it still load through ComponentGuid.
                return GH_Exposure.hidden;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_representation, ParamNames.param_representation, "Representation as a data handler", GH_ParamAccess.item);
            pManager.AddTextParameter(ParamNames.param_elementParams, ParamNames.param_elementParams, ParamNames.param_elementParams, GH_ParamAccess.item);
            pManager.AddGeometryParameter(ParamNames.param_Placement, ParamNames.param_Placement, ParamNames.param_Placement, GH_ParamAccess.item);
            pManager.AddParameter(new DALSALIO.GH.IFC.ParamIfcRoofType(), IFC2x3.Keys.ifcRoofType, IFC2x3.Keys.ifcRoofType, IFC2x3.Keys.ifcRoofType, GH_ParamAccess.item);

            // Only the name text and roof type are optional; the representation and container must
            // be connected.
            pManager[1].Optional = pManager[3].Optional = true;

        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_IfcWall, ParamNames.param_IfcWall, ParamNames.param_IfcWall, GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCRepresentationItem ifcRepresentation = null;
            // A missing representation skips the whole build, so no roof is created and nothing is
            // output.
            if (DA.GetData(0, ref ifcRepresentation))
            {

                GH_String ifcObjetType = new GH_String("");

                DA.GetData(1, ref ifcObjetType);

                GH_IFCSpatialStructureElement ifcContainer = null;
                // Without a container the solve ends here, after the name was read but before
                // anything is created.
                if (!DA.GetData(2, ref ifcContainer)) return;
                // NOTDEFINED is set explicitly so it becomes the roof's PredefinedType when
                // nothing is wired to input 3.
                GH_IFCRoofTypeEnum ifcRoofTypeEnum = new GH_IFCRoofTypeEnum(IfcRoofTypeEnum.NOTDEFINED);
                DA.GetData(3, ref ifcRoofTypeEnum);

                List<int> IDs = new List<int>();
                // No roof type object is passed; the shape comes only from PredefinedType.
                IfcRoof ifcRoof = new IfcRoof((IfcProduct)ifcContainer.Value, null, (IfcRepresentationItem)ifcRepresentation.Value, IDs)
                {
                    Guid = getGuid(""),
                    Name = ifcObjetType.Value,
                    PredefinedType = ifcRoofTypeEnum.Value

                };

                var se = new GH_IFCBuildingElement(ifcRoof);


                setData(IDs);

                // AddElm gets the same wrapper object that is set on output 0.
                ifcContainer.AddElm(se);

                DA.SetData(0, se);
            }
        }




        public override Guid ComponentGuid
        {
            // This Guid differs from the one used by ggCreateIFCRoofSS2, so Grasshopper treats the
            // two roof components as separate types.
            get { return new Guid(ComponentGuids.RoofSS); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.RoofIcon;
            }
        }
    }
}
