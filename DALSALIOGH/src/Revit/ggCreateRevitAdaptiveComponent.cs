/*
 * Places one element of an existing type product into the uppermost building of the shared Revit
 * document's project. Input 0 supplies the type and input 1 the shape. A curve shape must convert
 * to a polyline, and any other shape must cast to a point. Plate types become IfcPlate and proxy
 * types become IfcBuildingElementProxy. The element gets a "Body" representation from the point or
 * polyline, plus an optional custom property set. The ids gathered during the run are then handed
 * to setData. Any missing input, unsupported type or exception leaves the output null.
 */
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.GH.Revit
{
  public class ggCreateRevitAdaptiveComponent : ggCreateRevitElementGeneric
  {
    public ggCreateRevitAdaptiveComponent()
      : base("Insert Adaptive Component", "Insert REM", "Insert an IfcElement into the current IfcProject, either from a given Type or directly from a generic family as input.", ggLibIFC.CatIFC, ggLibIFC.LibRevit + ggLibIFC.Subsubsub_AdaptiveFamily)
    {
      Hidden = true;
    }
    public override GH_Exposure Exposure => GH_Exposure.primary;


    public override Guid ComponentGuid
    {
      get { return new Guid("7880b112-4c4b-4c1f-a713-fd4bd1e39288"); }
    }

    protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qfq; } }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {

      //Do not change this order
      pManager.AddGenericParameter("Type", "Type", "Optional input to re-use existing Revit Type", GH_ParamAccess.item);
      var ip0 = pManager.AddGeometryParameter("Shape", "Shape", "Optional shape geometry", GH_ParamAccess.item);
      pManager.AddTextParameter("Tag", "Tag", "FamilyType Tag", GH_ParamAccess.item);

      pManager.AddGenericParameter("Param", "Param", "Custom Revit parameters", GH_ParamAccess.list);
      pManager.AddGenericParameter("Type", "Type", "Type", GH_ParamAccess.item);
      // Only the type (0) and shape (1) stay required, so a missing one stops the solve before any
      // IFC entity is created.
      pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {

      //Do not change this order
      pManager.AddGeometryParameter("Product", "Product", "Product");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      try
      {
        base.SolveInstance(DA);

        GH_RvtTypeProduct result = null;
        // With no type connected, the output is cleared and nothing is built.
        if (!DA.GetData(0, ref result))
        {
          DA.SetData(0, null);
          return;
        }
        Grasshopper.Kernel.Types.IGH_Goo shape = null;
        if (!DA.GetData(1, ref shape)) { DA.SetData(0, null); return; }
        Curve curve = null;
        Polyline pl = null;
        Point3d pt = Point3d.Unset;
        // A shape that casts to a curve takes the polyline path, and anything else must cast to a
        // point, so pt keeps Point3d.Unset whenever a curve was given.
        if (shape.CastTo(out curve))
        {
          // The conversion works on a copy rather than on the curve object coming from upstream.
          curve = curve.DuplicateCurve();
          // Only curves made of straight segments, such as a line or polyline curve, succeed here;
          // a smooth arc or NURBS curve fails and reports the error.
          if (!curve.TryGetPolyline(out pl))
          {
            DA.SetData(0, null);
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline conversion error");
            return;
          }
        }
        else
        {
          if (!shape.CastTo(out pt)) { DA.SetData(0, null); AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Unknown error"); return; }
        }
        string tag = "";
        DA.GetData(2, ref tag);
        // Collects the ids of every entity this run creates; it is passed to each IFC constructor
        // and finally to setData.
        var integrationList = new List<int>();
        var gtype = result.Value as IfcTypeProduct;
        if (gtype == null) { DA.SetData(0, null); AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Type is broken or empty"); return; }
        // Only plate and proxy types are handled, so a column, door or furniture type from the
        // family component ends with "Unknown Type" and a null output.
        var plate = gtype as IfcPlateType;

        IfcElement newelem = null;
        var domain = ggLibIFC.Cons_RevitDoc.Project.UppermostBuilding;
        if (plate != null) newelem = new IfcPlate(domain, plate, integrationList);
        else
        {
          var proxy = gtype as IfcBuildingElementProxyType;
          if (proxy != null) newelem = new IfcBuildingElementProxy(domain, proxy, integrationList);
          else AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Unknown Type");
        }

        if (newelem != null)
        {
          newelem.Guid = getGuid("");
          newelem.Tag = tag;

          // pt is valid only on the point path, so this test picks a point representation for a
          // point input and a polyline representation for a curve input. The definition object is
          // not kept, so its link to the element comes from passing newelem.
          if (pt.IsValid)
            new IfcProductDefinitionShape("", "Body", new IfcShapeRepresentation(new IfcCartesianPoint(ggLibIFC.Cons_RevitDoc, pt, integrationList), integrationList), newelem, integrationList);
          else new IfcProductDefinitionShape("", "Body", new IfcShapeRepresentation(new IfcPolyline(ggLibIFC.Cons_RevitDoc, pl, integrationList), integrationList), newelem, integrationList);

          GH_RvtElement element = new GH_RvtElement(newelem);
          DA.SetData(0, element);

          List<GH_RvtParameter> ghparams = new List<GH_RvtParameter>();
          // The property set is built only when Param has items; each value is cast to
          // IfcProperty, so a non-property value becomes null in the list.
          if (DA.GetDataList(3, ghparams))
          {
            var pSet = new IfcPropertySet("Pset_ArchAdaptiveComponentCustom", ghparams.ConvertAll((a => a.Value as IfcProperty)), integrationList);
            pSet.DefinesOccurrence.Assign(newelem);
          }

          // Runs after every entity for this element exists, so the list holds the full set of
          // ids.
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
