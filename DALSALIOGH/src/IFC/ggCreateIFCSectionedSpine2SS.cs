/*
 * Grasshopper component that turns a list of curves into an IFC sectioned spine. Each incoming
 * curve is duplicated, and the copies are lofted at the active document's absolute tolerance. The
 * sections returned by the loft, together with the boolean input, go to the IfcSectionedSpine
 * constructor. The same bits list passes through that constructor and then to setData, before the
 * wrapped spine is written to the single output.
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
    public class ggCreateIFCSectionedSpine2SS : ggGHComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCSectionedSpine2SS class.
        /// </summary>
        public ggCreateIFCSectionedSpine2SS() : base(Resources.strCategoryGeometry, Resources.strSectionedSpine2, Resources.strSolid, Resources.strIFCApproval, Resources.strEngineer){ }
        
        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden from the toolbar, but existing definitions that use it still load, since
                // the ComponentGuid identifies it.
                return GH_Exposure.hidden;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter(Resources.strGeometricRepresentationItem, Resources.strTransverseProfile + Resources.strIA, Resources.strGeometricRepresentationItem + Resources.strIA, GH_ParamAccess.list);
            // The default of true applies when nothing is connected to this input.
            pManager.AddBooleanParameter(Resources.strbool, Resources.strClosed, Resources.strbool+ " (True):", GH_ParamAccess.item, true);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(Resources.strIfcAxis2Placement, Resources.strCurve, Resources.strIfcAxis2Placement, GH_ParamAccess.item);
        }

        /// <summary>
        /// Lofts the input curves at document tolerance and builds a sectioned spine from the
        /// resulting sections.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            List<GH_Curve> crvs = new List<GH_Curve>();
            GH_Boolean bl = new GH_Boolean(true);
            // If either input fails to load, the solve ends with no output and no message.
            if (DA.GetDataList(0, crvs) && DA.GetData(1, ref bl))
            {
                List<Curve> curves = new List<Curve>(crvs.Count);
                List<Curve> sections = new List<Curve>();
                for (int tmp = 0; tmp < crvs.Count; tmp++)
                {
                    // The copies keep the loft from working on the upstream curve objects.
                    Curve newcrv = crvs[tmp].Value.DuplicateCurve();
                    curves.Add(newcrv);
                }
                // The tolerance comes from whichever document is active, so results follow that
                // model's units.
                double tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
                // Always lofts; this matches ggCreateIFCSectionedSpine2 with its solid option set
                // to true.
                DALSALIORhino.GGRhino.LoftCurves(curves, LoftType.Normal, false, tol, out sections);
                // setData is called only after the spine constructor has received this list.
                List<int> bits = new List<int>();
                IfcSectionedSpine ifcSectionedSpine = new IfcSectionedSpine(GHConstants.ifcModel, sections, bl.Value, bits);
                GH_IFCSectionedSpine ghSectionedSpine = new GH_IFCSectionedSpine(ifcSectionedSpine);
                setData(bits);
                DA.SetData(0, ghSectionedSpine);
            }
        }             

        public override Guid ComponentGuid
        {
            // This value must not change, or saved definitions can no longer find the component.
            get { return new Guid("{debfb225-7fc5-48f6-974f-9e5bb611549b}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qfg; }
        }


    

    }

}
