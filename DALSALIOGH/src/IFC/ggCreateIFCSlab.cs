/*
 * Builds an IfcSlab from a representation item, optional name text, a container product, an
 * optional slab type, an optional material and an optional list of property sets. SolveInstance
 * stops without output unless inputs 0 and 2 provide data. The slab type defaults to FLOOR and the
 * material to null. After construction, each supplied property set adds the slab through its
 * DefinesByProperties relationship. The IDs list then goes to setData, and the wrapped slab is set
 * on output 0.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSlab : ggCreateIFCElementGeneric
    {
        public ggCreateIFCSlab()
          : base(ComponentInfo.NamePrefix + nameof(ggCreateIFCSlab),
          "Slab",
                    "Create IFC Slab",
               ComponentInfo.Category,
               ComponentInfo.SubCategoryPrefix + Help.OnlineGuide)
        { }

        public override GH_Exposure Exposure
        {
            get
            {
                return ComponentExposure.Default;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_representation, ParamNames.param_representation, "Representation as a data handler", GH_ParamAccess.item);
            pManager.AddTextParameter(ParamNames.param_elementParams, ParamNames.param_elementParams, ParamNames.param_elementParams, GH_ParamAccess.item);
            pManager.AddGeometryParameter(ParamNames.param_Placement, ParamNames.param_Placement, "Address as a data handler", GH_ParamAccess.item);
            pManager.AddParameter(new DALSALIO.GH.IFC.ParamIfcSlabType(), IFC2x3.Keys.ifcSlabType, IFC2x3.Keys.ifcSlabType, IFC2x3.Keys.ifcSlabType, GH_ParamAccess.item);
            // SolveInstance reads this as a GH_IFCMaterial and casts its Value to IfcMaterial, so
            // a value holding anything else throws on that cast.
            pManager.AddGenericParameter("Material", "Material (gg)", "Material", GH_ParamAccess.item);
            // This is the only list-access input, so its property sets are collected with
            // GetDataList rather than GetData.
            pManager.AddGenericParameter(ParamNames.param_PropertySet, ParamNames.param_PropertySet, ParamNames.param_PropertySet, GH_ParamAccess.list);

            // Everything except the representation and the container is optional.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = true;

        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_IfcSlab, ParamNames.param_IfcSlab, ParamNames.param_IfcSlab, GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCRepresentationItem ifcRepresentation = null;
            if (DA.GetData(0, ref ifcRepresentation))
            {
                GH_String ifcObjetType = new GH_String("");

                DA.GetData(1, ref ifcObjetType);

                // The container is read here as a general GH_IFCProduct, not a spatial structure
                // element, and only its Value is used, as the slab's owning product.
                GH_IFCProduct ifcContainer = null;
                if (!DA.GetData(2, ref ifcContainer)) return;
                // FLOOR, not NOTDEFINED, is the slab type when input 3 is left open.
                GH_IFCSlabTypeEnum ifcSlabTypeEnum = new GH_IFCSlabTypeEnum(IfcSlabTypeEnum.FLOOR);
                DA.GetData(3, ref ifcSlabTypeEnum);


                GH_IFCMaterial ifcMaterial = null;
                IfcMaterial ifcMaterialSelect = null;
                // Without a material, MaterialSelect stays null on the slab.
                if (DA.GetData(4, ref ifcMaterial))
                {
                    ifcMaterialSelect = (IfcMaterial)ifcMaterial.Value;
                }

                List<int> IDs = new List<int>();

                // The null second argument means no slab type object is linked; the slab's type
                // comes only from PredefinedType.
                IfcSlab ifcSlab = new IfcSlab((IfcProduct)ifcContainer.Value, null, (IfcRepresentationItem)ifcRepresentation.Value, IDs)
                {
                    Guid = getGuid(""),
                    Name = ifcObjetType.Value,
                    MaterialSelect = ifcMaterialSelect,
                    PredefinedType = ifcSlabTypeEnum.Value

                };

                if (ifcSlab == null) return;

                List<GH_IFCPropertySet> ifcPropertySet = new List<GH_IFCPropertySet>();

                // Every property set in the list gets this slab added to its HasAssociations. The
                // slab that ClearData destroys before a new solve leaves them again.
                if (DA.GetDataList(5, ifcPropertySet))
                {
                    // Each entry's Value is cast to IfcPropertySet, so an item holding anything
                    // else throws and stops the solve before output 0 is set.
                    for (int i = 0; i < ifcPropertySet.Count; i++)
                    {
                        ((IfcPropertySet)ifcPropertySet[i].Value).DefinesByProperties.AddRelatedObject(ifcSlab);
                    }
                }

                var se = new GH_IFCBuildingElement(ifcSlab);
                setData(IDs);
                DA.SetData(0, se);


            }

        }

        public override Guid ComponentGuid
        {
            // Grasshopper matches saved slab components by this Guid, so it must stay stable.
            get { return new Guid(ComponentGuids.Slab); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.SlabIcon;
            }
        }
    }
}
