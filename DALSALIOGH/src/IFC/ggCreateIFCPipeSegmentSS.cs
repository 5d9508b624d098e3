/*
 * Grasshopper component that builds an IfcPipeSegment from an axis curve, a host, a pipe segment
 * type and optional element parameters. It follows the same read-then-dispatch path as the duct
 * segment component, but the host input accepts any IfcObject: an IfcDistributionSystem is passed
 * to every constructor while its spatial element becomes the host product, and any other object is
 * used as the product directly. The axis is tested in order as straight line, arc, polyline and
 * general curve against the active Rhino document's tolerance, and the matching IfcPipeSegment
 * constructor is called. The result is wrapped in GH_IFCPipeSegment, and the id list shared with
 * the constructor goes to setData.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCPipeSegmentSS : ggCreateIFCElementGeneric
  {
    public ggCreateIFCPipeSegmentSS() : base(ggGlobals.NamePrefix + "IFCPipeSegment", "pipeSegment", "Create IfcPipeSegment from Surface or Solid", ggGlobals.Category, ggGlobals.SubCategoryPrefix + "IFC") { }
    public override Grasshopper.Kernel.GH_Exposure Exposure { get { return Grasshopper.Kernel.GH_Exposure.hidden; } }

    protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
    {
      // SolveInstance reads input 0 as a GH_IFCObject, which may hold either a product or a
      // distribution system.
      pManager.AddGeometryParameter("Geometry", "Geometry", "Surface or Solid geometry", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddGenericParameter("Additional Properties", "Additional Properties", "Additional Properties as created by ggCreateElementParams", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddGenericParameter("IfcPipeSegmentType", "IfcPipeSegmentType", "IfcPipeSegmentType as created by ggCreatePipeSegmentType component", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddCurveParameter("Axis", "Axis", "Axis of segment.", Grasshopper.Kernel.GH_ParamAccess.item);
		// Input 4 carries a default cardinal point reference, so it never reaches SolveInstance
		// empty.
		var p = new ParamIfcCardinalPointReference(); p.PersistentData.Append(new GH_IFCCardinalPointReference());
		pManager.AddParameter(p, "GeometricRepresentationContext", "GeometricRepresentationContext", "Geometric Representation Context", Grasshopper.Kernel.GH_ParamAccess.item);

      // Only input 1 is marked optional; an empty input 0, 2 or 3 stops the solve without output.
      pManager[1].Optional = true;// Optional additional Params
    }

    protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IfcPipeSegment", "IfcPipeSegment", "IfcPipeSegment", Grasshopper.Kernel.GH_ParamAccess.item);
    }

    protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      GH_IFCObject host = null;
      if (DA.GetData(0, ref host))
      {
        // Both casts use as, so they yield null instead of throwing: a plain IfcProduct host sets
        // hostProduct and leaves ifcDistributionSystem null, while a distribution system gives the
        // reverse until hostProduct is replaced below.
        DALSALIO.IFC.IfcObject hostObject = host.Value as DALSALIO.IFC.IfcObject;
        DALSALIO.IFC.IfcProduct hostProduct = hostObject as DALSALIO.IFC.IfcProduct;
        DALSALIO.IFC.IfcDistributionSystem ifcDistributionSystem = hostObject as DALSALIO.IFC.IfcDistributionSystem;
        // When a distribution system is supplied, the product comes from
        // GetSpatialElement rather than from the input.
        if (ifcDistributionSystem != null)
        {
          hostProduct = ifcDistributionSystem.GetSpatialElement();
        }

        GH_IFCElemParams ifcparams = new GH_IFCElemParams();
        // With no element parameters, only a Guid from getGuid with an empty string is set on a
        // new parameter object.
        if (!DA.GetData(1, ref ifcparams))
          ifcparams.Value.Guid = getGuid("");

        GH_IFCPipeSegmentType pipeType = null;
        if (DA.GetData(2, ref pipeType))
        {
          Grasshopper.Kernel.Types.GH_Curve _ideacurve = null;
          if (DA.GetData(3, ref _ideacurve))
          {
            var segPlacement = new GH_IFCCardinalPointReference();
            DA.GetData(4, ref segPlacement);

            List<int> idstouse = new List<int>();
            // Straight curves are tested first and become a Line between the end points, dropping
            // any interior vertices; arcs, then polylines, then any other curve follow.
            if (_ideacurve.Value.IsLinear(Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
            {
              Rhino.Geometry.Line idealine = new Rhino.Geometry.Line(_ideacurve.Value.PointAtStart, _ideacurve.Value.PointAtEnd);
              // The distribution system, null when the host was a plain product, is passed to
              // every constructor alongside hostProduct.
              var ifc_segment = new IfcPipeSegment(hostProduct, pipeType.Value as IfcPipeSegmentType, ifcDistributionSystem, idealine, segPlacement.Value, idstouse) 
                                { Guid = ifcparams.Value.Guid, Name = ifcparams.Value.Name, Description = ifcparams.Value.Description, ObjectType = ifcparams.Value.ObjectType, Tag = ifcparams.Value.Tag };

              if (ifc_segment != null)
              {
                // Unlike the duct segment component, the output is wrapped in GH_IFCPipeSegment
                // rather than GH_IFCElement.
                var element = new GH_IFCPipeSegment(ifc_segment);
                setData(idstouse);
                DA.SetData(0, element);
              }
              return;
            }
            else
            {
              var idealarc = Rhino.Geometry.Arc.Unset;
              // The arc test uses the same model tolerance as the straight-line test.
              if (_ideacurve.Value.TryGetArc(out idealarc, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
              {
                var ifc_segment = new IfcPipeSegment(hostProduct, pipeType.Value as IfcPipeSegmentType, ifcDistributionSystem, idealarc, segPlacement.Value, idstouse) 
                                  { Guid = ifcparams.Value.Guid, Name = ifcparams.Value.Name, Description = ifcparams.Value.Description, ObjectType = ifcparams.Value.ObjectType, Tag = ifcparams.Value.Tag };
                if (ifc_segment != null)
                {
                  var element = new GH_IFCPipeSegment(ifc_segment);
                  setData(idstouse);
                  DA.SetData(0, element);
                }
                return;
              }
              else
              {
                var polyline = new Rhino.Geometry.Polyline();
                if (_ideacurve.Value.TryGetPolyline(out polyline))
                {
                  // This constructor takes no cardinal point reference, so input 4 is ignored for
                  // polyline axes.
                  var ifc_segment = new IfcPipeSegment(hostProduct, pipeType.Value as IfcPipeSegmentType, ifcDistributionSystem, polyline, idstouse) 
                                    { Guid = ifcparams.Value.Guid, Name = ifcparams.Value.Name, Description = ifcparams.Value.Description, ObjectType = ifcparams.Value.ObjectType, Tag = ifcparams.Value.Tag };
                  if (ifc_segment != null)
                  {
                    var element = new GH_IFCPipeSegment(ifc_segment);
                    setData(idstouse);
                    DA.SetData(0, element);
                  }
                  return;
                }
                else
                {
                  // Other curves are copied with DuplicateCurve so the segment does not share the
                  // input curve object.
                  var edgeCurve = _ideacurve.Value.DuplicateCurve();
                  var ifc_segment = new IfcPipeSegment(hostProduct, pipeType.Value as IfcPipeSegmentType, ifcDistributionSystem, edgeCurve, segPlacement.Value, idstouse) 
                                    { Guid = ifcparams.Value.Guid, Name = ifcparams.Value.Name, Description = ifcparams.Value.Description, ObjectType = ifcparams.Value.ObjectType, Tag = ifcparams.Value.Tag };
                  if (ifc_segment != null)
                  {
                    var element = new GH_IFCPipeSegment(ifc_segment);
                    setData(idstouse);
                    DA.SetData(0, element);
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Saved definitions locate this component by this Guid, so it must stay unchanged.
    /// </summary>
    public override System.Guid ComponentGuid { get { return new System.Guid("fb81ec58-565d-47b9-9c2d-aab75d5796ae"); } }

    protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qfm; } }
  }
}
