/*
 * Grasshopper component that builds an IfcPipeSegmentType in the active database from a type enum,
 * a material, a name and optional guid, description, tag and element type. SolveInstance needs
 * inputs 0, 1 and 3 and stops silently if any is empty. A single IfcMaterialProfile is wrapped in
 * a new IfcMaterialProfileSet carrying the type's name and description, an IfcMaterialProfileSet
 * is used as it is, and any other material raises an error. The type is then created with the
 * shared id list, its text fields and material set are assigned, and the list goes to setData.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCPipeSegmentType : ggGuidComp
  {
    public ggCreateIFCPipeSegmentType() : base(ggGlobals.NamePrefix + "IFCPipeSegmentType", "pipeType", "Create IfcPipeSegmentType", ggGlobals.Category, ggGlobals.SubCategoryPrefix + "IFC") { }
	/// <summary>
	/// Tertiary exposure places the component in the third section of its toolbar panel.
	/// </summary>
	public override Grasshopper.Kernel.GH_Exposure Exposure { get { return Grasshopper.Kernel.GH_Exposure.tertiary; } }

    protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
    {
      var type_param = new ParamIfcPipeSegmentType();
      // The type input starts with a default enum value, so it has data even when unconnected.
      type_param.PersistentData.Append(new GH_IFCPipeSegmentTypeEnum());
      pManager.AddParameter(type_param, "Type", "Type", "Type of IfcPipeSegmentType", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddGenericParameter("Material", "Material", "Material as created by gh_AddMaterialLayer component", Grasshopper.Kernel.GH_ParamAccess.item);
      // The optional text inputs have an empty-string default, which is what GetData returns when
      // they are unconnected.
      pManager.AddTextParameter("guid", "guid", "guid as created by ggGuid", Grasshopper.Kernel.GH_ParamAccess.item, "");
      pManager.AddTextParameter("Name", "Name", "Name of wall", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddTextParameter("Description", "Description", "Description of wall", Grasshopper.Kernel.GH_ParamAccess.item, "");
      pManager.AddTextParameter("Tag", "Tag", "Tag of wall", Grasshopper.Kernel.GH_ParamAccess.item, "");
      pManager.AddTextParameter("ElementType", "ElementType", "Element type of IfcPipeSegmentType", Grasshopper.Kernel.GH_ParamAccess.item, "");

      // Input 3, Name, is not marked optional, so without a name no type is built.
      pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
    }

    protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter("IfcPipeSegmentType", "IfcPipeSegmentType", "IfcPipeSegmentType as created by component", Grasshopper.Kernel.GH_ParamAccess.item);
    }

    protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      GH_IFCPipeSegmentTypeEnum type = new GH_IFCPipeSegmentTypeEnum();

      if (DA.GetData(0, ref type))
      {
        Grasshopper.Kernel.Types.IGH_Goo material = null;
        if (DA.GetData(1, ref material))
        {
          string guid = "";
          string name = "";
          string description = "";
          string tag = "";
          string elementtype = "";

          DA.GetData(2, ref guid);
          if (DA.GetData(3, ref name))
          {
            DA.GetData(4, ref description);
            DA.GetData(5, ref tag);
            DA.GetData(6, ref elementtype);

            List<int> idstouse = new List<int>();

            DALSALIO.IFC.IfcMaterialProfileSet materialSet = null;
            // A single profile that already belongs to a set is rejected unless the database
            // release is IFC2x3, and the solve then ends with an error and no output; under IFC2x3
            // the same profile is wrapped in a new set.
            GH_IFCMaterialProfile profile = material as GH_IFCMaterialProfile;
            if(profile != null)
            {
              DALSALIO.IFC.IfcMaterialProfile materialProfile = profile.Value as DALSALIO.IFC.IfcMaterialProfile;
              if (materialProfile.ProfileSet != null && ggGlobals.ActiveDatabase.Release != DALSALIO.IFC.Schema.IFC2x3)
              {
                AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "IfcMaterial provided is already associated with a product so a Duplicated IFc Material was inserted.");
                return;
              }
              // The new set takes the type's name and description and the same id list that the
              // type constructor receives below.
              materialSet = new DALSALIO.IFC.IfcMaterialProfileSet(name, materialProfile, idstouse) { Description = description };
            }
            else
            {
              var profileSet = material as GH_IFCMaterialProfileSet;
              if(profileSet == null)
              {
                AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "Material provided is not an IFC Material");
                return;
              }
              // A supplied profile set is attached directly as the type's material.
              materialSet = profileSet.Value as DALSALIO.IFC.IfcMaterialProfileSet;
            }

            // The type is created in ggGlobals.ActiveDatabase with the enum from input 0, and its
            // Guid comes from getGuid applied to the text of input 2.
            IfcPipeSegmentType pipeType = new IfcPipeSegmentType(ggGlobals.ActiveDatabase, name, type.Value, idstouse);
            pipeType.Guid = getGuid(guid);
            pipeType.Description = description;
            pipeType.Tag = tag;
            pipeType.ElementType = elementtype;
            pipeType.MaterialSelect = materialSet;
            // setData receives the list that both the material set constructor and the type
            // constructor were given.
            setData(idstouse);
            DA.SetData(0, new GH_IFCPipeSegmentType(pipeType));
          }

        }
      }
    }
    public override System.Guid ComponentGuid { get { return new System.Guid("1F8CF649-8E2A-47FD-88B6-60D4A74B3263"); } }

    protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qfm; } }
  }
}
