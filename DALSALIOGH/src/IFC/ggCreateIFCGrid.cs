/*
 * Turns Grasshopper curves into an IfcGrid placed under a spatial parent. The U, V and W curve
 * lists are each projected onto the placement plane and wrapped as IfcGridAxis objects. Tags the
 * user leaves out are filled in: letters for U axes, numbers for V axes. W axes must each have a
 * tag. Every entity id created along the way goes into one shared allentities list, which is
 * passed to setData after the grid is output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;

using DALSALIO.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCGrid : ggGuidComp
  {
    public ggCreateIFCGrid()
      : base("Grid", "IFC Grid", @"IfcGrid entity IfcGrid is a spatial planning structure to support the positional relationship between building elements. IfcGrid can be assigned to several spatial structure elements. A grid is composed by using two sets of axes: U axis and V axis. The U axis is the major orientation specified by IfcGrid.UAxes, and the V axis is minor orientation specified by IfcGrid.VAxes. A grid intersection between two axes is optionally defined by IfcGrid.WAxes. ...", "WYMIFCGrid", "PRIREVIKGrid")
    {
    }
    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.quarternary;
      }
    }
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // Inputs are added in a fixed order, and later code reaches them by index: 0 parent, 1–3
      // texts, 4 plane, 5–10 axis curves and tags, 11 predefined type, 12 user-defined type.
      if (pManager.AddGeometryParameter("parent", "parent", "IfcGrid assigning to this parent.Optional.", GH_ParamAccess.item) >= 0)
      {

        if (pManager.AddTextParameter("Name(GlobalId=GUID)", "Name", "Optional.", GH_ParamAccess.item, "") >= 0)
        {

          if (pManager.AddTextParameter("Description", "Description", "Optional.", GH_ParamAccess.item, "") >= 0)
          {

            pManager.AddTextParameter("ObjectType", "ObjectType", "Optional.", GH_ParamAccess.item, "");
            pManager.AddPlaneParameter("ObjectPlacement", "ObjectPlacement", "Optional. Default = WorldXY.", GH_ParamAccess.item, Plane.WorldXY);
            pManager.AddCurveParameter("UAxes(\"A-Z\")", "UAxes", "U axis curves.", GH_ParamAccess.list);
            pManager.AddTextParameter("UAxes Tags(\"A-Z\")", "tagA", "The tag of each U axis curves.", GH_ParamAccess.list);
            pManager.AddCurveParameter("VAxes(number 1-)", "VAxes", "V axis curves.", GH_ParamAccess.list);
            pManager.AddTextParameter("VAxes Tags(number 1-)", "tagB", "The tag of each V axis curves.", GH_ParamAccess.list);
            pManager.AddCurveParameter("WAxes(number 1-)", "WAxes", "W axis curves. Optional.", GH_ParamAccess.list);
            pManager.AddTextParameter("WAxes Tags(number 1-)", "tagC", "The tag of each W axis curves.", GH_ParamAccess.list);
            // Flattening all six curve and tag inputs makes each solve see one flat list per
            // input. The tag at position i then pairs with the curve at position i even when the
            // data arrives as a tree.
            pManager[5].DataMapping = pManager[6].DataMapping = pManager[7].DataMapping = pManager[8].DataMapping = pManager[9].DataMapping = pManager[10].DataMapping = GH_DataMapping.Flatten;
            Param_Integer pI;
            string[] names = System.Enum.GetNames(typeof(IfcGridTypeEnum));
            // The integer input defaults to RECTANGULAR, and its description lists the
            // IfcGridTypeEnum names. The parameter at index 11 is also passed those names.
            if (pManager.AddIntegerParameter("PredefinedType", "PredefinedType", "IfcGridType\r\n" + ggGHBasic.html_table_items(names), GH_ParamAccess.item, (int)IfcGridTypeEnum.RECTANGULAR) >= 0)
              ggGHBasic.created_GH_IntegerParams((pI = pManager[11] as Param_Integer), names);


            pManager.AddTextParameter("UserDefinedType", "UserDefinedType", "Optional.", GH_ParamAccess.item, "");
          }
        }
      }
      // The parent (0) and the U and V curve lists (5, 7) are not flagged optional. The plane (4)
      // and predefined type (11) are not flagged either, but they fall back to their defaults.
      pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[6].Optional = pManager[8].Optional = pManager[9].Optional = pManager[10].Optional = pManager[12].Optional = true;
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IfcGrid", "IfcGrid", "IfcGrid", GH_ParamAccess.item);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      string name = "", description = "", objectType = "", userDefinedType = "";
      GH_IFCSpatialElement parent = null;


      // Without a parent the solve stops here, before any IFC entity is created.
      if (!DA.GetData(0, ref parent)) { return; }

      DA.GetData(1, ref name);
      DA.GetData(2, ref description);
      DA.GetData(3, ref objectType);

      GH_Plane ghPlane = new GH_Plane(Plane.WorldXY);
      if (!DA.GetData(4, ref ghPlane)) { return; }

      List<GH_Curve> ghUAxes = new List<GH_Curve>(), ghVAxes = new List<GH_Curve>(), ghWAxes = new List<GH_Curve>();
      if (!DA.GetDataList(5, ghUAxes)) { return; }

      List<string> tagAxes = new List<string>(), tagBxes = new List<string>(), tagCxes = new List<string>();
      DA.GetDataList(6, tagAxes);
      if (!DA.GetDataList(7, ghVAxes)) { return; }
      DA.GetDataList(8, tagBxes);
      // W axes are optional. If any are given, there must be at least as many tags as curves,
      // because the W loop reads tagCxes[i] with no fallback.
      if (DA.GetDataList(9, ghWAxes))
        if (!DA.GetDataList(10, tagCxes) || tagCxes.Count < ghWAxes.Count) {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "WAxes and Tags are null or not equal.");
          return;
        }

      // NOTDEFINED is kept only when input 11 yields no value. Normally its RECTANGULAR default
      // replaces it.
      IfcGridTypeEnum predef = IfcGridTypeEnum.NOTDEFINED;
      int predIndex = 0;
      if (DA.GetData(11, ref predIndex)) try
        {
          predef = (IfcGridTypeEnum)predIndex;
        }
        catch (Exception) { };
      DA.GetData(12, ref userDefinedType);

      List<IfcGridAxis> IfcUAxes = new List<IfcGridAxis>(ghUAxes.Count);
      List<IfcGridAxis> IfcVAxes = new List<IfcGridAxis>(ghVAxes.Count);
      List<IfcGridAxis> IfcWAxes = new List<IfcGridAxis>(ghWAxes.Count);
      List<int> allentities = new List<int>();
      char identA = 'A';
      Plane mPlane = ghPlane.Value;
      // Each axis curve is duplicated before the projection is applied, so the input geometry is
      // left untouched. The projected copy lies in the placement plane.
      Transform trans = Transform.PlanarProjection(mPlane);
      double tol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
      for (int i = 0; i < ghUAxes.Count; i++)
      {
        Curve temp = ghUAxes[i].Value.DuplicateCurve();
        temp.Transform(trans);
        IfcUAxes.Add(new IfcGridAxis(m_file, (i < tagAxes.Count) ? tagAxes[i] : (identA++).ToString(),
           (IfcCurve)IfcBoundedCurve.Create(m_file, temp, tol, allentities), true, allentities));
        if (identA == 'I' || identA == 'O') identA++;

      }

      // V axes with no tag are numbered 1, 2, 3 and so on. The counter advances only for untagged
      // axes, so with tags "X" and "Y" for the first two of four axes, the rest become 1 and 2.
      int intV = 1;
      for (int i = 0; i < ghVAxes.Count; i++)
      {
        Curve temp = ghVAxes[i].Value.DuplicateCurve();
        temp.Transform(trans);
        IfcVAxes.Add(new IfcGridAxis(m_file, (i < tagBxes.Count) ? tagBxes[i] : (intV++).ToString(),
            (IfcCurve)IfcBoundedCurve.Create(m_file, temp, tol, allentities), true, allentities));

      }
      for (int i = 0; i < ghWAxes.Count; i++)
      {
        Curve temp = ghWAxes[i].Value.DuplicateCurve();
        temp.Transform(trans);
        IfcWAxes.Add(new IfcGridAxis(m_file, tagCxes[i],
            (IfcCurve)IfcBoundedCurve.Create(m_file, temp, tol, allentities), true, allentities));

      }

      // The parent's value is cast to IfcSpatialElement. That element is used both as the grid's
      // container and as the parent of the local placement built from mPlane.
      var p = parent.Value as IfcSpatialElement;
      // Each property takes the input of the same name; the Name input also feeds the GUID.
      var iG = new IfcGrid(p, new IfcLocalPlacement(m_file, p, null, mPlane, allentities), IfcUAxes, IfcVAxes, IfcWAxes, allentities)
      {
        Guid = getGuid(name),
        Name = name,
        Description = description,
        ObjectType = objectType,
        PredefinedType = predef
      };

      DA.SetData(0, new GH_IFCGrid(iG));
      setData(allentities);
    }

    public override Guid ComponentGuid => new Guid("{A5071504-DD06-4425-83B8-E19EA8AABE35}");

    protected override Bitmap Icon => Properties.Resources.qdk;
    protected override string HelpDescription => "\r\n\r\nIfcRelContainedInSpatialStructure  will be created automatically by ParentGeom_Name attribute linking using GG's STP database. \r\n" + base.HelpDescription;//total help！
  }
}
