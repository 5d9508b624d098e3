/*
 * Converts a Rhino point into an IFC Cartesian point added to IFCFile.File and outputs it wrapped
 * as a GH_IFCPoint.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCPoint : ggGHComp
    {
        public ggCreateIFCPoint()
            : base("IfcPoint", "IfcPnt", "Make IfcPoint", "YJ", "BIM")
        { }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Point", "IfcPoint", "Point", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcPoint", "IfcPoint", "IfcPoint", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_Point pnt = new GH_Point();
            // An absent or invalid point leaves the output empty, and no entity is created.
            if (DA.GetData(0, ref pnt) && pnt.IsValid)
            {
                List<int> entityIds = new List<int>();
                Point3d value = pnt.Value;
                // The constructor adds the point to the shared file and fills entityIds with the
                // ids it creates.
                IfcCartesianPoint ifcPnt = new IfcCartesianPoint(IFCFile.File, value, entityIds);
                // Entity ids collected during construction are handed to the base component to
                // record.
                setData(entityIds);
                DA.SetData(0, new GH_IFCPoint(ifcPnt));
            }

        }

        public override Guid ComponentGuid => new Guid("8908F45B-B3F3-4C4D-975E-C8B9635F5145");
       
        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifcpoint;
    }
}
