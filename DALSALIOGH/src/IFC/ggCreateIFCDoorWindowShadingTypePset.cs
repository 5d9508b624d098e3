/*
 * Provides a Grasshopper component that turns up to four optional numbers into one IFC property
 * set for door, window or shading types. SolveInstance reads each input and wraps every supplied
 * value in an IfcPropertySingleValue bound to the shared GHConstants.ifcModel. It gathers these
 * properties into an IfcPropertySet and outputs the set wrapped in GH_IFCPropertySet. The list d
 * is passed to every property and set constructor and then handed to setData.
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
    public class ggCreateIFCDoorWindowShadingTypePset : ggCreateIFCElementGeneric
    {
        public ggCreateIFCDoorWindowShadingTypePset() : base(aba.hwp + acf.pmp(166269) /* "DoorWindowShadingTypePset" */, acf.pmp(166168) /* "IFCDWS" */, acf.pmp(166165) /* "Create Door, Window or Shading pset" */, aba.hvy /* "PELVARIA" */, aba.hwr + acf.pmp(178586) /* "IFC" */) { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            // The two flags are combined bitwise, so the component carries both secondary and
            // obscure exposure at once.
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter(acf.pmp(167123) /* "Thickness" */, acf.pmp(62609) /* "U-value" */, acf.pmp(166111) /* "Apparent thermal mass [J/kgK]" */, GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(166722) /* "Shading Coefficient" */, acf.pmp(111775) /* "SI unit number" */, acf.pmp(166767) /* "0: no shading, 1: max shading" */, GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(166602) /* "Transmittance Visible" */, acf.pmp(116145) /* "SI number (unitless)" */, acf.pmp(166615) /* "0: no transmis, 1: max transmis" */, GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(166465) /* "Transmittance Solar" */, acf.pmp(116145) /* "SI number (unitless)" */, acf.pmp(166505) /* "0: no transmis, 1: max transmis" */, GH_ParamAccess.item);

            // All four inputs are optional and none has a default, so any subset may be left
            // unconnected; an unconnected input leaves its variable null in SolveInstance.
            pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(166360) /* "Door, WindowOrShading Pset" */, acf.pmp(112340) /* "Output data" */, acf.pmp(166280) /* "the resulting IfcPropertySet" */, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // Starting each variable at null lets the checks below tell a missing input from a
            // supplied zero; a 0 that is wired in still produces a property.
            GH_Number thickness = null, u = null, shading = null, trn_v = null;
            DA.GetData(0, ref thickness);
            DA.GetData(1, ref u);
            DA.GetData(2, ref shading);
            DA.GetData(3, ref trn_v);

            List<int> d = new List<int>();
            List<IfcProperty> props = new List<IfcProperty>();
            // Input 0 is stored as a length measure and the other three as ratios; values pass
            // through unchanged with no clamping, so a ratio input of 1.5 is stored as 1.5.
            if (thickness != null)
                props.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(167123) /* "Thickness" */, "", new IfcLengthMeasure(thickness.Value), null, d));
            if (u != null)
                props.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(166722) /* "Shading Coefficient" */, "", new IfcRatio(u.Value), null, d));
            if (shading != null)
                props.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(166602) /* "Transmittance Visible" */, "", new IfcRatio(shading.Value), null, d));
            if (trn_v != null)
                props.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(166465) /* "Transmittance Solar" */, "", new IfcRatio(trn_v.Value), null, d));
            
            // When no input is supplied the list stays empty, no set is built, setData is not
            // called and output 0 receives no data for this solve.
            if (props.Count > 0)
            {
                IfcPropertySet pset = new IfcPropertySet(acf.pmp(226768) /* "DoorWindowShadingTypePset" */, props, d);
                GH_IFCPropertySet output = new GH_IFCPropertySet(pset);
                setData(d);
                DA.SetData(0, output);
            }
        }
        /// <summary>
        /// Grasshopper matches saved components to their class through this Guid, so the value has
        /// to stay the same from build to build.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid(acf.pmp(226813) /* "cf792af1-7db9-4831-b29a-a5f556dca137" */); }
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
