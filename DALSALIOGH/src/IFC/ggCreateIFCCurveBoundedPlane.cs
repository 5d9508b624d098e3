/*
 * Builds an IFC curve-bounded plane from a list of curves. Null items are dropped, and the rest
 * are handed with the active document's absolute tolerance to IfcCurveBoundedPlane.FromCurves. The
 * result is output only when it is not null, and the entity ids collected while building it are
 * recorded at the same time.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCurveBoundedPlane : ggGHComp
    {
        public ggCreateIFCCurveBoundedPlane()
            : base("CurveBounded Plane", "CBPlane", "Make CurveBounded Plane", "YJ", "BIM")
        { }

        public override GH_Exposure Exposure => GH_Exposure.quinary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The input takes a whole list, and the full list is passed to FromCurves, which
            // decides how curves beyond the first are used.
            pManager.AddCurveParameter("OuterBoundary", "IfcCurve", "A closed planar carve defining the outer boundary.", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("CurveBoundedPlane", "IfcSrf", "CurveBoundedPlane", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            List<GH_Curve> attribute = new List<GH_Curve>();
            // If the list cannot be read, the component ends with no output.
            if (DA.GetDataList<GH_Curve>(0, attribute))
            {         
                List<Curve> curves = new List<Curve>(attribute.Count);
                for (int i = 0; i < attribute.Count; i++)
                {
                    GH_Curve item = attribute[i];
                    // Null entries are skipped rather than ending the solve; a list made only of
                    // nulls leaves curves empty and gives no output.
                    if (item == null)
                        continue;
                    curves.Add(item.Value);
                }
                List<int> entityIds = new List<int>();
                // With no usable curves, FromCurves is not called, no entity is created and
                // setData is not called.
                if (curves.Count > 0)
                {
                   IfcCurveBoundedPlane Plane =  IfcCurveBoundedPlane.FromCurves(IFCFile.File, curves, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, entityIds);
                   // When Create returns null, nothing is output and the collected entity ids are not
                   // recorded.
                   if (Plane != null)
                   {
                        GH_IFCSurface returnValue = new GH_IFCSurface(Plane);
                        DA.SetData(0, returnValue);
                        setData(entityIds);
                   }
                }
            }
        }

        public override Guid ComponentGuid => new Guid("0ce9fe97-0e7d-4a8d-acb2-93015fd36c3f");
      
        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifcphsrf;
    }
}
