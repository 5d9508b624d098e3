/*
 * Turns a Rhino curve into an IFC bounded curve written into IFCFile.File. A copy of the input is
 * passed, together with the active document's absolute tolerance, to IfcBoundedCurve.Create, which
 * fills a list with the ids of the entities it adds. That list goes to setData, and the wrapped
 * curve goes to the output.
 */
using System;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCBoundedCurve : ggGHComp
    {
        public ggCreateIFCBoundedCurve()
            : base("IfcCurve", "IfcCrv", "Make IfcBoundedCurve", "YJ", "BIM")
        { }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Curve", "IfcCurve", "Curve", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcCurve", "IfcCurve", "IfcCurve", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_Curve curve = null;
            // The body runs at most once; an absent or invalid curve skips it and leaves the
            // output empty.
            while (DA.GetData(0, ref curve) && curve.IsValid)
            {
                List<int> entityIds = new List<int>();

                // Create receives a duplicate, so the curve instance held by the input parameter
                // is not passed in directly.
                Curve curve_ = curve.Value.DuplicateCurve();
                // The tolerance comes from the active Rhino document, so the same curve can
                // convert differently under different model tolerances.
                IfcBoundedCurve result = IfcBoundedCurve.Create(IFCFile.File, curve_, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, entityIds);
                GH_IFCBoundedCurve returnValue = new GH_IFCBoundedCurve(result);
                setData(entityIds);
                DA.SetData(0, returnValue);
                break;
            }
        }

        public override Guid ComponentGuid => new Guid("0c15e80c-f8de-46fc-b81a-6b7e557df1f7");
       
        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifcgeometricset;
    }
}
