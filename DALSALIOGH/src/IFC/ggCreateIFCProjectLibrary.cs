/*
 * Creates an IfcProjectLibrary as the context of the IFC file, taking up the same m_file.Context
 * slot that the project component uses. So in one file only one of the two can be active at a
 * time. The library is named and described from the text inputs, uses the active Rhino units, and
 * is released again in ClearData.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCProjectLibrary : ggGuidComp
  {
    /// <summary>
    /// Holds the library this component created. ClearData uses it to decide whether m_file.Context
    /// belongs to this component.
    /// </summary>
    internal IfcProjectLibrary projectLibrary;
    public ggCreateIFCProjectLibrary()
      : base("IFC ProyectLibrary", "SSIfcProjectLibrary", @"IfcProjectLibrary Description:=SSIfcProjectLibrary", "WYMIFCGrid", "SSIfcProjectLibrary")
    {
      Hidden = true;//階層化対策
    }
    public override GH_Exposure Exposure => GH_Exposure.secondary;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      if (pManager.AddTextParameter("Name(GlobalId=GUID)", "Name", "Optional.", GH_ParamAccess.item, "") >= 0

          && pManager.AddTextParameter("Description", "Description", "Optional.", GH_ParamAccess.item, "ZENNERIA StructDevelopModelLibrary") >= 0

          && pManager.AddTextParameter("LongName", "LongName", "Optional.", GH_ParamAccess.item, "") >= 0

          && pManager.AddTextParameter("ObjectType", "ObjectType", "Optional.", GH_ParamAccess.item, "") >= 0

          && pManager.AddTextParameter("Phase", "Phase", "Optional.", GH_ParamAccess.item, "") >= 0)
      {
      }
      pManager[0].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IfcProjectLibrary", "IfcProjectLibrary", "IfcProjectLibrary", GH_ParamAccess.item);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      try
      {
        // Like the project component, a solve fails while any Context is set, whoever set it.
        if (m_file.Context != null) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is second IfcProjectLibrary"); return; }

        base.SolveInstance(DA);

        string name = "", name2 = "", description = "", longname = "", objectType = "";
        // Creation depends on input 1 giving a value. Because that input has a default, it
        // normally does.
        if (DA.GetData(1, ref name2))
        {
          DA.GetData(0, ref name);
          DA.GetData(1, ref description);
          DA.GetData(2, ref longname);
          DA.GetData(3, ref objectType);
          List<int> allentities = new List<int>();
          // The new library becomes the file's Context in the same statement, so a later solve is
          // blocked until ClearData runs.
          m_file.Context = projectLibrary = new IfcProjectLibrary(m_file, name2, DALSALIORhino.GGRhino.ActiveUnits(), allentities)
          {
            Guid = getGuid(name),
            Description = description,
            LongName = longname,
            ObjectType = objectType
          };
          setData(allentities);
          DA.SetData(0, new GH_IFCProjectLibrary(projectLibrary));
        }
      }
      catch (Exception ex)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Error{ex.Message}{ex.StackTrace}");
      }
    }
    /// <summary>
    /// Clears m_file.Context only when this component made the library, leaving a project set by
    /// the other component untouched.
    /// </summary>
    public override void ClearData()
    {
      base.ClearData();
      if (projectLibrary != null)
      {
        projectLibrary = null;
        m_file.Context = null;
      }
    }

    public override Guid ComponentGuid => new Guid("{AFAC207A-DF1C-4227-960F-342BB78A93D4}");

    protected override System.Drawing.Bitmap Icon => Properties.Resources.qfk;
  }
}
