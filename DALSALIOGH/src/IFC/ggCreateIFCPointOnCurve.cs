/*
 * Creates an IFC point placed on an IFC curve at a parameter value. The curve input accepts either
 * a bounded curve or an edge curve, and for an edge curve the underlying curve is taken. The
 * parameter is then passed with that curve to the CurvePoint constructor, and the created entity
 * ids go to setData.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCPointOnCurve : ggGHComp
    {
        public ggCreateIFCPointOnCurve()
            : base("IfcPointOnCurve", "IfcPntCrv", "Make IfcPointOnCurve", "YJ", "BIM")
        { }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcCurve", "IfcCurve", "IfcCurve", GH_ParamAccess.item);
            pManager.AddNumberParameter("Parameter", "t", "Parameter", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcPoint", "IfcPoint", "IfcPoint", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // The input is read as generic goo so that two different wrapper types can be accepted
            // on one input.
            IGH_Goo goo = null;
            if (!DA.GetData(0, ref goo))
                return;

            IfcBoundedCurve crv = null;

            // A bounded curve wrapper is checked first; only when that cast fails is the
            // edge-curve wrapper tried, and anything else is reported as an error.
            GH_IFCBoundedCurve boundedCrv = goo as GH_IFCBoundedCurve;
            if (boundedCrv == null)
            {
                GH_IFCEdgeCurve edge = goo as GH_IFCEdgeCurve;
                if (edge == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input is not IFC curve.");
                    return;
                }
                // For an edge, the as cast yields null when the edge's curve is not an
                // IfcBoundedCurve, and crv then goes on as null.
                crv = ((IfcEdgeCurve)edge.Value).Curve as IfcBoundedCurve;
            }
            else
            {
                crv = (IfcBoundedCurve)boundedCrv.Value;
            }

            GH_Number gh_t = null;
            // The parameter is read after the curve checks, so a missing t ends the solve before
            // any entity is created.
            if (!DA.GetData(1, ref gh_t))
                return;

            List<int> entityIds = new List<int>();
            // t is passed through unchanged to CurvePoint, which adds the point to IFCFile.File
            // and fills entityIds.
            CurvePoint result = new CurvePoint(IFCFile.File, crv, gh_t.Value, entityIds);
            setData(entityIds);

            DA.SetData(0, new GH_IFCPoint(result));
        }

        public override Guid ComponentGuid => new Guid("c9b07465-09b5-4169-81e7-023efb702fff");
      
        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifcpoint;
    }
}
