/*
 * Assembles an IfcGrid from IfcGridAxis objects that were already made by the axis component.
 * Nothing new is created for the axes themselves; they are only collected into U, V and W lists.
 * An optional building storey becomes the grid's parent. The text input is used as the grid's
 * name, and the entity ids from creating the grid are passed to setData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCGridSS : ggGuidComp
  {
    public ggCreateIFCGridSS()
      : base("IFC Grid(SS)", "SSIfcGrid", @"IfcGrid entity IfcGrid is a spatial planning structure to support the positional relationship between building elements. IfcGrid can be assigned to several spatial structure elements. A grid is composed by using two sets of axes: U axis and V axis. The U axis is the major orientation specified by IfcGrid.UAxes, and the V axis is minor orientation specified by IfcGrid.VAxes. A grid intersection between two axes is optionally defined by IfcGrid.WAxes. First we should set ductwork segments, pipe segments,cable carrier segments and fitting to building elements list.Then add these together as flow segments. Finally, add storey as prent. ", "WYMIFCGrid", "SSIfcGrid")
    {
    }
    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.hidden;
      }
    }
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // The input order fixes the indices used in SolveInstance: 0 U axes, 1 V axes, 2 W axes, 3
      // name text, 4 storey. The if body is empty, so only the adds themselves matter.
      if (pManager.AddGeometryParameter("IfcGridAxis(UAxes)", "IfcGridAxis(UAxes)", "The list of IfcGridAxis objects of u axes.", GH_ParamAccess.list) >= 0
         && pManager.AddGeometryParameter("IfcGridAxis(VAxes)", "IfcGridAxis(VAxes)", "The list of IfcGridAxis objects of v axes.", GH_ParamAccess.list) >= 0
         && pManager.AddGeometryParameter("IfcGridAxis(WAxes)", "IfcGridAxis(WAxes)", "The list of IfcGridAxis objects of w axes.", GH_ParamAccess.list) >= 0
         && pManager.AddTextParameter("ObjectPlacement(Name)", "ObjectPlacement", "Optional. Default = WorldXY.", GH_ParamAccess.item) >= 0
         && pManager.AddGeometryParameter("IfcBuildingStorey", "IfcBuildingStorey", "Optional.", GH_ParamAccess.item) >= 0)//継承用データ
      {
      }
      // Only the U and V axis lists are required. W axes, the name text and the storey may be left
      // empty.
      pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IfcGrid", "IfcGrid", "IfcGrid", GH_ParamAccess.item);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      List<GH_IFCGridAxis> UAxes = new List<GH_IFCGridAxis>(), VAxes = new List<GH_IFCGridAxis>(), WAxes = new List<GH_IFCGridAxis>();//外部引数
      // Without U axes, or below without V axes, the solve returns before any entity is created.
      bool bU = DA.GetDataList(0, UAxes);
      if (!bU) { return; }
      bool bV = DA.GetDataList(1, VAxes);
      if (!bV) { return; }
      // If W axes are missing, the list stays empty and the grid gets no W axes.
      DA.GetDataList(2, WAxes);
      GH_String ObjectPlacement = new GH_String();

      DA.GetData(3, ref ObjectPlacement);
      GH_IFCBuildingStorey storey = null;
      IfcBuildingStorey parent = null;
      // A storey input whose value is not an IfcBuildingStorey leaves parent null, the same as
      // giving no storey.
      if (DA.GetData(4, ref storey))
        parent = storey.Value as IfcBuildingStorey;//継承データ
      List<int> allentities = new List<int>();

      List<IfcGridAxis> IfcUAxes = new List<IfcGridAxis>(UAxes.Count);
      List<IfcGridAxis> IfcVAxes = new List<IfcGridAxis>(VAxes.Count);
      List<IfcGridAxis> IfcWAxes = new List<IfcGridAxis>(WAxes.Count);
      int u;
      // The variable u is reused as the index for all three loops. Each wrapped value is cast
      // straight to IfcGridAxis, so an input holding another IFC type would fail at the cast.
      for (u = 0; u < UAxes.Count; u++) IfcUAxes.Add((IfcGridAxis)UAxes[u].Value);
      for (u = 0; u < VAxes.Count; u++) IfcVAxes.Add((IfcGridAxis)VAxes[u].Value);
      for (u = 0; u < WAxes.Count; u++) IfcWAxes.Add((IfcGridAxis)WAxes[u].Value);

      // The placement is world XY relative to the storey, and the ObjectPlacement text is used
      // only as the grid Name.
      IfcGrid iG = new IfcGrid(parent, IfcUAxes, IfcVAxes, IfcWAxes, allentities)
      {
        Guid = getGuid(""),
        Name = ObjectPlacement.Value
      };

      // The grid is output before setData receives the collected entity ids, the same order the
      // other components here use.
      DA.SetData(0, new GH_IFCGrid(iG));
      setData(allentities);
    }

    public override Guid ComponentGuid => new Guid("{34329D9D-C523-4E8F-99D5-9F66B0AD09E6}");

    protected override System.Drawing.Bitmap Icon => Properties.Resources.qdk;
    protected override string HelpDescription => "\r\n\r\nIfcRelContainedInSpatialStructure  will be created automatically by ParentGeom_Name attribute linking using GG's STP database. \r\n" + base.HelpDescription;//total help！
  }
}
