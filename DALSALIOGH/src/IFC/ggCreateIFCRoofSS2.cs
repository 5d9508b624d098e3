/*
 * Builds an IfcRoof from a representation item, an optional name, a container element and an
 * optional roof type object rather than a predefined-type enum, and is hidden from the toolbar.
 * The name is read straight into a string. When given, the roof type is handed to the IfcRoof
 * constructor as an IfcRoofType, and no PredefinedType is set here. The component needs inputs 0
 * and 2, passes the constructor's IDs list to setData, registers the wrapped roof with the
 * container through AddElm, and sets it on output 0.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCRoofSS2 : ggCreateIFCElementGeneric
    {
        public ggCreateIFCRoofSS2()
          : base(ComponentInfo.NamePrefix + nameof(ggCreateIFCRoofSS2),
          "Roof", "Create IFC Roof",
               ComponentInfo.Category,
               ComponentInfo.SubCategoryPrefix + Help.OnlineGuide)
        { }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_representation, ParamNames.param_representation, "Representation as a data handler", GH_ParamAccess.item);
            pManager.AddTextParameter(ParamNames.param_elementParams, ParamNames.param_elementParams, ParamNames.param_elementParams, GH_ParamAccess.item);
            pManager.AddGeometryParameter(ParamNames.param_Placement, ParamNames.param_Placement, ParamNames.param_Placement, GH_ParamAccess.item);
            // This input is generic, so any data can be wired here; SolveInstance reads it as a
            // GH_IFCRoofType.
            pManager.AddGenericParameter(ParamNames.param_SlabType, ParamNames.param_SlabType, ParamNames.param_SlabType, GH_ParamAccess.item);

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
            if (DA.GetData(0, ref ifcRepresentation))
            {

                // The empty default keeps Name as "" when input 1 is unconnected.
                string roofname = "";

                DA.GetData(1, ref roofname);

                GH_IFCSpatialStructureElement ifcContainer = null;
                if (!DA.GetData(2, ref ifcContainer)) return;

                GH_IFCRoofType ifcRoofType = null;
                // If input 3 is empty or cannot convert to GH_IFCRoofType, ifcRoofType stays null.
                DA.GetData<GH_IFCRoofType>(3, ref ifcRoofType);

                List<int> IDs = new List<int>();
                // The as casts yield null instead of throwing. A container value that is not an
                // IfcProduct reaches the constructor as null. So does a roof type value that is
                // not an IfcRoofType, or no roof type at all.
                IfcRoof ifcRoof = new IfcRoof(ifcContainer.Value as IfcProduct, ifcRoofType != null ? ifcRoofType.Value as IfcRoofType : null, (IfcRepresentationItem)ifcRepresentation.Value, IDs)
                {
                    Guid = getGuid(""),
                    Name = roofname

                };

                var se = new GH_IFCBuildingElement(ifcRoof);


                setData(IDs);

                // AddElm receives the same wrapper instance that goes to output 0.
                ifcContainer.AddElm(se);

                DA.SetData(0, se);
            }
        }





        public override Guid ComponentGuid
        {
            // Grasshopper identifies this component in saved files by this Guid, so it must not
            // change.
            get { return new Guid(ComponentGuids.RoofSS2); }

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
