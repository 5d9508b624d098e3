/*
 * Provides a Grasshopper component that builds an IfcWindowLiningProperties object from a name, a
 * guid string, a description and eleven numbers, and outputs it wrapped in
 * GH_IFCWindowLiningProperties. The guid on input 1 gates the whole solve: the other inputs are
 * read and the object is built only when a guid is obtained. The numbers go by position into the
 * IfcWindowLiningProperties constructor together with the shared GHConstants.ifcModel. The
 * description and the guid are set on the object after it is constructed. The list d goes to the
 * constructor and then to setData.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

using Rhino;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCWindowLiningProperties : ggGuidComp
    {
        public ggCreateIFCWindowLiningProperties() : base(aba.hwp + acf.pmp(226710) /* "WindowLiningProperties" */, acf.pmp(226724) /* "IFCWLP" */, acf.pmp(226739) /* "Create pset of lining props of window type" */, aba.hvy /* "PELVARIA" */, aba.hwr + acf.pmp(178586) /* "IFC" */) { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(acf.pmp(105834) /* "Name" */, acf.pmp(108821) /* "IfcIdentifier" */, acf.pmp(105825) /* "Name of this instance of WindowLiningProps" */, GH_ParamAccess.item, "");
            pManager.AddTextParameter(acf.pmp(107970) /* "Guid" */, acf.pmp(111097) /* "IfcGuid" */, acf.pmp(107970) /* "Guid" */, GH_ParamAccess.item);
            pManager.AddTextParameter(acf.pmp(107984) /* "Description" */, acf.pmp(9244) /* "IfcText" */, acf.pmp(28935) /* "Description" */, GH_ParamAccess.item, "");
            pManager.AddNumberParameter(acf.pmp(170174) /* "Lining Depth" */, acf.pmp(9244) /* "IfcText" */, acf.pmp(170174) /* "Lining Depth" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(170057) /* "Lining Thickness" */, acf.pmp(29784) /* "IfcLabel" */, acf.pmp(170057) /* "Lining Thickness" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(170108) /* "Lining Offset" */, acf.pmp(29784) /* "IfcLabel" */, acf.pmp(170108) /* "Lining Offset" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(226647) /* "ThresholdDepth" */, acf.pmp(24079) /* "IfcPositiveLengthMeasure" */, acf.pmp(226647) /* "ThresholdDepth" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(226661) /* "ThresholdThickness" */, acf.pmp(111809) /* "IfcThermalTransmittanceMeasure" */, acf.pmp(226574) /* "ThresholdThickness" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(226595) /* "TransomOffset" */, acf.pmp(62609) /* "U-value" */, acf.pmp(226507) /* "TransomOffset" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(226543) /* "LiningOffset" */, acf.pmp(111809) /* "IfcThermalTransmittanceMeasure" */, acf.pmp(226546) /* "LiningOffset" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(226449) /* "CasingThickness" */, acf.pmp(62609) /* "U-value" */, acf.pmp(226491) /* "CasingThickness" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(170001) /* "CasingDepth" */, acf.pmp(111809) /* "IfcThermalTransmittanceMeasure" */, acf.pmp(170001) /* "CasingDepth" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(170972) /* "ShadingDevicePositionOffset" */, acf.pmp(112055) /* "IfcLengthMeasure" */, acf.pmp(170972) /* "ShadingDevicePositionOffset" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(171003) /* "ShadingDeviceDepthOffset" */, acf.pmp(24073) /* "IfcPositiveRatioMeasure" */, acf.pmp(171003) /* "ShadingDeviceDepthOffset" */, GH_ParamAccess.item, 0);

            // Every input except 1 is optional and carries a default, so only the guid has to be
            // connected for the component to give output.
            pManager[0].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
            pManager[8].Optional = pManager[9].Optional = pManager[10].Optional = pManager[11].Optional = pManager[12].Optional = pManager[13].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(226393) /* "IFCWindowLiningProperties" */, acf.pmp(112340) /* "Output data" */, acf.pmp(226412) /* "an IFC object" */, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            string name = "", guid = null, desc = "";
            // Every number starts at zero, and an unconnected numeric input delivers its
            // registered default of 0, so the constructor receives 0 for each lining value that is
            // not supplied.
            double depth = 0, thickness = 0, offset = 0, threshold_depth = 0, threshold_thickness = 0, offset1 = 0, offset2 = 0, thk1 = 0, depth2 = 0, offset3 = 0, offset4 = 0;
            DA.GetData(0, ref name);
            // The name from input 0 is read before this check, but without a guid nothing else is
            // read, no object is built and output 0 stays empty.
            if (DA.GetData(1, ref guid))
            {
                DA.GetData(2, ref desc);
                DA.GetData(3, ref depth);
                DA.GetData(4, ref thickness);
                DA.GetData(5, ref offset);
                DA.GetData(6, ref threshold_depth);
                DA.GetData(7, ref threshold_thickness);
                // Inputs 8 to 13 fill offset1, offset2, thk1, depth2, offset3 and offset4 in that
                // order; the constructor call below relies on this mapping, so a new input has to
                // be inserted consistently in registration, reading and the call.
                DA.GetData(8, ref offset1);
                DA.GetData(9, ref offset2);
                DA.GetData(10, ref thk1);
                DA.GetData(11, ref depth2);
                DA.GetData(12, ref offset3);
                DA.GetData(13, ref offset4);
                List<int> d = new List<int>();

                // The eleven numbers are passed in input order 3 to 13, and the constructor's
                // parameter order decides which lining field each of them sets.
                IfcWindowLiningProperties ifc = new IfcWindowLiningProperties(GHConstants.ifcModel, name, depth, thickness, offset, threshold_depth, threshold_thickness, offset1, offset2, thk1, depth2, offset3, offset4, d);
                ifc.Description = desc;
                ifc.Guid = getGuid(guid);
                
                GH_IFCWindowLiningProperties output = new GH_IFCWindowLiningProperties(ifc);
                // The wrapped object is set on output 0 before the collected list d is handed to
                // setData.
                DA.SetData(0, output);
                setData(d);
            }
        }
        /// <summary>
        /// This Guid identifies the component in saved Grasshopper definitions and must not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid(acf.pmp(226319) /* "d64324aa-66c8-4ef9-8a05-5ec028d1b6a1" */); }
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
