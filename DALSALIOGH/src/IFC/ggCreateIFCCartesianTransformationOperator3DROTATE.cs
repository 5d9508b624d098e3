/*
 * Grasshopper component that builds an IfcCartesianTransformationOperator3D from a plane and an
 * angle, using IfcCartesianTransformationOperator3D.FromRotation in GHConstants.ifcModel. The
 * plane is reduced to its origin and normal, and the angle value is passed on as given. The id
 * list goes to setData, and the entity is output wrapped in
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
    public class ggCreateIFCCartesianTransformationOperator3DROTATE : ggGHComp
    {
        public ggCreateIFCCartesianTransformationOperator3DROTATE() :
            base("IFC CartesianTransformationOperator3D", "03_粗068IP06 ROTATE最大鞋合3D", "CartesianTransformationOperator3D - [ROTATE] 3D Cartesian transformation operator", "DALSALIO", "041:IFC IP 06 Geometric Models|IFC_017_ADD2方法")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPlaneParameter("Plane", "IP06_06 Plane", "Plane param for 3D Cartesian transformation operator- ROTATE", GH_ParamAccess.item);
            pManager.AddNumberParameter("Angle", "IP06_06_02 Angle", "Angle", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("CartesianTransformationOperator3DRotateComplexEntity", "CartesianTransformationOperator3DRotateComplexEntity", "CartesianTransformationOperator3D - Rotate ComplexEntity", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region Input

            base.SolveInstance(DA);

            GH_Plane gh_Pln = null;
            GH_Number gh_Ag = null;

            // Plane and angle are both required; if either is missing, the output stays empty.
            if (!DA.GetData(0, ref gh_Pln) || !DA.GetData(1, ref gh_Ag))
                return;

            List<int> entityIds = new List<int>();
            Point3d p = gh_Pln.Value.Origin;

            // Only the origin and Z axis survive this rebuild, so the input plane's X and Y
            // directions have no effect on the entity.
            var m = new Plane(p, gh_Pln.Value.ZAxis);

            // The angle number goes straight to the factory with no conversion in this component.
            var entity = IfcCartesianTransformationOperator3D.FromRotation(GHConstants.ifcModel, m, gh_Ag.Value, entityIds);

            setData(entityIds);
            DA.SetData(0, new GH_IFCCartesianTransformationOperator3D(entity));

            #endregion
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("0CFA973A-C5F9-4F0A-B1ED-9C08E27FB21E"); }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfs;
    }
}
