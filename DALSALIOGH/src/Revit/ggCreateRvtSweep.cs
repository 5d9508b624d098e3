/*
 * Sweeps a profile definition along a curve with a fixed reference direction, producing an
 * IfcFixedReferenceSweptAreaSolid in the shared Revit-export model, output wrapped as
 * GH_IFCSweptAreaSolid. The schema check comes before any input is read, and all three inputs are
 * required.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.Geometry;
using Grasshopper.Kernel;
using DALSALIO.IFC;

using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRvtSweep : ggGHComp
    {
        public ggCreateRvtSweep() : base(aba.hwq + acf.pmp(152396), acf.pmp(152390), acf.pmp(152415), aba.hvz, aba.hws) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.senary; } }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(acf.pmp(22004), acf.pmp(112340), acf.pmp(153188), GH_ParamAccess.item);

            pManager.AddCurveParameter(acf.pmp(156649), acf.pmp(111861), acf.pmp(156502), GH_ParamAccess.item);

            pManager.AddVectorParameter(acf.pmp(156238), acf.pmp(111809), acf.pmp(156238), GH_ParamAccess.item);
        
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(acf.pmp(152423), acf.pmp(62609), acf.pmp(152423), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // When the shared model is set to export IFC2X3, an error is reported and the solve
            // stops before reading inputs, so no entity is created.
            if(GHConstants.rvtModel.ExportFlag == Schema.IFC2X3)
            {
                AddRuntimeMessage( GH_RuntimeMessageLevel.Error, acf.pmp(156177));
                return;
            }

            GH_RvtProfileDef goo = null;
            Curve curve = null;
            Vector3d dir = Vector3d.Unset;

            if(!DA.GetData(0, ref goo)) { return; }
            if(!DA.GetData(1, ref curve)) { return; }

            // The directrix is duplicated before conversion, so the input curve itself is never
            // handed to IfcBoundedCurve.Create.
            curve = curve.DuplicateCurve();

            if(!DA.GetData(2, ref dir)) { return; }

            var ids = new List<int>();

            var profile = goo.Value as IfcProfileDef;
            // Profile, directrix and direction are combined into the solid in one step. The same
            // ids list goes to each of them and then to setData.
            var rvtSolid = new IfcFixedReferenceSweptAreaSolid( profile, IfcBoundedCurve.Create( GHConstants.rvtModel, curve, ids ), IfcDirection.FindOrCreate( GHConstants.rvtModel, dir, ids ), ids );

            setData(ids);
            DA.SetData(0, new GH_IFCSweptAreaSolid( rvtSolid ) );
        }

        public override Guid ComponentGuid
        { get { return new Guid(acf.pmp(152446)); } }

        protected override System.Drawing.Bitmap Icon
        { get { return Properties.Resources.qfy; } }

        }
}
