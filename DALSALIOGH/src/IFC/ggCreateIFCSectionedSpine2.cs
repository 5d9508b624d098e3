/*
 * Builds an IFC sectioned spine from a list of Rhino curves, either lofting them first or using
 * them as given, and outputs it as a GH_IFCSectionedSpine. SolveInstance requires the curve list
 * and the closed flag, reads the optional generate-solid flag and duplicates the curves. It picks
 * the section list and passes it, with the closed value and a bits list, to the model-based
 * IfcSectionedSpine constructor. It then hands the bits to setData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.GUI;
using Rhino.Geometry.Collections;
using Grasshopper.Kernel.Types;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSectionedSpine2 : ggGHComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCSectionedSpine2 class.
        /// </summary>
        public ggCreateIFCSectionedSpine2() : base(Resources.strCategoryGeometry, Resources.strSectionedSpine2, Resources.strSolid, Resources.strIFCApproval, Resources.strEngineer){ }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }
       protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter(Resources.strGeometricRepresentationItem, Resources.strTransverseProfile + Resources.strIA, Resources.strGeometricRepresentationItem + Resources.strIA, GH_ParamAccess.list);
            // The closed and generate-solid inputs both default to true.
            pManager.AddBooleanParameter(Resources.strbool, Resources.strClosed, Resources.strbool + " (True):", GH_ParamAccess.item, true);
            pManager.AddBooleanParameter(Resources.strOptional, Resources.strGenerateSolid, Resources.strOptional + " (True):", GH_ParamAccess.item, true);            
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(Resources.strIfcAxis2Placement, Resources.strCurve, Resources.strIfcAxis2Placement, GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            List<GH_Curve> crvs = new List<GH_Curve>();
            GH_Boolean closed = new GH_Boolean(true);
            GH_Boolean generateSolid = new GH_Boolean(true);
            
            if (DA.GetDataList(0, crvs) && DA.GetData(1, ref closed))
            {
                List<Curve> curves = new List<Curve>(crvs.Count);
                List<Curve> sections = new List<Curve>();
                // Each input curve is duplicated, so the loft and the IFC constructor only ever
                // receive copies and the curves held by upstream components are not passed on.
                for (int tmp = 0; tmp < crvs.Count; tmp++)
                {
                    Curve newcrv = crvs[tmp].Value.DuplicateCurve();
                    curves.Add(newcrv);
                }
                // The return value is ignored; when no value comes in, generateSolid keeps its default of
                // true.
                DA.GetData(2, ref generateSolid);
                // Tolerance comes from the active Rhino document's absolute tolerance and is used
                // only by the loft branch.
                double tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
                if (generateSolid.Value)
                {
                    // When generateSolid is true, sections is replaced by the out list that
                    // GGRhino.LoftCurves returns for a normal loft of the duplicates. The empty
                    // list created above is discarded in both branches.
                    DALSALIORhino.GGRhino.LoftCurves(curves, LoftType.Normal, false, tol, out sections);
                }
                else
                {
                    // Otherwise the duplicated curves themselves become the sections, in input
                    // order.
                    sections = curves;
                }
                List<int> bits = new List<int>();
                // closed comes from the "closed" input and is handed to the constructor as given.
                IfcSectionedSpine ifcSectionedSpine = new IfcSectionedSpine(GHConstants.ifcModel, sections, closed.Value, bits);
                GH_IFCSectionedSpine ghSectionedSpine = new GH_IFCSectionedSpine(ifcSectionedSpine);
                setData(bits);
                DA.SetData(0, ghSectionedSpine);
            }
            
        }             

        public override Guid ComponentGuid
        {
            get { return new Guid("{a8364ece-97f2-4883-82dc-75d9b3785c87}"); }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qfg; }
        }
    }
}
