/*
 * Wraps IFC element creation as Grasshopper components. Each class registers a fixed list of
 * inputs, and SolveInstance reads them back by position before building one IFC object (covering,
 * curtain wall, door, footing, member or opening element). Every SolveInstance first calls the
 * shared base SolveInstance, then exits silently if a required geometry input is missing. The IFC
 * object is constructed with an empty entity-id list, which is then passed to the base class
 * setData. The object is wrapped for Grasshopper and written to output 0. Some components also
 * register the wrapper with the incoming storey, and some attach property sets.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Grasshopper interface to creating IfcCovering elements
    /// </summary>
    public class ggCreateIFCCovering : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Passes name, nickname, description, the shared tab name and the "IFC Elements"
        /// subcategory to the base component, which places this covering component on the toolbar.
        /// </summary>
        public ggCreateIFCCovering()
          : base("Cov", "Covering", "Create IFC Covering", dalsaLioConsts.TabName, "IFC Elements")
        {
        }

        public override GH_Exposure Exposure
        {
            // Visibility on the toolbar comes from a shared module setting rather than a fixed
            // level, so it can be changed for several components in one place.
            get { return BlueToBrown_Module.Info.GHExposureSrc; }
        }

        /// <summary>
        /// SolveInstance reads these inputs by index, so the order here fixes their meaning: 0
        /// representation, 1 name, 2 product, 3 covering type, 4 material.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Representation", "R", "IFC Representation", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "Optional name of the element", GH_ParamAccess.item);
            pManager.AddGeometryParameter("IFC Product", "P", "IFC Product", GH_ParamAccess.item);
            pManager.AddParameter(new ParamIfcCoveringType(), "CoveringType", "CT", "CoveringType", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
            // Name, covering type and material are optional; representation and product stay
            // required, so Grasshopper will not solve the component until both are connected.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Element", "E", "IFC Element", GH_ParamAccess.item);
        }

        /// <summary>
        /// Control nests on the required inputs: with no representation or no product nothing is
        /// built and output 0 stays empty.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Call the base version of this function to handle the data Input
            base.SolveInstance(DA);
            GH_IFCRepresentationItem ifcRepresentationItem = null;
            if (DA.GetData(0, ref ifcRepresentationItem))
            {
                // Starts as an empty GH_String so an unconnected optional name still yields Name =
                // "" rather than a null wrapper.
                var name = new GH_String("");
                DA.GetData(1, ref name);
                GH_IFCProduct ifcProduct = null;
                if (DA.GetData(2, ref ifcProduct))
                {
                    // A default covering type is created up front; if input 3 is empty, its
                    // default Value becomes PredefinedType.
                    var coveringType = new GH_IFCCoveringType();
                    DA.GetData(3, ref coveringType);
                    GH_IFCMaterial ghIFCMaterial = null;
                    IfcMaterial material = null;
                    // Material stays null unless input 4 supplies one, so MaterialSelect is only
                    // set when a material is connected.
                    if (DA.GetData(4, ref ghIFCMaterial))
                        material = (IfcMaterial)ghIFCMaterial.Value;
                    // The same list is given to the element constructor and then to setData, so
                    // setData sees whatever the constructor put into it.
                    var entityIds = new List<int>();
                    // The product input is the element's placement parent; the Guid comes from the
                    // base getGuid helper, called with an empty string.
                    IfcCovering ifcCovering = new IfcCovering((IfcProduct)ifcProduct.Value, (IfcRepresentationItem)ifcRepresentationItem.Value, entityIds)
                    {
                        Guid = getGuid(""),
                        Name = name.Value,
                        MaterialSelect = material,
                        PredefinedType = coveringType.Value
                    };

                    GH_IFCBuildingElement ifcBuildingElement = new GH_IFCBuildingElement(ifcCovering);
                    // Runs after the element and its wrapper exist, so the id list is final when
                    // handed to the base class.
                    setData(entityIds);

                    //Set the data
                    DA.SetData(0, ifcBuildingElement);
                }

            }
        }
        /// <summary>
        /// Grasshopper identifies saved component instances by this GUID, so changing it breaks
        /// existing definitions that use this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{f617a220-6680-11e6-8dfd-00234d74afbc}");

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.ifc_covering; }
        }

    }


    /// <summary>
    /// Grasshopper interface to creating IfcCurtainWallGeneric element
    /// </summary>
    public class ggCreateIFCCurtainWallGeneric : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Uses the same name and nickname as ggCreateIFCCurtainWallSS; only the GUID and the
        /// inputs tell the two apart.
        /// </summary>
        public ggCreateIFCCurtainWallGeneric()
          : base("Cur", "Curtain Wall", "Create IFC Curtain Wall", dalsaLioConsts.TabName, "IFC Elements")
        {
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps this component off the toolbar; it can still be found by
            // search and still loads in saved definitions.
            get { return GH_Exposure.hidden; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Representation", "R", "IFC Representation", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "Optional name of the element", GH_ParamAccess.item);
            pManager.AddGeometryParameter("IFC Storey", "S", "IFC Storey", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
            pManager.AddGenericParameter("Property Sets", "PS", "Associated Property Sets", GH_ParamAccess.list);
            // Name, material and property sets are optional; representation and storey are
            // required. Index 3 is material and 4 the property-set list.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Curtain Wall", "C", "IFC CurtainWall", GH_ParamAccess.item);
        }

        /// <summary>
        /// Unlike the covering, the parent here is read as a spatial structure element and the new
        /// wall is also registered with it.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Call the base version of this function to handle the data Input
            base.SolveInstance(DA);
            GH_IFCRepresentationItem ifcRepresentationItem = null;
            if (DA.GetData(0, ref ifcRepresentationItem))
            {
                var name = new GH_String("");
                DA.GetData(1, ref name);
                GH_IFCSpatialStructureElement ifcStoreyProduct = null;
                if (DA.GetData(2, ref ifcStoreyProduct))
                {
                    GH_IFCMaterial ghIFCMaterial = null;
                    IfcMaterial material = null;
                    if (DA.GetData(3, ref ghIFCMaterial))
                        material = (IfcMaterial)ghIFCMaterial.Value;
                    var entityIds = new List<int>();
                    // The storey becomes the parent product; the second constructor argument is
                    // passed as null.
                    IfcCurtainWall ifcElement = new IfcCurtainWall((IfcProduct)ifcStoreyProduct.Value, null, (IfcRepresentationItem)ifcRepresentationItem.Value, entityIds)
                    {
                        Guid = getGuid(""),
                        Name = name.Value,
                        MaterialSelect = material
                    };
                    // GetDataList returns false when nothing is connected, so the loop is skipped
                    // and no property-set relations are made.
                    var ghPropertySets = new List<GH_IFCPropertySet>();
                    if (DA.GetDataList(4, ghPropertySets))
                    {
                        // Each property set adds this wall to the related objects of its
                        // DefinesByProperties relation; the same set feeding several walls gathers
                        // all of them.
                        for (int i = 0; i < ghPropertySets.Count; i++)
                            ((IfcPropertySetDefinition)ghPropertySets[i].Value).DefinesByProperties.AddRelatedObject(ifcElement);
                    }

                    GH_IFCBuildingElement ifcBuildingElement = new GH_IFCBuildingElement(ifcElement);
                    // The wrapper, not the bare IFC object, is added to the storey, after the
                    // property sets are linked.
                    ifcStoreyProduct.AddIFCObject(ifcBuildingElement);
                    setData(entityIds);

                    //Set the data
                    DA.SetData(0, ifcBuildingElement);
                }

            }
        }
        public override Guid ComponentGuid => new Guid("{4959524d-6730-11e6-8dfd-00234d74afbc}");

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.ifc_covering; }
        }

    }

    /// <summary>
    /// Grasshopper interface to creating IfcCurtainWallSS element
    /// </summary>
    public class ggCreateIFCCurtainWallSS : ggCreateIFCElementGeneric
    {
        public ggCreateIFCCurtainWallSS()
          : base("Cur", "Curtain Wall", "Create IFC Curtain Wall", dalsaLioConsts.TabName, "IFC Elements")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Only three inputs exist here; name is marked optional immediately, and
            // representation and storey are required.
            pManager.AddGeometryParameter("IFC Representation", "R", "IFC Representation (IfcGeometricCurveSet)", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "Optional name of the element", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddGeometryParameter("IFC Storey", "S", "IFC Storey", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Curtain Wall", "C", "IFC CurtainWall", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Call the base version of this function to handle the data Input
            base.SolveInstance(DA);
            GH_IFCRepresentationItem ifcRepresentationItem = null;
            if (DA.GetData(0, ref ifcRepresentationItem))
            {
                // Name is read into a plain string; an unconnected input leaves it as "".
                string name = "";
                DA.GetData(1, ref name);
                GH_IFCSpatialStructureElement ifcStoreyProduct = null;
                if (DA.GetData(2, ref ifcStoreyProduct))
                {
                    var entityIds = new List<int>();
                    // No material or property sets are set in this variant; only Guid and Name are
                    // assigned.
                    IfcCurtainWall ifcElement = new IfcCurtainWall((IfcProduct)ifcStoreyProduct.Value, null, (IfcRepresentationItem)ifcRepresentationItem.Value, entityIds)
                    {
                        Guid = getGuid(""),
                        Name = name,
                    };
                    GH_IFCBuildingElement ifcBuildingElement = new GH_IFCBuildingElement(ifcElement);
                    // As in the generic curtain wall, the wrapper is registered with the storey
                    // before setData runs.
                    ifcStoreyProduct.AddIFCObject(ifcBuildingElement);
                    setData(entityIds);

                    //Set the data
                    DA.SetData(0, ifcBuildingElement);
                }

            }
        }
        public override Guid ComponentGuid => new Guid("{4959524f-6730-11e6-8dfd-00234d74afbc}");

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.ifc_covering; }
        }

    }

    /// <summary>
    /// Grasshopper interface to creating IfcDoor elements
    /// </summary>
    public class ggCreateIFCDoor : ggCreateIFCElementGeneric
    {
        public ggCreateIFCDoor()
          : base("Do", "Door", "Create IFC Door", dalsaLioConsts.TabName, "IFC Elements")
        {
        }

        public override GH_Exposure Exposure
        {
            // Shares the module-wide exposure setting with the covering, footing, member and
            // opening components.
            get { return BlueToBrown_Module.Info.GHExposureSrc; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Representation", "R", "IFC Representation", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "Optional name of the element", GH_ParamAccess.item);
            pManager[1].Optional = true;
            // Only name is optional; representation at 0 and storey at 2 are required.
            pManager.AddGeometryParameter("IFC Storey", "S", "IFC Storey", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Element", "E", "IFC Opening element", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Call the base version of this function to handle the data Input
            base.SolveInstance(DA);
            GH_IFCRepresentationItem ifcRepresentationItem = null;
            if (DA.GetData(0, ref ifcRepresentationItem))
            {
                var name = new GH_String("");
                DA.GetData(1, ref name);
                GH_IFCSpatialStructureElement ifcProduct = null;
                if (DA.GetData(2, ref ifcProduct))
                {
                    var entityIds = new List<int>();
                    // The storey's value is cast to IfcProduct and used as the door's parent; no
                    // predefined type or material is set.
                    IfcDoor ifcElement = new IfcDoor((IfcProduct)ifcProduct.Value, (IfcRepresentationItem)ifcRepresentationItem.Value, entityIds)
                    {
                        Guid = getGuid(""),
                        Name = name.Value,
                    };
                    // This door wrapper goes only to output 0; no AddIFCObject call is made on the
                    // storey here.
                    GH_IFCBuildingElement ifcBuildingElement = new GH_IFCBuildingElement(ifcElement);
                    setData(entityIds);

                    //Set the data
                    DA.SetData(0, ifcBuildingElement);
                }
            }
        }
        public override Guid ComponentGuid => new Guid("{f617a222-6680-11e6-8dfd-00234d74afbc}");

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.ifc_door; }
        }
    }

    /// <summary>
    /// Grasshopper interface to creating IfcFooting elements
    /// </summary>
    public class ggCreateIFCFooting : ggCreateIFCElementGeneric
    {
        public ggCreateIFCFooting()
          : base("Foot", "Footing", "Create IFC Footing", dalsaLioConsts.TabName, "IFC Elements")
        {
        }

        /// <summary>
        /// Expression-bodied form of the same shared exposure setting used by the door and
        /// covering.
        /// </summary>
        public override GH_Exposure Exposure => BlueToBrown_Module.Info.GHExposureSrc;
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Representation", "R", "IFC Representation", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "Optional name of the element", GH_ParamAccess.item);
            pManager.AddGeometryParameter("IFC Storey", "S", "IFC Storey", GH_ParamAccess.item);
            pManager.AddParameter(new ParamIfcFootingType(), "FootingType", "FT", "Footing Type", GH_ParamAccess.item);
            // Name and footing type are optional; the footing-type input uses its own
            // ParamIfcFootingType parameter class.
            pManager[1].Optional = pManager[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Element", "E", "IFC Footing element", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Call the base version of this function to handle the data Input
            base.SolveInstance(DA);
            GH_IFCRepresentationItem ifcRepresentationItem = null;
            if (DA.GetData(0, ref ifcRepresentationItem))
            {
                var name = new GH_String("");
                DA.GetData(1, ref name);
                GH_IFCSpatialStructureElement ifcProduct = null;
                if (DA.GetData(2, ref ifcProduct))
                {
                    // A default footing type is built first, so an empty input 3 leaves its
                    // default Value as PredefinedType.
                    var footingType = new GH_IFCFootingType();
                    DA.GetData(3, ref footingType);
                    var entityIds = new List<int>();
                    IfcFooting ifcElement = new IfcFooting((IfcProduct)ifcProduct.Value, (IfcRepresentationItem)ifcRepresentationItem.Value, entityIds)
                    {
                        Guid = getGuid(""),
                        Name = name.Value,
                        PredefinedType = footingType.Value
                    };
                    GH_IFCBuildingElement ifcBuildingElement = new GH_IFCBuildingElement(ifcElement);
                    setData(entityIds);
                    // Here the storey receives the wrapper after setData, the reverse of the order
                    // used by both curtain-wall components.
                    ifcProduct.AddIFCObject(ifcBuildingElement);

                    DA.SetData(0, ifcBuildingElement);
                }
            }
        }
        public override Guid ComponentGuid => new Guid("{f617a224-6680-11e6-8dfd-00234d74afbc}");

        /// <summary>
        /// Footing has its own icon resource; curtain walls and openings reuse the covering icon.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifc_footing;
    }

    /// <summary>
    /// Grasshopper interface to creating IfcMember elements
    /// </summary>
    public class ggCreateIFCMember : ggCreateIFCElementGeneric
    {
        public ggCreateIFCMember()
          : base("Memb", "Member", "Create IFC Member", dalsaLioConsts.TabName, "IFC Elements")
        {
        }

        public override GH_Exposure Exposure => BlueToBrown_Module.Info.GHExposureSrc;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Input order differs from the other components: storey comes first at 0, the
            // parameter bundle at 1 and the representation at 2.
            pManager.AddGeometryParameter("IFC Storey", "S", "IFC Storey", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC Params", "IP", "IFC Parameters", GH_ParamAccess.item);
            pManager.AddGeometryParameter("IFC Representation", "R", "IFC Representation", GH_ParamAccess.item);

            var memberType = new ParamIfcMemberType();
            // Seeding persistent data with a default enum wrapper gives the member-type input a
            // value even when nothing is connected.
            memberType.PersistentData.Append(new GH_IFCMemberTypeEnum());
            pManager.AddParameter(memberType, "MemberType", "MT", "Element Type", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
            // Parameters, member type and material are optional; storey and representation must be
            // connected for a member to be built.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Element", "E", "IFC Member Element", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Call the base version of this function to handle the data Input
            base.SolveInstance(DA);
            GH_IFCSpatialStructureElement ifcStoreyProduct = null;
            if (DA.GetData(0, ref ifcStoreyProduct))
            {
                // A fresh parameter bundle is used when input 1 is empty; only then is a new
                // GlobalId generated, so a connected bundle keeps its own id.
                GH_IFCElemParams elemParams = new GH_IFCElemParams();
                if (!DA.GetData(1, ref elemParams))
                    elemParams.Value.GlobalId = getGuid("");
                GH_IFCRepresentationItem ifcRepresentation = null;
                if (DA.GetData(2, ref ifcRepresentation))
                {
                    GH_IFCMemberTypeEnum memberType = new GH_IFCMemberTypeEnum();
                    DA.GetData(3, ref memberType);
                    var entityIds = new List<int>();
                    GH_IFCMaterial ghIFCMaterial = null;
                    IfcMaterial material = null;
                    if (DA.GetData(4, ref ghIFCMaterial))
                        material = (IfcMaterial)ghIFCMaterial.Value;
                    // Identity fields (GlobalId, Name, Description, ObjectType, Tag) are copied
                    // from the bundle rather than from separate inputs.
                    IfcMember ifcElement = new IfcMember((IfcProduct)ifcStoreyProduct.Value, (IfcRepresentationItem)ifcRepresentation.Value, entityIds)
                    {
                        GlobalId = elemParams.Value.GlobalId,
                        Name = elemParams.Value.Name,
                        Description = elemParams.Value.Description,
                        ObjectType = elemParams.Value.ObjectType,
                        Tag = elemParams.Value.Tag,
                        PredefinedType = memberType.Value,
                        MaterialSelect = material
                    };
                    GH_IFCBuildingElement ifcBuildingElement = new GH_IFCBuildingElement(ifcElement);
                    setData(entityIds);

                    //Set the data
                    DA.SetData(0, ifcBuildingElement);
                }
            }
        }
        public override Guid ComponentGuid => new Guid("{261079f4-0065-11e8-a247-ac9e1716482a}");

        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifcmember;
    }

    /// <summary>
    /// Grasshopper interface to creating IfcOpening elements
    /// </summary>
    public class ggCreateIFCOpening : ggCreateIFCElementGeneric
    {
        public ggCreateIFCOpening()
          : base("OpEl", "Opening", "Create IFC Opening element", dalsaLioConsts.TabName, "IFC Elements")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return BlueToBrown_Module.Info.GHExposureSrc; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Product, parameter bundle and representation; only the bundle at index 1 is
            // optional.
            pManager.AddGeometryParameter("IFC Product", "P", "IFC Product", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC Params", "IP", "IFC Parameters", GH_ParamAccess.item);
            pManager.AddGeometryParameter("IFC Representation", "R", "IFC Representation", GH_ParamAccess.item);
            pManager[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Element", "E", "IFC Opening element", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Call the base version of this function to handle the data Input
            base.SolveInstance(DA);
            GH_IFCProduct ifcProduct = null;
            if (DA.GetData(0, ref ifcProduct))
            {
                GH_IFCElemParams elemParams = new GH_IFCElemParams();
                // Same default-bundle pattern as the member: a GlobalId is generated only when no
                // bundle is connected.
                if (!DA.GetData(1, ref elemParams))
                    elemParams.Value.GlobalId = getGuid("");
                // An empty or null ObjectType, including one from a connected bundle, is replaced
                // with "OPENING" before construction.
                if (string.IsNullOrEmpty(elemParams.Value.ObjectType))
                    elemParams.Value.ObjectType = "OPENING";
                GH_IFCRepresentationItem ifcRepresentationItem = null;
                if (DA.GetData(2, ref ifcRepresentationItem))
                {
                    var entityIds = new List<int>();
                    // The predefined type is always USERDEFINED, which pairs with the ObjectType
                    // text set just above.
                    IfcOpeningElement ifcElement = new IfcOpeningElement((IfcProduct)ifcProduct.Value, (IfcRepresentationItem)ifcRepresentationItem.Value, IfcOpeningElementTypeEnum.USERDEFINED, entityIds)
                    {
                        GlobalId = elemParams.Value.GlobalId,
                        Name = elemParams.Value.Name,
                        Description = elemParams.Value.Description,
                        ObjectType = elemParams.Value.ObjectType,
                        Tag = elemParams.Value.Tag
                    };
                    // Wrapped as GH_IFCElement rather than GH_IFCBuildingElement, unlike every
                    // other component here.
                    GH_IFCElement ifcBuildingElement = new GH_IFCElement(ifcElement);
                    setData(entityIds);

                    //Set the data
                    DA.SetData(0, ifcBuildingElement);
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Opening Element could not be created using the IFC Product");
                }
            }
        }
        /// <summary>
        /// Like the other GUIDs in this file, it must stay fixed for saved definitions to reload
        /// this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{f617a36a-6680-11e6-8dfd-00234d74afbc}");

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.ifc_covering; }
        }
    }
}
