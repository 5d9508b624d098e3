/*
 * Creates a family type from a category code and a name. The category picks the IFC type class:
 * column, plate (curtain panel), door, furniture or building element proxy. Optional shapes become
 * one representation map, and a referenced shape can supply the type's id. Tag and description are
 * then set, and an optional custom property set is bound to the type with IfcDefines. Finally the
 * collected ids go to setData and the type is output. Only plate and proxy types from here are
 * accepted by the adaptive component insertion component.
 */
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.Revit
{
  public class ggCreateRevitArchAdaptiveComponentFamily : ggGuidComp
  {
    public ggCreateRevitArchAdaptiveComponentFamily()
  : base("Create Adaptive Family", "R.AðŸ“ðŸ“±Family", "Generate an Adaptive Family Type", ggLibIFC.CatIFC, ggLibIFC.LibRevit + ggLibIFC.Subsubsub_GenericModel)
    {
    }
    public override GH_Exposure Exposure => GH_Exposure.primary;


    public override Guid ComponentGuid
    {
      get { return new Guid("897a8fb2-65f6-4eaa-8d03-33cb4b11c9e3"); }
    }

    protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qfq; } }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      //Do not change this order	
      string[] all_names = Enum.GetNames(typeof(RevitArchAdaptiveCategories));
      // The input's description lists every category name so users can see which number maps to
      // which category.
      string lrule = " Revit adaptive categories:\n" + ggGHBasic.GetCategoryList(all_names);

      var ip1 = pManager.AddIntegerParameter("Category code", "Category", "Select a number to assign a Revit category:" + lrule, GH_ParamAccess.item, 7);
      ggGHBasic.SetCategoryNames(pManager[0] as Param_Integer, all_names);

      pManager.AddTextParameter("Name", "Name", "Family Type Name:", GH_ParamAccess.item);
      pManager.AddGeometryParameter("Shape", "Shape", "Optional shape to create Shape RepresentationMap", GH_ParamAccess.list);

      var ip5 = pManager.AddTextParameter("Tag", "Tag", "Tag", GH_ParamAccess.item, "");
      pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item);

      pManager.AddGenericParameter("Param", "Param", "Custom Revit parameters", GH_ParamAccess.list);
      pManager.AddGenericParameter("Type", "Type", "Type", GH_ParamAccess.item);

      // Only the category code (which has a default) and the name are required; the shape list may
      // be absent.
      pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;


    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("Type", "Type", "Type output");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      try
      {
        base.SolveInstance(DA);

        RevitArchAdaptiveCategories cat = RevitArchAdaptiveCategories.GenericModel;
        int val = 0;
        // An integer outside the enum's defined values still casts without error and matches none
        // of the explicit branches below, so it falls through to a proxy type. If no code is read,
        // GenericModel stays and also ends in the final proxy branch.
        if (DA.GetData(0, ref val)) { try { cat = (RevitArchAdaptiveCategories)val; } catch (Exception ex) { } }

        string name = "";
        string tag = "";
        string description = "";
        // A missing or empty name yields a null output before any entity is created.
        if (!DA.GetData(1, ref name) || string.IsNullOrEmpty(name)) { DA.SetData(0, null); return; }

        var integrationList = new List<int>();
        DA.GetData(3, ref tag);
        DA.GetData(4, ref description);


        IfcElementType iftype = null;
        // Categories other than None, Column, CurtainPanel, Door and Furniture all map to a
        // NOTDEFINED building element proxy type, the same result as None.
        if (cat == RevitArchAdaptiveCategories.None) iftype = new IfcBuildingElementProxyType(ggLibIFC.Cons_RevitDoc, name, IfcBuildingElementProxyTypeEnum.NOTDEFINED, integrationList);
        else if (cat == RevitArchAdaptiveCategories.Column) iftype = new IfcColumnType(ggLibIFC.Cons_RevitDoc, name, IfcColumnTypeEnum.COLUMN, integrationList);
        else if (cat == RevitArchAdaptiveCategories.CurtainPanel) iftype = new IfcPlateType(ggLibIFC.Cons_RevitDoc, name, IfcPlateTypeEnum.CURTAIN_PANEL, integrationList);
        else if (cat == RevitArchAdaptiveCategories.Door) iftype = new IfcDoorType(ggLibIFC.Cons_RevitDoc, name, IfcDoorTypeEnum.DOOR, IfcDoorTypeOperationEnum.NOTDEFINED, "", null, null, integrationList);
        else if (cat == RevitArchAdaptiveCategories.Furniture) iftype = new IfcFurnitureType(ggLibIFC.Cons_RevitDoc, name, IfcAssemblyPlaceEnum.NOTDEFINED, IfcFurnitureTypeEnum.NOTDEFINED, integrationList);
        else iftype = new IfcBuildingElementProxyType(ggLibIFC.Cons_RevitDoc, name, IfcBuildingElementProxyTypeEnum.NOTDEFINED, integrationList);

        if (iftype != null)
        {
          // Without a shape input this fresh guid stays as the type's id; with one,
          // ProcessRepresentationMap may replace it through the ref argument.
          Guid repID = getGuid("");
          // The shape, when given, becomes the type's representation map; a referenced shape
          // gives the type its id, as in the mass component.
          List<IGH_GeometricGoo> shape = new List<IGH_GeometricGoo>();
          if (DA.GetDataList(2, shape)) iftype.RepresentationMaps = new List<IfcRepresentationMap> { ggCreateRevitArchGenericModel.ProcessRepresentationMap(shape, ref repID, true, integrationList) };
          iftype.Guid = repID;
          iftype.Tag = tag;
          iftype.Description = description;
          // The output wraps the same object the property set is bound to next, so later changes
          // are visible through it.
          DA.SetData(0, new GH_RvtTypeProduct(iftype));

          List<GH_RvtParameter> ghparams = new List<GH_RvtParameter>();
          if (DA.GetDataList(5, ghparams))
          {
            var pSet = new IfcPropertySet("Pset_ArchAdaptiveComponentCustom", ghparams.ConvertAll((a => a.Value as IfcProperty)), integrationList);
            // The set is attached at type level through IfcDefines, unlike the occurrence-level
            // assignment in the insertion component.
            pSet.IfcDefines(iftype);
          }

          // Runs only after the type and its property set exist, so both sets of ids are
          // registered.
          setData(ggLibIFC.Cons_RevitDoc, integrationList);
        }

        else { DA.SetData(0, null); }

      }
      catch (Exception ex)
      {
        // Any exception clears the output and reports the message with its stack trace.
        DA.SetData(0, null);
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "\nLog: Unknown error" + ex.Message + ex.StackTrace);
        return;
      }

    }

  }

}
