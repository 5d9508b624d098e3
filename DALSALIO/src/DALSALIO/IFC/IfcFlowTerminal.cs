/*
 * Flow terminal element with a fixed keyword and no fields beyond those of a flow element.
 * ReadTerminalFields is the reader that terminal subclasses call first, so the shared index ends
 * up after the common fields. Parse applies it alone to a split definition.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public class IfcFlowTerminal : IfcDistributionFlowElement
    {
        public override string KeyWord
        {
            get { return FlowTerminalKeyWord; }
        }

        internal IfcFlowTerminal()
        { }
        internal IfcFlowTerminal(IfcFlowTerminal a) : base(a) { }

        /// <summary>
        /// The two constructors differ in their third argument: this one takes an object placement
        /// and a representation item, and the next takes a representation item and a distribution
        /// system.
        /// </summary>
        internal IfcFlowTerminal(IfcProduct a, IfcFlowTerminalType b, IfcObjectPlacement c, IfcRepresentationItem d, List<int> e) : base(a, b, c, d, e) { }

        internal IfcFlowTerminal(IfcProduct a, IfcFlowTerminalType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }
        internal static void ReadTerminalFields(IfcFlowTerminal a, List<string> b, ref int c)
        {
            IfcDistributionFlowElement.ReadFields(a, b, ref c);
        }

        internal static IfcFlowTerminal Parse(string strDef)
        {
            IfcFlowTerminal ifcFlowTerminal = new IfcFlowTerminal();
            int ipos = 0;
            do
            {
                ReadTerminalFields(ifcFlowTerminal, UtilityIFC.Helper.Split(strDef), ref ipos);
            }
            while (false);
            return ifcFlowTerminal;
        }

        internal static string FlowTerminalKeyWord = ResourceStrings.LookupString(2839);
        internal enum SubTypes { IfcAirTerminal, IfcAudioVisualAppliance, IfcCommunicationsAppliance, IfcElectricAppliance, IfcFireSuppressionTerminal, IfcLamp, IfcLightFixture, IfcMedicalDevice, IfcOutlet, IfcSanitaryTerminal, IfcSpaceHeater, IfcStackTerminal, IfcWasteTerminal }
    }
}
