/*
 * Builds a single IfcGridAxis from a tag, a curve and a sense flag, and outputs it wrapped as
 * GH_IFCGridAxis. The output is meant to feed the axis lists of the list-based grid component. The
 * entity ids created for the axis and its curve are collected in allentities and passed to
 * setData.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;
namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCGridAxisSS : ggGHComp
  {
    public ggCreateIFCGridAxisSS()
     : base("IFC GridAxis(SS)", "IfcGridAxis", @"SSIfcGridAxis entity IfcGrid is a spatial planning structure to support the positional relationship between building elements. IfcGrid can be assigned to several spatial structure elements. A grid is composed by using two sets of axes: U axis and V axis. The U axis is the major orientation specified by IfcGrid.UAxes, and the V axis is minor orientation specified by IfcGrid.VAxes. A grid intersection between two axes is optionally defined by IfcGrid.WAxes. First we should set ductwork segments, pipe segments,cable carrier segments and fitting to building elements list.Then add these together as flow segments. Finally, add storey as prent. ", "WYMIFCGrid", "IfcGridAxis")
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
      pManager.AddTextParameter("Tag", "Tag", "This tag is a label to identify the ifcgridaxxis.", GH_ParamAccess.item);
      pManager.AddCurveParameter("AxisCurve", "AxisCurve", "The axiscurve object of this IfcGridAxis.", GH_ParamAccess.item);
      // SameSense is the only optional input and defaults to true. The tag and the curve must both
      // be supplied, or the solve stops.
      pManager.AddBooleanParameter("SameSense", "SameSense", "If true Select axis curve, if false select opposite curve.", GH_ParamAccess.item, true);
      pManager[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IfcGridAxis", "IfcGridAxis", "IfcGridAxis", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      GH_String Tag = null;
      if (!DA.GetData(0, ref Tag)) { return; }

      GH_Curve AxisCurve = null;
      if (!DA.GetData(1, ref AxisCurve)) { return; }

      // The default true is kept when input 2 supplies nothing.
      GH_Boolean SameSense = new GH_Boolean(true);
      DA.GetData(2, ref SameSense);

      List<int> allentities = new List<int>();
      // The curve is duplicated but not projected. Unlike the curves in the Grid component, it
      // keeps its own 3D position.
      Curve curve = AxisCurve.Value.DuplicateCurve();
      // The tolerance used to build the bounded curve is taken from the active Rhino document's
      // absolute tolerance.
      var iR = new IfcGridAxis(m_file, Tag.Value, (IfcCurve)IfcBoundedCurve.Create(m_file, curve, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, allentities), SameSense.Value, allentities);
      var IfcGridAxis = new GH_IFCGridAxis(iR);

      DA.SetData(0, IfcGridAxis);
      setData(allentities);
    }

    public override Guid ComponentGuid => new Guid("{F793C029-FF2E-46E0-8C87-8095B603EE00}");

    protected override System.Drawing.Bitmap Icon => Properties.Resources.qdk;
  }
}
