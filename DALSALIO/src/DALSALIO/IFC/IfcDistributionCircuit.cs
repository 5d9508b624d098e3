/*
 * Represents a distribution circuit, which adds no attributes of its own to a distribution system.
 * IfcDistributionSystem handles all parsing and STEP output, and only the keyword differs.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcDistributionCircuit : IfcDistributionSystem
    {
        public override string KeyWord
        {
            get
            {
                return CircuitKeyWord;
            }
        }

        // ---------------------------------------------------------------------------------------------------

        internal IfcDistributionCircuit()
        {
        }

        internal IfcDistributionCircuit(IfcDistributionCircuit p) : base(p)
        {
        }

        /// <summary>
        /// All arguments, including the long name and system type, go unchanged to the distribution
        /// system constructor, which strips quotes from the long name.
        /// </summary>
        internal IfcDistributionCircuit(IfcSpatialElement as0, String name, String longName, IfcDistributionSystemEnum pt, List<int> genData) : base(as0, name, longName, pt, genData)
        {
        }

        // ---------------------------------------------------------------------------------------------------
        // ---------------------------------------------------------------------------------------------------

        internal static IfcDistributionCircuit Parse(string strDef)
        {
            IfcDistributionCircuit ent = new IfcDistributionCircuit();
            int ipos = 0;
            ParseAttributes(ent, UtilityIFC.Options.STPFieldSplitter(strDef), ref ipos);
            return ent;
        }

        internal static void ParseAttributes(IfcDistributionCircuit p, List<string> arrFields, ref int ipos)
        {
            // Reads exactly the same fields as a distribution system, so a circuit record has the
            // same field count and order.
            IfcDistributionSystem.ParseAttributes(p, arrFields, ref ipos);
        }

        internal static string CircuitKeyWord = "IFCDISTRIBUTIONCIRCUIT";
    }
}
