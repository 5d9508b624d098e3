/*
 * Creates a mass type as a building element proxy type. The inputs are a name, one or more shapes,
 * an optional material, a tag, a description and optional custom parameters. The shapes pass
 * through ProcessRepresentationMap, whose ref id becomes the type's guid, and the resulting map is
 * the type's only representation map. The property set travels in the type's HasPropertySets list
 * rather than being bound with IfcDefines. A failure in construction reports just the message,
 * while any other exception reports the message and stack trace; both clear the output.
 */
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.Revit
{
  public class ggCreateRevitMass : ggCreateRevitElementGeneric
  {
    public ggCreateRevitMass()
  : base("Create Mass Type", "R.Mass", "Generate a Mass Type", ggLibIFC.CatIFC, ggLibIFC.LibRevit + ggLibIFC.Subsubsub_GenericModel)
    {
    }
    public override GH_Exposure Exposure => GH_Exposure.primary;



    public override Guid ComponentGuid
    {
      get { return new Guid("537da86d-b3b4-434f-9af5-97f1f4b4eb7d"); }
    }

    protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qfq; } }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item, "4578wklkl");
      pManager.AddGeometryParameter("Shape", "Shape", "1 or more IfcBuilding elements", GH_ParamAccess.list);
      pManager.AddGenericParameter("Material", "Material", "Optional Material", GH_ParamAccess.item);
      var ip3 = pManager.AddTextParameter("Tag", "Tag", "Tag", GH_ParamAccess.item, "");
      pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item);

      pManager.AddGenericParameter("Param", "Param", "Custom Revit parameters", GH_ParamAccess.list);
      pManager.AddGenericParameter("Type", "Type", "Type", GH_ParamAccess.item);

      // Name and shape remain required; the name input also carries a default value.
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

        string name = "";
        string tag = "";
        string desc = "";
        if (!DA.GetData(0, ref name) || string.IsNullOrEmpty(name)) { DA.SetData(0, null); return; }

        List<IGH_GeometricGoo> geom = new List<IGH_GeometricGoo>();
        if (!DA.GetDataList(1, geom)) { DA.SetData(0, null); return; }
        GH_RvtMaterial ghmat = null;
        IfcMaterial mat = null;
        // The material is optional, and a value that is not an IfcMaterial leaves mat null through
        // the as cast.
        if (DA.GetData(2, ref ghmat))
        {
          mat = ghmat.Value as IfcMaterial;
        }
        DA.GetData(3, ref tag);
        DA.GetData(4, ref desc);
        List<GH_RvtParameter> ghparams = new List<GH_RvtParameter>();
        List<IfcPropertySetDefinition> properties = new List<IfcPropertySetDefinition>();

        List<int> integrationList = new List<int>();
        if (DA.GetDataList(5, ghparams))
        {
          properties.Add(new IfcPropertySet("Pset_ArchAdaptiveComponentCustom", ghparams.ConvertAll((a => a.Value as IfcProperty)), integrationList));
        }

        try
        {

          // The fresh guid may be replaced through the ref argument when the shape input
          // references an existing map, and whichever value remains becomes the type's guid.
          Guid repID = getGuid("");
          IfcRepresentationMap gm1 = ggCreateRevitArchGenericModel.ProcessRepresentationMap(geom, ref repID, true, integrationList);

          var gm = new IfcBuildingElementProxyType(ggLibIFC.Cons_RevitDoc, name, IfcBuildingElementProxyTypeEnum.USERDEFINED) { Guid = repID, Tag = tag, Description = desc, MaterialSelect = mat };
          ((IfcElementType)gm).PredefinedType = "NOTDEFINED";
          gm.RepresentationMaps = new List<IfcRepresentationMap> { gm1 };
          // Property sets are attached through this list instead of through IfcDefines as in the
          // family component.
          gm.HasPropertySets = properties;

          if (gm != null)
          {
            setData(ggLibIFC.Cons_RevitDoc, integrationList);
            DA.SetData(0, new GH_RvtTypeProduct(gm));
            return;
          }
        }
        catch (Exception e)
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
        }

        // Reached only when the inner catch has run, so the output is cleared after the error
        // message.
        DA.SetData(0, null);
      }

      catch (Exception ex)
      {
        // Any exception from input reading or above clears the output and reports the message with
        // its stack trace.
        DA.SetData(0, null);
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "\nLog: Unknown error" + ex.Message + ex.StackTrace);
        return;
      }//try

    }//solveinstance



  }
}
