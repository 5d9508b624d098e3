/*
 * Grasshopper component that turns one line into an IfcCartesianTransformationOperator2D via
 * IfcCartesianTransformationOperator2D.FromLine, registered in GHConstants.ifcModel. A missing or
 * invalid line produces no output. Otherwise the id list goes to setData and the entity is output
 * wrapped in GH_IFCCartesianTransformationOperator2D.
 */
using System;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;
using Rhino.Collections;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

using DALSALIO;
using DALSALIO.GH;
using DALSALIO.IFC;

using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCartesianTransformationOperator2DMIRROR : ggGHComp
    {
        public ggCreateIFCCartesianTransformationOperator2DMIRROR() :
            base("IFC CartesianTransformationOperator2D", "IP06 MIRROR", "CartesianTransformationOperator2D - 2D Cartesian transformation operator", "DALSALIO", "041:IFC IP 06 Geometric Models|IFC_017_ADD2方法")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddLineParameter("MirrorLine", "IP06_05 MirrorLine", "Line for Cartesian transformation operator mirror", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("CartesianTransformationOperator2DMirrorComplexEntity", "CartesianTransformationOperator2DMirrorComplexEntity", "CartesianTransformationOperator2D - 2D Cartesian transformation operator mirror", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region Input

            base.SolveInstance(DA);

            // Line.Unset does not pass IsValid, so the branch below runs only when GetData
            // supplies a real line.
            Line Lo = Line.Unset;

            if (DA.GetData(0, ref Lo) && Lo.IsValid)
            {
                List<int> entityIds = new List<int>();

                // Only the two endpoints are carried into the line handed to the factory.
                var l = new Line(Lo.From, Lo.To);
                // GHConstants.ifcModel is passed to the factory along with the line, and the
                // factory fills in the key list.
                IfcCartesianTransformationOperator2D entity = IfcCartesianTransformationOperator2D.FromLine(GHConstants.ifcModel, l, entityIds);
                // setData receives the id list before the entity is placed on output 0.
                setData(entityIds);
                DA.SetData(0, new GH_IFCCartesianTransformationOperator2D(entity));
            }

            #endregion
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("48590468-C998-4DE3-A64A-8D11277F6660"); }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfj;
    }
}
