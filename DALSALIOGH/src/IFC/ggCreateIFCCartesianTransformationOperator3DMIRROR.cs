/*
 * Grasshopper component that builds a mirroring IfcCartesianTransformationOperator3D from a plane,
 * using IfcCartesianTransformationOperator3D.FromMirror in GHConstants.ifcModel. The input plane
 * is reduced to its origin and normal before the call. The id list then goes to setData, and the
 * entity is output wrapped in GH_IFCCartesianTransformationOperator3D.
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
    public class ggCreateIFCCartesianTransformationOperator3DMIRROR : ggGHComp
    {
        public ggCreateIFCCartesianTransformationOperator3DMIRROR() :
            base("IFC CartesianTransformationOperator3D", "03_粗173IP06 MIRROR最大鞋合3D", "CartesianTransformationOperator3D - [MIRROR] 3D Cartesian transformation operator", "DALSALIO", "041:IFC IP 06 Geometric Models|IFC_017_ADD2方法")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPlaneParameter("Plane", "IP06_04 Plane", "Plane", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("CartesianTransformationOperator3DMirrorComplexEntity", "CartesianTransformationOperator3DMirrorComplexEntity", "CartesianTransformationOperator3D - Mirror ComplexEntity", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region Input

            base.SolveInstance(DA);

            GH_Plane gh_Pln = null;

            // A missing or invalid plane ends the solve with an empty output.
            if (!DA.GetData(0, ref gh_Pln) || !gh_Pln.IsValid)
                return;

            List<int> entityIds = new List<int>();
            Point3d p = gh_Pln.Value.Origin;

            // Rebuilding from origin and Z axis keeps only the point and the normal. The input's
            // own X and Y axes are replaced by those the Plane(point, normal) constructor derives.
            // So two planes with the same origin and normal, rotated differently within the plane,
            // give the same entity.
            var m = new Plane(p, gh_Pln.Value.ZAxis);

            // GHConstants.ifcModel is passed to the factory together with the rebuilt plane, and
            // the factory fills in the key list.
            var entity = IfcCartesianTransformationOperator3D.FromMirror
                (GHConstants.ifcModel, m, entityIds);
            setData(entityIds);
            DA.SetData(0, new GH_IFCCartesianTransformationOperator3D(entity));

            #endregion
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("1516ED24-B086-4EBF-908C-3D4458D3F1F9"); }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfj;
    }
}
