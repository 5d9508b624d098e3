/*
 * Hidden Grasshopper component that builds an IfcDoorType through the constructor overload taking
 * ParameterTakesPrecedence, attaches a single representation map and an optional material, and
 * outputs it as a GH_IFCTypeProduct. Inputs are read in index order, and a missing enum,
 * representation map or ElementType ends the solve with no output. The entity is created against
 * the inherited m_file and its Guid comes from getGuid(Name).
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCDoorTypeSS : ggGuidComp
    {
        public ggCreateIFCDoorTypeSS() : base("Create IFC Door Type","Door Type","Create an IfcDoorType","GHax","WelsaVan") { }
        /// <summary>
        /// Hidden exposure keeps it off the toolbar. It shares its display name with the other door
        /// type component but has a different ComponentGuid.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            ParamIfcDoorType IfcDoorTypeEnumParam = new ParamIfcDoorType();
            IfcDoorTypeEnumParam.PersistentData.Append(new GH_IFCDoorTypeEnum());
            pManager.AddParameter(IfcDoorTypeEnumParam, "IfcDoorType", "Type", "IfcDoorTypeEnum", GH_ParamAccess.item);
            ParamIfcDoorTypeOperation IfcDoorTypeOperationEnumParam = new ParamIfcDoorTypeOperation();
            IfcDoorTypeOperationEnumParam.PersistentData.Append(new GH_IFCDoorTypeOperation());
            pManager.AddParameter(IfcDoorTypeOperationEnumParam, "IfcDoorTypeOperation", "Type Operation", "IfcDoorTypeOperation", GH_ParamAccess.item);
            pManager.AddBooleanParameter("ParameterTakesPrecedence", "ParamTP", "ParameterTakesPrecedence",GH_ParamAccess.item,false);
            pManager.AddGenericParameter("RepresentationMaps", "Reps", "The list of maps",GH_ParamAccess.item);
            pManager.AddGenericParameter("Materials or Constituent", "Material", "Materials or Constituent",GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "The Name",GH_ParamAccess.item,"");
            pManager.AddTextParameter("ElementType", "ET", "ElementType", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "D", "The Description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("ApplicableOccurrence", "AO", "The ApplicableOccurrence", GH_ParamAccess.item, "");
            // Material, Name, ElementType, Description, Tag and ApplicableOccurrence are optional.
            // ElementType has no default, so leaving it unconnected still stops the solve at the
            // GUID read below.
            pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = pManager[9].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcTypeProduct", "Type", "IfcTypeProduct", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCDoorTypeEnum DoorTypeEnum = new GH_IFCDoorTypeEnum();
            GH_IFCDoorTypeOperation DoorTypeOperationEnum = new GH_IFCDoorTypeOperation();
            if (!DA.GetData(0, ref DoorTypeEnum)) return;
            if (!DA.GetData(1, ref DoorTypeOperationEnum)) return;
            GH_Boolean ParameterTakesPrecedence = new GH_Boolean(false);
            // The result is ignored because the boolean already holds false, matching the
            // parameter default.
            DA.GetData(2, ref ParameterTakesPrecedence);
            GH_IFCRepresentationMap MapGOO = null;
            // Only one representation map is read, so the list is given a single item.
            if (!DA.GetData(3, ref MapGOO)) return;
            IfcMaterialSelect MaterialSelect = null;
            GH_IFCMaterial MaterialSelect_GOO = null;
            // The material input is typed as GH_IFCMaterial. A present value is cast with 'as', so
            // anything that is not an IfcMaterialSelect leaves MaterialSelect null.
            if (DA.GetData(4, ref MaterialSelect_GOO)) MaterialSelect = MaterialSelect_GOO.Value as IfcMaterialSelect;
            string Name = "", GUID = "", Description = "", Tag = "", ApplicableOccurrence = "";
            DA.GetData(5, ref Name);
            if (!DA.GetData(6, ref GUID)) return;
            DA.GetData(7, ref Description);
            DA.GetData(8, ref Tag);
            DA.GetData(9, ref ApplicableOccurrence);
            List<int> entityIds = new List<int>();
            // If the wrapped value is not an IfcRepresentationMap, Map is null and the one-item
            // list holds null.
            IfcRepresentationMap Map = MapGOO.Value as IfcRepresentationMap;
            IfcDoorType doorstyle = new IfcDoorType(m_file, GUID, DoorTypeEnum.Value, DoorTypeOperationEnum.Value, ParameterTakesPrecedence.Value, entityIds)
            { Guid = getGuid(Name), Description = Description, Tag = Tag, ApplicableOccurrence = ApplicableOccurrence, MaterialSelect = MaterialSelect, RepresentationMaps = new List<IfcRepresentationMap>() { Map }};
            // Unlike the other door type component, entity ids are recorded before the output is
            // set.
            setData(entityIds);
            // The door type is output as the general IfcTypeProduct wrapper rather than as
            // GH_IFCDoorType.
            DA.SetData(0, new GH_IFCTypeProduct((IfcTypeProduct)doorstyle));
        }
        /// <summary>
        /// Fixed identifier that Grasshopper uses to match saved definitions to this component, so
        /// it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{b298adfc-c15c-4f17-a34e-cad3f05b408c}");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qgk;
    }
}
