/*
 * A Grasshopper component builds an IfcSweptDiskSolid: a circular section of a given radius swept
 * along a Rhino curve, optionally hollowed by an inner radius. The directrix and the radius are
 * required. The curve is duplicated before it reaches the IfcSweptDiskSolid constructor together
 * with ggGH.mDatabase. The integer list shared with that constructor is passed to setData before
 * the result goes out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.Geometry;
using RH = Rhino.Geometry;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSweptDiskSolid : ggGHComp
    {
        public ggCreateIFCSweptDiskSolid()
            : base(ggGH.mComponentPrefix + "IFCSweptDiskSolid", "prireVikSweptDiskSolid", "ggIFCア構成要素を作成します。: [IfcSweptAreaSolid]",
                   ggGH.mCategoryName, ggGH.mSubCategoryPrefix + "ggIFCに設定する値を作る")
        { }

        public override GH_Exposure Exposure
        {
            get { return ggGHExposure.mSweep; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Directrix", "Curve", "Directrix", GH_ParamAccess.item);
            pManager.AddNumberParameter("Radius", "Number", "Radius", GH_ParamAccess.item);
            pManager.AddNumberParameter("InnerRadius", "Number", "InnerRadius", GH_ParamAccess.item);

            pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Output", "Output", "Output", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_Curve Directrix = null;
            if (!DA.GetData(0, ref Directrix)) return;

            GH_Number Radius = null;
            if (!DA.GetData(1, ref Radius)) return;

            // InnerRadius is optional; when it is unconnected, GetData leaves this value at 0, and
            // the constructor receives 0 as the inner radius.
            GH_Number Inner = new GH_Number(0);
            DA.GetData(2, ref Inner);

            List<int> components = new List<int>();
            Rhino.Geometry.Curve curve = Directrix.Value.DuplicateCurve();

            IfcSweptDiskSolid es = new IfcSweptDiskSolid(ggGH.mDatabase, curve, Radius.Value, Inner.Value, components);

            // The result is wrapped as a GH_IFCSolidModel, unlike the area-sweep components, which
            // use GH_IFCSweptAreaSolid.
            var swd = new GH_IFCSolidModel(es);

            setData(components);
            DA.SetData(0, swd);
        }

        public override Guid ComponentGuid { get { return new Guid("CE52A7B6-0F66-46C8-93E0-C006F3AF3BFF"); } }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qfm; }
        }
    }
}
