/*
 * Makes an IFC polyline from two IFC point inputs and outputs it wrapped as a bounded curve.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCLine : ggGHComp
    {
        public ggCreateIFCLine()
            : base("IfcLine", "IfcLin", "Make IfcLine", "YJ", "BIM")
        { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcPoint", "IfcPnt", "IfcPoint", GH_ParamAccess.item);
            // Although this input is labelled a vector, it is read as GH_IFCPoint and cast to
            // IfcCartesianPoint, so it must carry a Cartesian point.
            pManager.AddGeometryParameter("IfcVector", "IfcVec", "IfcVector", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcLine", "IfcLin", "IfcLine", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCPoint point = null;
            GH_IFCPoint dir = null;
            // Both inputs must be read; if either read fails, nothing is created or output.
            if (DA.GetData(0, ref point) && DA.GetData(1, ref dir))
            {
                List<int> entityIds = new List<int>();
                // Both values are cast directly to IfcCartesianPoint, so an IFC point of another
                // kind throws here. The constructor fills entityIds with the ids it creates.
                IfcPolyline line = new IfcPolyline((IfcCartesianPoint)point.Value, (IfcCartesianPoint)dir.Value, entityIds);
                GH_IFCBoundedCurve gh_line = new GH_IFCBoundedCurve(line);
                setData(entityIds);

                DA.SetData(0, gh_line);
            }

        }

        public override Guid ComponentGuid => new Guid("90eb7b30-8b8c-4c94-8c0a-5403155e4ce5");
       
        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifcgeometricset;
    }
}
