/*
 * Provides a Grasshopper component that builds an IfcWindowPanelProperties object and outputs it
 * wrapped in GH_IFCWindowPanelProperties. The inputs are a name, a guid string, a description, an
 * operation and a position given as integers, and a frame depth and thickness. The guid on input 1
 * gates the solve: without it no other input is read and nothing is produced. The two integer
 * inputs carry named values built from the enum member names, so an operation or position can be
 * chosen by name. The list d goes to the constructor and then to setData.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

using Rhino;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCWindowPanelProperties : ggGuidComp
    {
        public ggCreateIFCWindowPanelProperties() : base(aba.hwp + acf.pmp(227185) /* "WindowPanelProperties" */, acf.pmp(227072) /* "IFCWPP" */, acf.pmp(227103) /* "Create pset of panel props of window type" */, aba.hvy /* "PELVARIA" */, aba.hwr + acf.pmp(178586) /* "IFC" */) { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(acf.pmp(105834) /* "Name" */, acf.pmp(108821) /* "IfcIdentifier" */, acf.pmp(105825) /* "Name of this instance of DoorPanelProps" */, GH_ParamAccess.item, "");
            pManager.AddTextParameter(acf.pmp(107970) /* "Guid" */, acf.pmp(111097) /* "IfcGuid" */, acf.pmp(107970) /* "Guid" */, GH_ParamAccess.item);
            pManager.AddTextParameter(acf.pmp(107984) /* "Description" */, acf.pmp(9244) /* "IfcText" */, acf.pmp(28935) /* "Description" */, GH_ParamAccess.item, "");

            // The enum names are both listed in the input's description and attached as named
            // values. The default is NOTDEFINED cast to int, so an unconnected Operation input
            // yields that member.
            string[] op = Enum.GetNames(typeof(IfcWindowPanelOperationEnum));
            pManager.AddIntegerParameter(acf.pmp(170814) /* "Operation" */, acf.pmp(111809) /* "IfcThermalTransmittanceMeasure" */, acf.pmp(170814) /* "Operation" */ + ggGHBasic.EnumNamesDescription(op), GH_ParamAccess.item, (int)IfcWindowPanelOperationEnum.NOTDEFINED);
            ((Param_Integer)pManager[3]).AddNamedValues(op);

            string[] pos = Enum.GetNames(typeof(IfcWindowPanelPositionEnum));
            // The same pattern as Operation applies here: the names come from
            // IfcWindowPanelPositionEnum and the default is its NOTDEFINED member.
            pManager.AddIntegerParameter(acf.pmp(105243) /* "Position" */, acf.pmp(112340) /* "Output data" */, acf.pmp(170720) /* "Position" */ + ggGHBasic.EnumNamesDescription(pos), GH_ParamAccess.item, (int)IfcWindowPanelPositionEnum.NOTDEFINED);
            ((Param_Integer)pManager[4]).AddNamedValues(pos);
            pManager.AddNumberParameter(acf.pmp(227132) /* "FrameDepth" */, acf.pmp(9244) /* "IfcText" */, acf.pmp(227132) /* "FrameDepth" */, GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(acf.pmp(227016) /* "FrameThickness" */, acf.pmp(29784) /* "IfcLabel" */, acf.pmp(227016) /* "FrameThickness" */, GH_ParamAccess.item, 0);

            // Inputs 3 and 4 are not marked optional but still have defaults, so the guid on input
            // 1 is the only input that has neither a default nor the optional flag.
            pManager[0].Optional = pManager[2].Optional = pManager[5].Optional = pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(227032) /* "IFCWindowPanelProperties" */, acf.pmp(112340) /* "Output data" */, acf.pmp(227052) /* "an IFC object" */, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            string name = "", guid = null, desc = "";
            int op = 0, pos = 0;
            // Both enums start at NOTDEFINED, which is the value used when the guid check fails
            // and nothing is read.
            IfcWindowPanelOperationEnum operation = IfcWindowPanelOperationEnum.NOTDEFINED;
            IfcWindowPanelPositionEnum posit = IfcWindowPanelPositionEnum.NOTDEFINED;
            // Wrapping zero in GH_Number gives each Value a starting value of 0, and the reads
            // from inputs 5 and 6 replace it with the connected or default number.
            GH_Number depth = new GH_Number(0), thickness = new GH_Number(0);
            DA.GetData(0, ref name);
            if (DA.GetData(1, ref guid))
            {
                DA.GetData(2, ref desc);
                DA.GetData(3, ref op);
                DA.GetData(4, ref pos);
                try
                {
                    operation = (IfcWindowPanelOperationEnum)op;
                    posit = (IfcWindowPanelPositionEnum)pos;
                }
                catch (Exception)
                {
                }
                DA.GetData(5, ref depth);
                DA.GetData(6, ref thickness);
                List<int> d = new List<int>();

                // Thickness is passed before depth, which is the reverse of the input order, where
                // depth comes from input 5 and thickness from input 6.
                IfcWindowPanelProperties ifc = new IfcWindowPanelProperties(GHConstants.ifcModel, name, operation, posit, thickness.Value, depth.Value, d);
                ifc.Description = desc;
                ifc.Guid = getGuid(guid);

                GH_IFCWindowPanelProperties output = new GH_IFCWindowPanelProperties(ifc);
                // The collected list d is passed to setData before the wrapped object is set on
                // output 0.
                setData(d);
                DA.SetData(0, output);
            }
        }

        /// <summary>
        /// This Guid identifies the component in saved Grasshopper definitions and must stay fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid(acf.pmp(226952) /* "c4b55642-7567-4aa6-9580-9a9a84962a46" */); }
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
