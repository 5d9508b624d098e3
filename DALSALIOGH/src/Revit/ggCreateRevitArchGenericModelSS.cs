/*
 * Builds a generic model type from a category, a name, one or more shapes, a tag, a description
 * and optional custom parameters. The actual construction is delegated to
 * ggCreateRevitArchGenericModel.Create, and the description is set on the returned type
 * afterwards. Any property set is created beforehand and passed in as a list, so its ids land in
 * the same intList that setData later registers. Missing inputs end the solve without writing the
 * output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System.Drawing;

using DALSALIO.GH.IFC;


namespace DALSALIO.GH.Revit
{
  public class ggCreateRevitArchGenericModelSS : ggCreateRevitElementGeneric
  {
    public ggCreateRevitArchGenericModelSS()
      : base("Create Revit.ArchGenericModel", "R.GenericM", "Generate GM", ggLibIFC.CatIFC, ggLibIFC.LibRevit + ggLibIFC.Subsubsub_GenericModel)
    {
    }

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    public override Guid ComponentGuid
    {
      get { return new Guid("aaf42dc5-b002-4b14-987e-c241d15da0f2"); }
    }

    protected override Bitmap Icon
    {
      get { return Properties.Resources.qfq; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      //Do not change this order	

      string[] all_names = Enum.GetNames(typeof(RevitArchGenericModelCategories));
      string lrule = " List Item:\n" + ggGHBasic.GetCategoryList(all_names);

      // Default category code 8 applies when nothing is connected to this input.
      var ip1 = pManager.AddIntegerParameter("Category code", "Category", "Select a number to assign a Revit category:" + lrule, GH_ParamAccess.item, 8);
      ggGHBasic.SetCategoryNames(pManager[0] as Param_Integer, all_names);

      pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item, "4578wklkl");
      pManager.AddGeometryParameter("Shape", "Shape", "1 or more IfcBuilding elements", GH_ParamAccess.list);
      pManager.AddTextParameter("Tag", "Tag", "Tag", GH_ParamAccess.item, "");
      pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item);
      pManager.AddGenericParameter("Param", "Param", "Custom Revit parameters", GH_ParamAccess.list);
      pManager.AddGenericParameter("Type", "Type", "Type", GH_ParamAccess.item);

      // Category, name and shape stay required; the name input has its own default value.
      pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      //Do not change this order	
      pManager.AddGeometryParameter("Type", "Type", "ArchGenericModel output");
    }



    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Input reading below sits outside the try block, so only failures inside Create and the
      // steps after it are caught here.
      base.SolveInstance(DA);

      RevitArchGenericModelCategories cat = RevitArchGenericModelCategories.GenericModel;
      int val = 0;
      // An out-of-range integer casts without error, so the category passed to Create can be a
      // value the enum does not define.
      if (DA.GetData(0, ref val)) { try { cat = (RevitArchGenericModelCategories)val; } catch (Exception ex) {  } }

      string name = "";
      string tag = "";
      // These early returns leave the output unset rather than explicitly null, unlike the sibling
      // components.
      if (!DA.GetData(1, ref name)) { return; }
      if (string.IsNullOrEmpty(name))
      {
        return;
      }

      List<IGH_GeometricGoo> geom = new List<IGH_GeometricGoo>();
      // The shape list is required; with no geometry the solve stops before any entity is created.
      if (!DA.GetDataList(2, geom))
      {
        return;
      }
      DA.GetData(3, ref tag);
      string description = "";
      DA.GetData(4, ref description);

      List<GH_RvtParameter> ghparams = new List<GH_RvtParameter>();
      List<IfcPropertySetDefinition> properties = new List<IfcPropertySetDefinition>();
      List<int> intList = new List<int>();
      // The property set is built before Create so its ids go into the same intList that setData
      // receives.
      if (DA.GetDataList(5, ghparams))
      {
        properties.Add(new IfcPropertySet("Pset_ArchAdaptiveComponentCustom", ghparams.ConvertAll((a => a.Value as IfcProperty)), intList));
      }



      try
      {
        // The tag goes in through Create's description argument, which fills the type's Tag;
        // intList collects the entity ids that Create and the property set register.
        IfcTypeProduct gm = ggCreateRevitArchGenericModel.Create(getGuid(""), name, tag, "", geom, null, cat, properties, intList) ;
        // Description is applied after Create because the description argument passed to Create
        // carries the tag.
        if (gm != null)
        {
          gm.Description = description;
          setData(ggLibIFC.Cons_RevitDoc, intList);
          DA.SetData(0, new GH_RvtTypeProduct(gm));
        }
      }
      catch (Exception e)
      {
        // Only the exception message is reported, without a stack trace, and the output is left
        // unset.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
      }
    }


  }
}
