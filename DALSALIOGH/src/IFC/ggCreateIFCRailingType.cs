/*
 * Builds an IFC railing type from a railing-type enum, a material or representation input, a GUID
 * reference and descriptive texts, and outputs it wrapped for Grasshopper. SolveInstance needs the
 * enum, the material input and the name, and produces nothing if any of them is missing. The kind
 * of the material input picks the branch. A single material profile is wrapped in a new profile
 * set, a profile set is used directly, and a representation map is attached instead of a material.
 * Each branch uses one shared entityIds list, sets the output and then passes the list to setData,
 * while an input of an unknown kind gives a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.IFC;
using DALSALIO.Properties;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using IfcRail = DALSALIO.IFC.IfcRailingType;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Builds railing types through the IfcRail alias declared in the usings.
    /// </summary>
    public class ggCreateIFCRailingType : ggGuidComp
    {
        public ggCreateIFCRailingType()
          : base("IfcRailingType", "RailingType", "Create and IFC with descriptions and a reference to a Material(Layer) or RepTemplate",
                ggZenrovikCommand.Category, string.Concat(ggZenrovikCommand.SubCategoryPrefix, "Types"))
        {
        }
        /// <summary>
        /// Puts the component in the fourth exposure group.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quarternary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The enum parameter holds one default enum value as persistent data, so input 0
            // yields a value even when nothing is connected.
            ParamIfcRailingType enumType = new ParamIfcRailingType();
            enumType.PersistentData.Append(new GH_IFCRailingTypeEnum());
            // Inputs in the order SolveInstance reads them: 0 type enum, 1 material or
            // representation, 2 reference, 3 Name, 4 Description, 5 Tag, 6 predefined-type text.
            // Only 2, 4, 5 and 6 are made optional.
            int index = pManager.AddParameter(enumType, "Railing Type", "Type", "The Enum of the IfcStairFlightType.", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcMaterialLayerSet", "MatSet", "IfcMaterialLayerSet", GH_ParamAccess.item);
            pManager.AddTextParameter("reference number", "STR num", "reference number", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name of the Info item", "Name", "Name of the Info item of that the object", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Desc", "Description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag Number", "Tag", "Tag Number", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Predefined Type", "Pred-T", "if type is USERDEFINED then the PredefinedType is USERDEFINED", GH_ParamAccess.item, "");
            pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("RailingType", "RailT", "RailingType", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            // The fresh enum instance is replaced by GetData when input 0 has data.
            GH_IFCRailingTypeEnum stairType = new GH_IFCRailingTypeEnum();
            bool stairTypeB = DA.GetData(0, ref stairType);
            // Mat is set only by the profile and profile-set branches. It is read by the output
            // built at the end of the method.
            IfcMaterialProfileSet Mat = null;
            IGH_Goo goo2 = null;
            // Both the enum and the material input must yield data, or the method ends with no
            // output.
            if (stairTypeB && DA.GetData(1, ref goo2))
            {
                string Guid = "";
                string Name = "";
                string Description = "";
                string Tag = "";
                string Const = "";
                // This local named Guid holds the reference text that each branch passes to
                // getGuid.
                DA.GetData(2, ref Guid);
                if (DA.GetData(3, ref Name))
                {
                    DA.GetData(4, ref Description);
                    DA.GetData(5, ref Tag);
                    // Const ends up in ElementTypeName in every branch.
                    DA.GetData(6, ref Const);
                    List<int> entityIds = new List<int>();
                    if (goo2 is GH_IFCMaterialProfile)
                    {
                        var m1 = (goo2 as GH_IFCMaterialProfile).Value as IfcMaterialProfile;
                        // Outside IFC2x3, a profile that already belongs to a set is rebuilt from
                        // its parts so the new set does not reuse the placed instance.
                        if (m1.ProfileSet != null && GHConstants.ifcModel.Release != Schema.IFC2x3)
                        {
                            m1 = new IfcMaterialProfile(m1.mModel, m1.Name, m1.Material, m1.Profile, m1.Priority, m1.Category);
                        }
                        // The new profile set takes the railing Name. Its Description is assigned
                        // after construction.
                        Mat = new IfcMaterialProfileSet(Name,
                                                m1,
                                                entityIds) { Description = Description };
                        DA.SetData(0, new GH_IFCRailingType(new IfcRail(GHConstants.ifcModel, Name, stairType.Value, entityIds)
                        {
                            Guid = this.getGuid(Guid),
                            Description = Description,
                            Tag = Tag,
                            ElementTypeName = Const,
                            MaterialSelect = Mat
                        }));
                        // Returning here skips the shared output at the end of the method.
                        setData(entityIds);
                        return;
                    }
                    else if (goo2 is GH_IFCMaterialProfileSet)
                    {
                        // A profile set is used as it is, and control falls through to the shared
                        // output below.
                        Mat = (goo2 as GH_IFCMaterialProfileSet).Value as IfcMaterialProfileSet;
                    }
                    else if (goo2 is GH_IFCRepresentationMap)
                    {
                        // The representation-map branch attaches the map and sets no
                        // MaterialSelect.
                        DA.SetData(0, new GH_IFCRailingType(new IfcRail(GHConstants.ifcModel, Name, stairType.Value, entityIds)
                        {
                            Guid = this.getGuid(Guid),
                            Description = Description,
                            Tag = Tag,
                            ElementTypeName = Const,
                            RepresentationMaps = new List<IfcRepresentationMap>() {
                                (IfcRepresentationMap)(goo2 as GH_IFCRepresentationMap).Value
                            }
                        }));
                        setData(entityIds);
                        return;
                    }
                    else
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "MatSet goo is not a valid Input Value");
                        // Returning here leaves the output empty and skips setData.
                        return;
                    }
                    // Only the profile-set branch reaches this point, because every other branch
                    // returns first.
                    DA.SetData(0, new GH_IFCRailingType(new IfcRail(GHConstants.ifcModel, Name, stairType.Value, entityIds)
                    {
                        Guid = this.getGuid(Guid),
                        Description = Description,
                        Tag = Tag,
                        ElementTypeName = Const,
                        MaterialSelect = Mat
                    }));
                    setData(entityIds);
                }
            }
        }

        public override Guid ComponentGuid => new Guid("302FEAAC-ABBC-4BEA-BC54-9C6A6B2DDFE7");

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfm;
    }
}
