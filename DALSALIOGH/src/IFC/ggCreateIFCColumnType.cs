/*
 * Builds an IfcColumnType from a predefined-type enum, a material input and identifying text.
 * SolveInstance stops without output when input 0, input 1 or the Global ID input gives no data.
 * It then accepts input 1 either as one material profile, which is wrapped into a new
 * IfcMaterialProfileSet, or as a ready profile set. Any other goo type raises an error message,
 * and the objects created share one entityIds list, which goes to setData after the column type
 * has been written to the output.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCColumnType : ggGuidComp
    {
        public ggCreateIFCColumnType()
            : base("prireVikColumnType", "prireVikColumnType", "Create IFC Column Type.\nCreate a IFC column Type", "prireVik", "IfcDefine")
        {
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            ParamIfcColumnType gH_Param = new ParamIfcColumnType();
            // The default enum in persistent data lets input 0 supply a value when it is not
            // wired.
            gH_Param.PersistentData.Append(new GH_IFCColumnTypeEnum());
            pManager.AddParameter(gH_Param, "IFC Column Type", "IFC Column Type", "IFC Column Type", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material or Profile", "Material or Profile", "Material, Profile or MaterialProfileSet", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Global ID", "Global ID", "", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "Tag", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Predefined Type", "Predefined Type", "Predefined Type", GH_ParamAccess.item, "");
            // Name, Description, Tag and Predefined Type are optional with empty defaults. Global
            // ID at index 3 stays required, and SolveInstance also returns when it gives nothing.
            pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IFC Column Type", "IFC Column Type", "IFC Column Type", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCColumnTypeEnum gH_IFCColumnTypeEnum = new GH_IFCColumnTypeEnum();
            var flag1 = DA.GetData(0, ref gH_IFCColumnTypeEnum);
            if (flag1)
            {
                IfcMaterialProfileSet ifcMp = null;
                IGH_Goo matGoo = null;
                if (!DA.GetData(1, ref matGoo))
                {
                    return;
                }
                string name = "";
                string gid = ""; ;
                string description = "";
                string tag = "";
                string predefinedType = "";
                // Index 2 is the Name input and index 3 is Global ID, so name takes the name and
                // gid takes the ID text.
                DA.GetData(2, ref name);
                // Unlike the other text inputs, a Global ID with no data ends the solve before
                // entityIds or any IFC object is created.
                if (!DA.GetData(3, ref gid))
                {
                    return;
                }
                DA.GetData(4, ref description);
                DA.GetData(5, ref tag);
                DA.GetData(6, ref predefinedType);

                List<int> entityIds = new List<int>();

                var igMatP = matGoo as GH_IFCMaterialProfile;
                if (igMatP != null)
                {
                    var ifcMatP = igMatP.Value as IfcMaterialProfile;
                    // A new IfcMaterialProfile with the same model, name, material, profile,
                    // priority and category replaces the input one only when it has a profile and
                    // the model Version is not zero.
                    if (ifcMatP.Profile != null && GHConstants.ifcModel.Version != 0)
                        ifcMatP = new IfcMaterialProfile(ifcMatP.Model, ifcMatP.Name, ifcMatP.Material, ifcMatP.Profile, ifcMatP.Priority, ifcMatP.Category);
                    // The Name and Description inputs label the new set as well as the column
                    // type.
                    ifcMp = new IfcMaterialProfileSet(name, ifcMatP, entityIds) { Description = description };
                }
                else
                {
                    var igMatSet = matGoo as GH_IFCMaterialProfileSet;
                    // A representation map is not one of the accepted types here, so it falls into
                    // the error branch below.
                    if (igMatSet != null)
                        ifcMp = igMatSet.Value as IfcMaterialProfileSet;
                    else
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "input data should be IfcMaterial, IfcMaterialProfileSet or IfcMaterialProfileSetCategory.");
                        return;
                    }
                }
                var element = new IfcColumnType(name, ifcMp, gH_IFCColumnTypeEnum.Value, entityIds)
                {
                    Guid = getGuid(gid),
                    Description = description,
                    Tag = tag,
                    ElementType = predefinedType,
                };

                // The output is written before setData, so entityIds is handed over only after the
                // wrapped column type has been produced.
                DA.SetData(0, new GH_IFCColumnType(element));
                setData(entityIds);
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("ee7e12ce-0306-4176-9296-a5393e129b84");
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return global::DALSALIO.Properties.Resources.qgj;
            }
        }
    }
}
