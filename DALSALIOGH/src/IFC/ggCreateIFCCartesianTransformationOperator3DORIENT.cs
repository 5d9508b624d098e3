/*
 * Grasshopper component that builds an IfcCartesianTransformationOperator3D from two planes
 * through IfcCartesianTransformationOperator3D.FromChangeBasis, registered in
 * GHConstants.ifcModel. Both planes are required, and each is reduced to its origin and normal
 * first. The id list goes to setData, and the entity is output wrapped in
 * GH_IFCCartesianTransformationOperator3D.
 */
using System;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;
using Rhino.Collections;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO;
using DALSALIO.GH;
using DALSALIO.IFC;

using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCartesianTransformationOperator3DORIENT : ggGHComp
    {
        public ggCreateIFCCartesianTransformationOperator3DORIENT() :
            base("IFC CartesianTransformationOperator3D", "IP06_06 Orient", "CartesianTransformationOperator3D - 3D Cartesian transformation operator", "DALSALIO", "041:IFC IP 06 Geometric Models|IFC_017_ADD2方法")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPlaneParameter("Origin", "IP06_06_01 Origin", "Origin", GH_ParamAccess.item);
            pManager.AddPlaneParameter("Direction", "IP06_06_02 Direction", "Direction", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("CartesianTransformationOperator3DOrientComplexEntity", "CartesianTransformationOperator3DOrientComplexEntity", "CartesianTransformationOperator3D - Orientation ComplexEntity", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region Input

            base.SolveInstance(DA);

            GH_Plane gh_Pln1 = null, gh_Pln2 = null;

            // Both inputs are required; if either read fails, nothing is built.
            if (!DA.GetData(0, ref gh_Pln1) || !DA.GetData(1, ref gh_Pln2))
                return;

            List<int> entityIds = new List<int>();
            Point3d p = gh_Pln1.Value.Origin;
            Point3d P = gh_Pln2.Value.Origin;
            // Each plane is rebuilt from its origin and Z axis, so any in-plane rotation of the
            // inputs is discarded. It is replaced by the axes that Plane(point, normal) derives.
            var m = new Plane(p, gh_Pln1.Value.ZAxis);
            var n = new Plane(P, gh_Pln2.Value.ZAxis);

            // m comes from the Origin input and n from the Direction input, and they are passed in
            // that order.
            var entity = IfcCartesianTransformationOperator3D.FromChangeBasis
                (GHConstants.ifcModel, m, n, entityIds);

            setData(entityIds);
            DA.SetData(0, new GH_IFCCartesianTransformationOperator3D(entity));

            #endregion
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("DE4440B7-73CE-44BF-8BDE-DB811B994D96"); }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfq;
    }
}
