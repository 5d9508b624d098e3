/*
 * Grasshopper component that builds an IfcDoorType from door type and operation enums, an optional
 * material, lining and panel property objects, overall width and height, and text attributes, then
 * outputs it wrapped in a GH_IFCDoorType. SolveInstance reads each input in index order and
 * returns early, leaving the output empty, whenever a required input is missing. The entity is
 * created against the inherited m_file and gets its Guid from getGuid(Name). The ids the
 * constructor collects are then passed to setData.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCDoorType : ggGuidComp
    {
        public ggCreateIFCDoorType() : base("Create IFC Door Type","Door Type","Create an IfcDoorType","GHax","WelsaVan") { }
        /// <summary>
        /// Places the component in the septenary group of its toolbar panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.septenary;
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Both enum parameters get a default value in PersistentData, so inputs 0 and 1 hold
            // data even when nothing is connected.
            ParamIfcDoorType IfcDoorTypeEnumParam = new ParamIfcDoorType();
            IfcDoorTypeEnumParam.PersistentData.Append(new GH_IFCDoorTypeEnum());
            pManager.AddParameter(IfcDoorTypeEnumParam, "IfcDoorType", "Door Type", "IfcDoorTypeEnum", GH_ParamAccess.item);
            ParamIfcDoorTypeOperation IfcDoorTypeOperationEnumParam = new ParamIfcDoorTypeOperation();
            IfcDoorTypeOperationEnumParam.PersistentData.Append(new GH_IFCDoorTypeOperation());
            pManager.AddParameter(IfcDoorTypeOperationEnumParam, "IfcDoorTypeOperation", "Door Type Operation", "IfcDoorTypeOperation", GH_ParamAccess.item);
            pManager.AddGenericParameter("Materials or Constituent", "Material", "The Material or MaterialConstituentSet",GH_ParamAccess.item);
            pManager.AddGenericParameter("LiningProperties", "DPL", "Optional LiningProperties by Create IFC DoorLiningProperties", GH_ParamAccess.item);
            pManager.AddGenericParameter("PanelProperties", "DPP", "The list of PanelProperties by Create IFC DoorPanelProperties", GH_ParamAccess.list);
            pManager.AddNumberParameter("OverallWidth", "W", "Overall width of door lining", GH_ParamAccess.item);
            pManager.AddNumberParameter("OverallHeight", "H", "Overall height of door lining", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "The Name",GH_ParamAccess.item,"");
            pManager.AddTextParameter("ElementType", "ET", "ElementType", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "D", "The Description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("ApplicableOccurrence", "AO", "The ApplicableOccurrence", GH_ParamAccess.item, "");
            pManager.AddTextParameter("ObjectType", "OT", "The ObjectType", GH_ParamAccess.item, "");
            // Material, Name, Description, Tag, ApplicableOccurrence and ObjectType are optional.
            // Inputs 0, 1, 3, 4, 5, 6 and 8 must supply data or the solve stops before producing
            // output.
            pManager[2].Optional = pManager[7].Optional = pManager[9].Optional = pManager[10].Optional = pManager[11].Optional = pManager[12].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcTypeProduct", "Door Type", "IfcDoorType", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCDoorTypeEnum DoorTypeEnum = new GH_IFCDoorTypeEnum();
            GH_IFCDoorTypeOperation DoorTypeOperationEnum = new GH_IFCDoorTypeOperation();
            // GetData returns false when the input has no usable data, and returning here leaves
            // the output unset for this iteration.
            if (!DA.GetData(0, ref DoorTypeEnum)) return;
            if (!DA.GetData(1, ref DoorTypeOperationEnum)) return;
            IfcMaterialDefinition MaterialSelect = null;
            IGH_Goo MaterialSelect_GOO = null;
            // The material input is generic, so the wrapper is tested against both accepted goo
            // types. Any other type raises an error, while an unconnected input leaves
            // MaterialSelect null.
            if (DA.GetData(2, ref MaterialSelect_GOO)) //Input Material 
            {
                GH_IFCMaterial Material_GOO = MaterialSelect_GOO as GH_IFCMaterial;
                GH_IFCMaterialConstituentSet ConstituentSet_GOO = MaterialSelect_GOO as GH_IFCMaterialConstituentSet;
                if (!(Material_GOO == null)) MaterialSelect = Material_GOO.Value as IfcMaterial;
                else if (!(ConstituentSet_GOO == null)) MaterialSelect = ConstituentSet_GOO.Value as IfcMaterialConstituentSet;
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input parameter MaterialSelect failed to collect data");
                    return;
                }
            }
            GH_IFCDoorLiningProperties LiningProperties_GOO = null;
            // The lining wrapper is required here. Its Value is cast with 'as' below, so a value
            // of another type reaches the constructor as null.
            if (!DA.GetData(3, ref LiningProperties_GOO)) return;
            List<GH_IFCDoorPanelProperties> PanelProperties_GOO = new List<GH_IFCDoorPanelProperties>();
            // GetDataList fails on an empty input, so at least one panel property item is needed.
            if (!DA.GetDataList(4, PanelProperties_GOO)) return;
            // Width and height are not given to IfcDoorType. They go to the GH_IFCDoorType wrapper
            // alongside it.
            double W = 0,H = 0;
            if (!DA.GetData(5, ref W)) return;
            if (!DA.GetData(6, ref H)) return;
            // Optional text inputs keep these empty-string values when GetData finds nothing.
            string Name = "", GUID = "", Description = "", Tag = "", ApplicableOccurrence = "", ObjectType = "";
            DA.GetData(7, ref Name);
            // Input 8 (ElementType) is required, and its text is the second constructor argument.
            if (!DA.GetData(8, ref GUID)) return;
            DA.GetData(9, ref Description);
            DA.GetData(10, ref Tag);
            DA.GetData(11, ref ApplicableOccurrence);
            DA.GetData(12, ref ObjectType);

            // The constructor receives this list and fills it with entity ids during construction.
            List<int> entityIds = new List<int>();
            // Panel values use a direct cast, which throws if any item's Value is not an
            // IfcDoorPanelProperties. The object initializer assigns Guid, Description, Tag,
            // ApplicableOccurrence and MaterialSelect only after the constructor has returned.
            DA.SetData(
                0, new GH_IFCDoorType(
                    new IfcDoorType(m_file, GUID, DoorTypeEnum.Value, DoorTypeOperationEnum.Value, ObjectType, LiningProperties_GOO.Value as IfcDoorLiningProperties, PanelProperties_GOO.ConvertAll(obj => (IfcDoorPanelProperties)obj.Value), entityIds)
                    { Guid = getGuid(Name), Description = Description, Tag = Tag, ApplicableOccurrence = ApplicableOccurrence, MaterialSelect = MaterialSelect },W,H));
            // Entity ids collected while constructing the entity are handed to the base component
            // after the output is set.
            setData(entityIds);
        }
        /// <summary>
        /// Fixed identifier that Grasshopper uses to match saved definitions to this component, so
        /// it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{852a7029-7caf-4b55-9679-347795a9b322}");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qgk;
    }
}
