/*
 * Builds an IfcBeamType from a predefined-type enum, a material or representation input and
 * identifying text. SolveInstance needs data on input 0 and input 1, then branches on the goo type
 * of input 1. A material profile is wrapped into a new IfcMaterialProfileSet, and a material
 * profile set is used as given. A representation map instead yields a beam type that has
 * RepresentationMaps and no profile set, and the solve ends early. Any other type raises an error
 * and gives no output, and every object created in a solve gets the same entityIds list, which
 * then goes to setData.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCBeamType : ggGuidComp
    {
        public ggCreateIFCBeamType()
            : base("prireVikBeamType", "prireVikBeamType", "Create IFC Beam Type.\nCreate a IFC beam Type", "prireVik", "IfcDefine")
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
            ParamIfcBeamType gH_Param = new ParamIfcBeamType();
            // Seeding the persistent data with a default enum lets input 0 yield a value when
            // nothing is wired to it, so the flag1 check normally passes.
            gH_Param.PersistentData.Append(new GH_IFCBeamTypeEnum());
            pManager.AddParameter(gH_Param, "IFC Beam Type", "IFC Beam Type", "IFC Beam Type", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material or Profile", "Material or Profile", "Material, Profile or MaterialProfileSet", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Global ID", "Global ID", "", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "Tag", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Predefined Type", "Predefined Type", "Predefined Type", GH_ParamAccess.item, "");
            // Input 3 (Global ID) stays required, so an unconnected ID is left to getGuid to
            // handle. Input 2 (Name) is optional with an empty default.
            pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IFC Beam Type", "IFC Beam Type", "IFC Beam Type", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCBeamTypeEnum gH_IFCBeamTypeEnum = new GH_IFCBeamTypeEnum();
            var flag1 = DA.GetData(0, ref gH_IFCBeamTypeEnum);
            if (flag1)
            {
                IfcMaterialProfileSet ifcMp = null;
                IGH_Goo matGoo = null;
                // With no material input the solve ends silently, before any text input is read.
                if (!DA.GetData(1, ref matGoo))
                {
                    return;
                }
                string name = "";
                string gid = "";;
                string description = "";
                string tag ="";
                string predefinedType="";
                // Index 2 is the Name input and index 3 is Global ID.
                DA.GetData(2, ref name);
                DA.GetData(3, ref gid);
                DA.GetData(4, ref description);
                DA.GetData(5, ref tag);
                DA.GetData(6, ref predefinedType);

                List<int> entityIds = new List<int>();

                // Each as-cast returns null for the other goo types, which sends control on to the
                // next test, from profile to profile set to representation map.
                var igMatP = matGoo as GH_IFCMaterialProfile;
                if (igMatP != null)
                {
                    var ifcMatP = igMatP.Value as IfcMaterialProfile;
                    // When the profile is present and the model Version is not zero, a new
                    // IfcMaterialProfile is built from the same model, name, material, profile,
                    // priority and category. Otherwise the incoming instance is used directly.
                    if (ifcMatP.Profile != null && GHConstants.ifcModel.Version != 0)
                        ifcMatP = new IfcMaterialProfile(ifcMatP.Model, ifcMatP.Name, ifcMatP.Material, ifcMatP.Profile, ifcMatP.Priority, ifcMatP.Category);
                    // The new set takes the Name and Description inputs, so the set and the beam
                    // type carry the same name.
                    ifcMp = new IfcMaterialProfileSet(name, ifcMatP, entityIds) { Description = description };
                }
                else
                {
                    var igMatSet = matGoo as GH_IFCMaterialProfileSet;
                    // A supplied set is used as it is, so the Name and Description inputs apply
                    // only to the beam type and not to the set.
                    if (igMatSet!=null) ifcMp = igMatSet.Value as IfcMaterialProfileSet;
                    else
                    {
                        var igRepMap = matGoo as GH_IFCRepresentationMap;
                        if (igRepMap != null)
                        {
                            // This branch uses the constructor that takes the model instead of a
                            // profile set. It also writes the output before calling setData, the
                            // reverse of the order used at the end.
                            DA.SetData(0, new GH_IFCBeamType(new IfcBeamType(GHConstants.ifcModel, name, gH_IFCBeamTypeEnum.Value, entityIds)
                            {
                                Guid=getGuid(gid),
                                Description=description,
                                Tag = tag,
                                ElementType = predefinedType,
                                RepresentationMaps = new List<IfcRepresentationMap>() { igRepMap.Value as IfcRepresentationMap }
                            }));
                            setData(entityIds);
                            return;
                        }
                        else
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "input data should be IfcMaterial, IfcMaterialProfileSet or IfcMaterialProfileSetCategory.");
                            return;
                        }
                    }
                }
                // Only the profile and profile-set branches reach this point, so ifcMp holds
                // whatever those branches assigned from input 1.
                var element = new IfcBeamType(name, ifcMp, gH_IFCBeamTypeEnum.Value, entityIds)
                {
                    Guid = getGuid(gid),
                    Description=description,
                    Tag = tag,
                    ElementType = predefinedType
                };

                setData(entityIds);
                DA.SetData(0, new GH_IFCBeamType(element));
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("8b278ad2-0108-495f-a92c-06ba5fd11ff8");
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return global::DALSALIO.Properties.Resources.qgg;
            }
        }
    }
}
