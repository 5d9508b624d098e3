/*
 * Creates the one IfcProject for the IFC file under a site or building parent. m_file.Context is
 * used as a guard shared with the project-library component: a solve fails while any Context is
 * set. A successful solve sets Context to the new project, and ClearData resets it. The project's
 * location and orientation are written from the ObjectPlacement plane into the placement taken
 * from m_file.DefaultLocalPlacement.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCProject : ggGuidComp
  {
    /// <summary>
    /// Holds the project this component created. ClearData uses it to know whether this component
    /// owns m_file.Context and should clear it.
    /// </summary>
    internal IfcProject project;

    public ggCreateIFCProject()
      : base("IFC Project", "SSIfcProject", @"IfcProject Description:=SSIfcProject", "WYMIFCGrid", "SSIfcProject")
    {
      // The component is created hidden, so by default it draws no preview in the viewport.
      Hidden = true;//階層化
    }
    public override GH_Exposure Exposure => GH_Exposure.secondary;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      if (pManager.AddGeometryParameter("IfcSpatialStructureElement(IfcSite)", "parentSite", "This parameter is for internal use only.", GH_ParamAccess.item) >= 0
         && pManager.AddTextParameter("Name(GlobalId=GUID)", "Name", "Optional.", GH_ParamAccess.item, "") >= 0

         && pManager.AddTextParameter("Description", "Description", "Optional.", GH_ParamAccess.item, "") >= 0

         && pManager.AddTextParameter("LongName", "LongName", "Optional.", GH_ParamAccess.item, "") >= 0

         && pManager.AddTextParameter("ObjectType", "ObjectType", "Optional.", GH_ParamAccess.item, "") >= 0

         && pManager.AddTextParameter("Phase", "Phase", "Optional.", GH_ParamAccess.item, "") >= 0

         && pManager.AddPlaneParameter("ObjectPlacement", "ObjectPlacement", "Optional.", GH_ParamAccess.item, Plane.WorldXY) >= 0)
      {
        pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[6].Optional = true;
      }
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IfcProject", "IfcProject", "IfcProject", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      try
      {
        // This check runs before base.SolveInstance. A Context left by this or any other component
        // blocks the solve until ClearData resets it.
        if (m_file.Context != null) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is second IfcProject"); return; }

        base.SolveInstance(DA);

        string name = "", name2 = "", description = "", longname = "", objectType = "";
        // The Name input (1) gives the constructor name and also seeds the GUID.
        if (DA.GetData(1, ref name))
        {
          DA.GetData(2, ref description);
          DA.GetData(3, ref longname);
          DA.GetData(4, ref objectType);
          DA.GetData(1, ref name2);
          List<int> allentities = new List<int>();
          GH_IFCSpatialStructureElement gps = null;
          // The parent at index 0 is the only input not marked optional, and without it no project
          // is made.
          if (!DA.GetData(0, ref gps)) { return; }
          Plane m_localPlane = Plane.WorldXY;
          DA.GetData(6, ref m_localPlane);

          // The origin, Z axis and X axis of the plane become the placement's location, axis and
          // reference direction. Each new point and direction adds its id to allentities.
          IfcAxis2Placement3D newLP = m_file.DefaultLocalPlacement;
          newLP.Location = new IfcCartesianPoint(m_file, m_localPlane.Origin, allentities);
          newLP.Axis = new IfcDirection(m_file, m_localPlane.ZAxis, allentities);
          newLP.RefDirection = new IfcDirection(m_file, m_localPlane.XAxis, allentities);

          // A site is tried first, then a building. The two branches build the project the same
          // way with the same attributes, using the active Rhino units.
          IfcSite site = gps.Value as IfcSite;
          if (site != null)
          {
            m_file.Context = project = new IfcProject(site, name, DALSALIORhino.GGRhino.ActiveUnits(), allentities)
            {
              Guid = getGuid(name2),
              Description = description,
              LongName = longname,
              ObjectType = objectType
            };
            setData(allentities);
            DA.SetData(0, new GH_IFCProject(project));
            return;
          }

          IfcBuilding build = gps.Value as IfcBuilding;
          if (build != null)
          {
            m_file.Context = project = new IfcProject(build, name, DALSALIORhino.GGRhino.ActiveUnits(), allentities)
            {
              Guid = getGuid(name2),
              Description = description,
              LongName = longname,
              ObjectType = objectType
            };
            setData(allentities);
            DA.SetData(0, new GH_IFCProject(project));
            return;
          }
          // Reached when the parent holds neither an IfcSite nor an IfcBuilding. Context stays
          // null in that case.
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "parent IfcSite or IfcBuilding is null.");
        }
      }
      catch (Exception ex)
      {
        // Any exception is reported with its message and stack trace together in one error
        // message.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Error{ex.Message}{ex.StackTrace}");
      }
    }
    /// <summary>
    /// Context is reset only when this component made the project. A project library created by the
    /// other component is left in place.
    /// </summary>
    public override void ClearData()
    {
      base.ClearData();
      if (project != null)
      {
        project = null;
        m_file.Context = null;
      }
    }

    public override Guid ComponentGuid => new Guid("{7E174A95-760D-4D81-9C7E-D155D221F4A4}");

    protected override System.Drawing.Bitmap Icon => Properties.Resources.qfk;
  }
}
