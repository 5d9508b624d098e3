/*
 * Provides a Grasshopper component that groups up to three IfcMaterial inputs into an
 * IfcMaterialConstituentSet named WindowMaterial. Each supplied material becomes one
 * IfcMaterialConstituent labelled GLAZING, PANEL_1 or PANEL_2, according to the input it arrived
 * on. The resulting set is output wrapped in GH_IFCMaterialConstituentSet. The list d is passed to
 * each constituent and to the set constructor and then to setData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DALSALIO.IFC;

using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCWindowMaterialProperties : ggGHComp
    {
        public ggCreateIFCWindowMaterialProperties() : base(aba.hwp + acf.pmp(226336) /* "WindowMaterialProperties" */, acf.pmp(226353) /* "IFCWMP" */, acf.pmp(227272) /* "Create IfcMaterialConstituentSet to present a IfcMaterial representing WindowMaterialProperties" */, aba.hvy /* "PELVARIA" */, aba.hwr + acf.pmp(178586) /* "IFC" */) { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(227298) /* "GlazingMaterial" */, acf.pmp(43973) /* "IfcMaterial" */, acf.pmp(227298) /* "GlazingMaterial" */, GH_ParamAccess.item);
            pManager.AddGenericParameter(acf.pmp(227314) /* ".....Panel1Material" */, acf.pmp(112873) /* "IfcMaterialConstituentSet" */, acf.pmp(227314) /* ".....Panel1Material" */, GH_ParamAccess.item);
            pManager.AddGenericParameter(acf.pmp(227201) /* ".....Panel2Material" */, acf.pmp(108821) /* "IfcIdentifier" */, acf.pmp(227201) /* ".....Panel2Material" */, GH_ParamAccess.item);

            // All three inputs are optional, so any combination may be connected, and the set
            // holds constituents only for the inputs that are.
            pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(227216) /* "WindowMaterialProperties" */, acf.pmp(112340) /* "Output data" */, acf.pmp(227238) /* "an IFC object, a IfcMaterialConstituentSet" */, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // Starting each variable at null lets the checks below see which of the three inputs
            // actually supplied a material.
            GH_IFCMaterial glazing = null, pan1 = null, pan2 = null;
            DA.GetData(0, ref glazing);
            DA.GetData(1, ref pan1);
            DA.GetData(2, ref pan2);

            // When none of the three is supplied nothing is built and output 0 receives no data.
            if (glazing != null || pan1 != null || pan2 != null)
            {
                List<int> d = new List<int>();
                List<IfcMaterialConstituent> constituents = new List<IfcMaterialConstituent>();
                // Constituents are added in input order; for example, with only inputs 0 and 2
                // wired, the set holds GLAZING followed by PANEL_2.
                if (glazing != null)
                    constituents.Add(new IfcMaterialConstituent(acf.pmp(182076) /* "GLAZING" */, "", (IfcMaterial)(object)glazing.Value, 0, "", d));
                if (pan1 != null)
                    constituents.Add(new IfcMaterialConstituent(acf.pmp(155087) /* "PANEL_1" */, "", (IfcMaterial)(object)pan1.Value, 0, "", d));
                if (pan2 != null)
                    constituents.Add(new IfcMaterialConstituent(acf.pmp(182069) /* "PANEL_2" */, "", (IfcMaterial)(object)pan2.Value, 0, "", d));
                // The constituent list is handed to the set as built, so the set can hold one, two
                // or three entries but never zero.
                IfcMaterialConstituentSet ifc = new IfcMaterialConstituentSet(acf.pmp(227143) /* "WindowMaterial" */, "", constituents, d);
                setData(d);
                DA.SetData(0, new GH_IFCMaterialConstituentSet(ifc));
            }
        }

        /// <summary>
        /// This Guid identifies the component in saved Grasshopper definitions and must stay fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid(acf.pmp(227160) /* "c58d9308-82f6-4b14-8271-b0cd3918dc1d" */); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.IFC;
            }
        }
    }
}
