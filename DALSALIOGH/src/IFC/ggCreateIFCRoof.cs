/*
 * Builds an IfcRoof from a representation, element parameters, a containing product, and an
 * optional roof type and material. RegisterInputParams fixes five inputs by index, and
 * SolveInstance reads them in another order: representation from 2, element parameters from 1,
 * container from 0, type from 3 and material from 4. A missing representation or container ends
 * the solve with no output. The roof takes its identity and text attributes from the element
 * parameters, its ID list goes to setData, and the wrapped roof is set on the single output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Grasshopper component that builds an IfcRoof from element parameters, an optional roof type
    /// and an optional material.
    /// </summary>
    public class ggCreateIFCRoof : ggCreateIFCElementGeneric
    {
        public ggCreateIFCRoof()
          : base(ComponentInfo.NamePrefix + nameof(ggCreateIFCRoof),
          "Roof", "Create IFC Roof",
               ComponentInfo.Category,
               ComponentInfo.SubCategoryPrefix + Help.OnlineGuide)
        { }

        /// <summary>
        /// Uses ComponentExposure.Default, while the two other roof components return
        /// GH_Exposure.hidden.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return ComponentExposure.Default;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_RoofPrimitive, ParamNames.param_RoofPrimitive, "Roof Primitive Geometry as a data handler", GH_ParamAccess.item);

            pManager.AddGenericParameter(ParamNames.param_ContainedInStructure, ParamNames.param_ContainedInStructure, "The structure containing the slab", GH_ParamAccess.item);
            pManager.AddGeometryParameter(ParamNames.param_representation, ParamNames.param_representation, "Representation as a data handler", GH_ParamAccess.item);
            pManager.AddGenericParameter(ParamNames.param_SlabType, ParamNames.param_SlabType, ParamNames.param_SlabType, GH_ParamAccess.item);
            pManager.AddGenericParameter(ParamNames.param_Material, ParamNames.param_MaterialNick, ParamNames.param_Material, GH_ParamAccess.item);

            // Inputs 1, 3 and 4 may be left empty, so only inputs 0 and 2 must be connected for
            // the solve to build anything.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = true;

        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_IfcWall, ParamNames.param_IfcWall, ParamNames.param_IfcWall, GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCRepresentationItem ifcRepresentation = null;
            // The representation is read from input 2 and decides whether anything is built.
            if (DA.GetData(2, ref ifcRepresentation))
            {
                GH_IFCElemParams Params = new GH_IFCElemParams();
                // Without element parameters, the defaults are kept with a fresh Guid.
                if (!DA.GetData(1, ref Params))
                {
                    Params.Value.Guid = getGuid("");
                }

                GH_IFCProduct ifcContainer = null;
                // Input 0 is read as the containing product; without it the solve stops.
                if (!DA.GetData(0, ref ifcContainer)) return;

                GH_IFCRoofType ifcRoofTypeAsGoo = null;
                // Stays null when input 3 is empty, so the roof is built without a type object.
                IfcRoofType ifcRoofType = null;
                if (DA.GetData(3, ref ifcRoofTypeAsGoo))
                {
                    // The as-casts leave the type or material null when the wrapped value is some
                    // other kind.
                    ifcRoofType = ifcRoofTypeAsGoo.Value as IfcRoofType;
                }

                GH_IFCMaterial ifcMaterialAsGoo = null;
                // Stays null when input 4 is empty, which leaves MaterialSelect unset on the roof.
                IfcMaterial ifcMaterial = null;
                if (DA.GetData(4, ref ifcMaterialAsGoo))
                {
                    ifcMaterial = ifcMaterialAsGoo.Value as IfcMaterial;
                }
                // The same list is handed to the IfcRoof constructor and then to setData, so
                // whatever the constructor puts in it is what setData receives.
                List<int> IDs = new List<int>();
                // The roof is output without being added to its container.
                IfcRoof ifcRoof = new IfcRoof(ifcContainer.Value as IfcProduct, ifcRoofType, (IfcRepresentationItem)ifcRepresentation.Value, IDs)
                {
                    GlobalId = Params.Value.GlobalId,
                    Name = Params.Value.Name,
                    Description = Params.Value.Description,
                    ObjectType = Params.Value.ObjectType,
                    Tag = Params.Value.Tag,
                    MaterialSelect = ifcMaterial
                };

                var se = new GH_IFCBuildingElement(ifcRoof);

                // The IDs are stored before the element is set on the output.
                setData(IDs);

                DA.SetData(0, se);
            }
        }




        /// <summary>
        /// Grasshopper identifies the component by this Guid, so a changed value would no longer
        /// match saved definitions that use this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid(ComponentGuids.Roof); }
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
