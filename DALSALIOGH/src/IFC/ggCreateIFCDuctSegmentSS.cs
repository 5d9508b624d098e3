/*
 * Grasshopper component that builds an IfcDuctSegment from an axis curve, a host product, a duct
 * segment type and optional element parameters. SolveInstance reads the inputs in order and stops
 * without output or message at the first required one that is empty. It then picks one of four
 * IfcDuctSegment constructors by testing the axis shape against the active Rhino document's
 * absolute tolerance: straight line, then arc, then polyline, then any other curve. Each branch
 * copies Guid, Name, Description, ObjectType and Tag from the element parameters, passes the id
 * list it shared with the constructor to setData, and outputs the segment wrapped in
 * GH_IFCElement; the distribution system argument is always null here.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCDuctSegmentSS : ggCreateIFCElementGeneric
  {
    public ggCreateIFCDuctSegmentSS() : base(ggGlobals.NamePrefix + "IFCDuctSegment", "ductSegment", "Create IfcDuctSegment from Surface or Solid", ggGlobals.Category, ggGlobals.SubCategoryPrefix + "IFC") { }
    /// <summary>
    /// Hidden exposure keeps the component off the toolbar panels.
    /// </summary>
    public override Grasshopper.Kernel.GH_Exposure Exposure { get { return Grasshopper.Kernel.GH_Exposure.hidden; } }

    protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
    {
      // SolveInstance reads input 0 as a GH_IFCProduct host, so what is wired here must convert to
      // that type or nothing is produced.
      pManager.AddGeometryParameter("Geometry", "Geometry", "Surface or Solid geometry", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddGenericParameter("Additional Properties", "Additional Properties", "Additional Properties as created by ggCreateElementParams", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddGenericParameter("IfcDuctSegmentType", "IfcDuctSegmentType", "IfcDuctSegmentType as created by ggCreateDuctSegmentType component", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddCurveParameter("Axis", "Axis", "Axis of segment.", Grasshopper.Kernel.GH_ParamAccess.item);
		// Input 4 is pre-filled with a default cardinal point reference, so an unconnected input
		// still supplies a value to SolveInstance.
		var p = new ParamIfcCardinalPointReference(); p.PersistentData.Append(new GH_IFCCardinalPointReference());
		pManager.AddParameter(p, "GeometricRepresentationContext", "GeometricRepresentationContext", "Geometric Representation Context", Grasshopper.Kernel.GH_ParamAccess.item);

      // Only input 1 is marked optional; an empty input 0, 2 or 3 ends the solve with no output.
      pManager[1].Optional = true;// Optional additional Params
    }

    protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IfcDuctSegment", "IfcDuctSegment", "IfcDuctSegment", Grasshopper.Kernel.GH_ParamAccess.item);
    }

    protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      GH_IFCProduct host = null;
      if (DA.GetData(0, ref host))
      {
        GH_IFCElemParams ifcparams = new GH_IFCElemParams();
        // With no element parameters, a new parameter object is used and only its Guid is set,
        // through getGuid with an empty string; the other copied fields keep whatever that new
        // object holds.
        if (!DA.GetData(1, ref ifcparams))
            ifcparams.Value.Guid = getGuid("");

        GH_IFCDuctSegmentType ductType = null;
        // A missing type or axis ends the solve silently, with no output and no runtime message.
        if (DA.GetData(2, ref ductType))
        {
          Grasshopper.Kernel.Types.GH_Curve _ideacurve = null;
          if (DA.GetData(3, ref _ideacurve))
          {
            var segPlacement = new GH_IFCCardinalPointReference();
            DA.GetData(4, ref segPlacement);

            // The same list instance goes to the constructor and then to setData, so whatever the
            // constructor records in it reaches setData.
            List<int> idstouse = new List<int>();

            // Branch order matters: a straight curve is caught here first, so even a straight
            // polyline becomes a Line; only non-straight curves reach the arc test, and only
            // non-arcs reach the polyline test.
            if (_ideacurve.Value.IsLinear(Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
            {
              // Only the end points are kept; a straight polyline (0,0,0), (5,0,0), (10,0,0)
              // becomes one line from (0,0,0) to (10,0,0), dropping the middle vertex.
              Rhino.Geometry.Line idealine = new Rhino.Geometry.Line(_ideacurve.Value.PointAtStart, _ideacurve.Value.PointAtEnd);
              var ifc_segment = new IfcDuctSegment(host.Value as DALSALIO.IFC.IfcProduct, ductType.Value as IfcDuctSegmentType, idealine, segPlacement.Value, null as DALSALIO.IFC.IfcDistributionSystem, idstouse) 
                                { Guid = ifcparams.Value.Guid, Name = ifcparams.Value.Name, Description = ifcparams.Value.Description, ObjectType = ifcparams.Value.ObjectType, Tag = ifcparams.Value.Tag };

              if (ifc_segment != null)
              {
                setData(idstouse);
                DA.SetData(0, new GH_IFCElement(ifc_segment));
              }
              return;
            }
            else
            {
              var idealarc = Rhino.Geometry.Arc.Unset;
              // TryGetArc uses the same model tolerance, so a curve that is circular within that
              // tolerance is passed on as an exact arc.
              if (_ideacurve.Value.TryGetArc(out idealarc, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
              {
                var ifc_segment = new IfcDuctSegment(host.Value as DALSALIO.IFC.IfcProduct, ductType.Value as IfcDuctSegmentType, idealarc, segPlacement.Value, null as DALSALIO.IFC.IfcDistributionSystem, idstouse) 
                                  { Guid = ifcparams.Value.Guid, Name = ifcparams.Value.Name, Description = ifcparams.Value.Description, ObjectType = ifcparams.Value.ObjectType, Tag = ifcparams.Value.Tag };
                if (ifc_segment != null)
                {
                  setData(idstouse);
                  DA.SetData(0, new GH_IFCElement(ifc_segment));
                }
                return;
              }
              else
              {
                var polyline = new Rhino.Geometry.Polyline();
                if (_ideacurve.Value.TryGetPolyline(out polyline))
                {
                  // The polyline constructor takes no cardinal point reference, so input 4 has no
                  // effect for polyline axes.
                  var ifc_segment = new IfcDuctSegment(host.Value as DALSALIO.IFC.IfcProduct, ductType.Value as IfcDuctSegmentType, polyline, null as DALSALIO.IFC.IfcDistributionSystem, idstouse) 
                                    { Guid = ifcparams.Value.Guid, Name = ifcparams.Value.Name, Description = ifcparams.Value.Description, ObjectType = ifcparams.Value.ObjectType, Tag = ifcparams.Value.Tag };
                  if (ifc_segment != null)
                  {
                    setData(idstouse);
                    DA.SetData(0, new GH_IFCElement(ifc_segment));
                  }
                  return;
                }
                else
                {
                  // Any other curve, such as a NURBS spline, is duplicated so the segment gets its
                  // own copy instead of the input's curve object.
                  var edgeCurve = _ideacurve.Value.DuplicateCurve();
                  var ifc_segment = new IfcDuctSegment(host.Value as DALSALIO.IFC.IfcProduct, ductType.Value as IfcDuctSegmentType, edgeCurve, segPlacement.Value, null as DALSALIO.IFC.IfcDistributionSystem, idstouse) 
                                          { Guid = ifcparams.Value.Guid, Name = ifcparams.Value.Name, Description = ifcparams.Value.Description, ObjectType = ifcparams.Value.ObjectType, Tag = ifcparams.Value.Tag };
                  if (ifc_segment != null)
                  {
                    setData(idstouse);
                    DA.SetData(0, new GH_IFCElement(ifc_segment));
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Grasshopper finds this component in saved definitions by this Guid, so changing it breaks
    /// existing files that use it.
    /// </summary>
    public override System.Guid ComponentGuid { get { return new System.Guid("15b423de-0ae8-4bf7-bb20-339641440286"); } }

    protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qfm; } }
  }
}
