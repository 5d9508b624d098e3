/*
 * Builds an IfcPlate from a container, optional element parameters, a representation item, an
 * integer plate-type index and an optional material select. SolveInstance reads input 0 as the
 * container and input 2 as the representation, and returns without output if either is missing.
 * The element parameters supply GlobalId, Name, Description, ObjectType and Tag. The type input
 * gets its value names from IfcPlateTypeEnum through ggGHBasic.SetNamedValues, and a global
 * setting can overwrite ObjectType with the type's name. The plate is wrapped as a
 * GH_IFCBuildingElement after the IDs list goes to setData.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCPlate : ggCreateIFCElementGeneric
    {
        public ggCreateIFCPlate()
          : base(ComponentInfo.NamePrefix + nameof(ggCreateIFCPlate),
          "Plate",
                    "Create Plate as IFC",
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
            pManager.AddGeometryParameter(ParamNames.param_Placement, ParamNames.param_Placement, ParamNames.param_Placement, GH_ParamAccess.item);

            pManager.AddGenericParameter(ParamNames.param_ContainedInStructure, ParamNames.param_ContainedInStructure, "The structure containing the slab", GH_ParamAccess.item);
            pManager.AddGeometryParameter(ParamNames.param_representation, ParamNames.param_representation, "Representation as a data handler", GH_ParamAccess.item);

            // Enum.GetNames orders the names by their underlying values. The same array feeds both
            // the description text and SetNamedValues, so both list the types in one order.
            string[] plateTypeNames = Enum.GetNames(typeof(IfcPlateTypeEnum));
            // The default is the integer value of NOTDEFINED, so leaving this input alone yields a
            // plate whose PredefinedType is NOTDEFINED.
            pManager.AddIntegerParameter(IFC2x3.Keys.ifcPlateType, IFC2x3.Keys.ifcPlateType + "P", IFC2x3.Keys.ifcPlateType + ggGHBasic.ListNames(plateTypeNames), GH_ParamAccess.item, (int)IfcPlateTypeEnum.NOTDEFINED);

            // pManager[3] is the integer parameter just added; the cast to Param_Integer holds
            // only while it stays the fourth registered input.
            ggGHBasic.SetNamedValues((Param_Integer)pManager[3], plateTypeNames);


            pManager.AddGenericParameter(ParamNames.param_Material, ParamNames.param_MaterialNick, ParamNames.param_MaterialDesc, GH_ParamAccess.item);


            // Only inputs 1 and 4 are optional; the others must carry data before Grasshopper runs
            // SolveInstance.
            pManager[1].Optional = pManager[4].Optional = true;

        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_IfcWall, ParamNames.param_IfcWall, ParamNames.param_IfcWall, GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCRepresentationItem ifcRepresentation = null;
            GH_IFCSpatialStructureElement ifcContainer = null;
            if (!DA.GetData(0, ref ifcContainer)) return;

            GH_IFCElemParams Params = new GH_IFCElemParams();
            // With no element parameters supplied, the fresh GH_IFCElemParams is kept and only its
            // Guid is filled by getGuid. Name, Description, ObjectType and Tag then copy whatever
            // that default object holds.
            if (!DA.GetData(1, ref Params))
            {
                Params.Value.Guid = getGuid("");
            }

            if (!DA.GetData(2, ref ifcRepresentation)) return;


            IfcPlateTypeEnum ifcPlateType = IfcPlateTypeEnum.NOTDEFINED;
            int index = 0;
            // GetData leaves index at 0 when nothing arrives. Any integer is then cast to
            // IfcPlateTypeEnum; one that matches no member is kept as is, and its ToString gives
            // the digits, for example 99 becomes "99".
            DA.GetData(3, ref index);
            try
            {
                ifcPlateType = (IfcPlateTypeEnum)index;
            }
            catch (Exception)
            {
            }


            List<int> IDs = new List<int>();

            GH_IFCMaterialSelect ifcMaterial = null;
            IfcMaterialSelect ifcMaterialSelect = null;
            // Material is optional; without it MaterialSelect stays null on the plate.
            if (DA.GetData(4, ref ifcMaterial))
            {
                ifcMaterialSelect = ifcMaterial.IfcMaterialSelect;
            }

            IfcPlate ifcPlate = new IfcPlate((IfcProduct)ifcContainer.Value, null, (IfcRepresentationItem)ifcRepresentation.Value, IDs)
            {
                GlobalId = Params.Value.GlobalId,
                Name = Params.Value.Name,
                Description = Params.Value.Description,
                ObjectType = Params.Value.ObjectType,
                Tag = Params.Value.Tag,
                MaterialSelect = ifcMaterialSelect
            };
            ifcPlate.PredefinedType = ifcPlateType;

            // In PredefinedType mode, the ObjectType copied from the element parameters is
            // replaced by the enum name. For example, a NOTDEFINED type sets ObjectType to
            // "NOTDEFINED".
            if (ComponentInfo.Settings.ObjectTypeMode == ObjectTypeMode.PredefinedType)
            {
                ifcPlate.ObjectType = ifcPlateType.ToString();
            }


            var se = new GH_IFCBuildingElement(ifcPlate);

            setData(IDs);

            DA.SetData(0, se);
        }

        /// <summary>
        /// Grasshopper uses this Guid to match saved components, so it must stay stable across
        /// builds.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid(ComponentGuids.Plate); }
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
