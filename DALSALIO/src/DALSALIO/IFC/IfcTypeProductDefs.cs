/*
 * Abstract type bases for distribution flow elements and flow terminals. Each parseFields passes
 * the token list and shared index one level up, so a flow terminal type reads exactly the fields
 * of a distribution element type. Neither class adds a field.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public abstract class IfcDistributionFlowElementType : IfcDistributionElementType
    {
        protected IfcDistributionFlowElementType() { }
        protected IfcDistributionFlowElementType(IfcDistributionFlowElementType be) : base(be) { }

        protected IfcDistributionFlowElementType(STPModelData m, string name, List<int> genData) : base(m, name, genData) { }

        protected static void parseFields(IfcDistributionFlowElementType t, List<string> arrFields, ref int ipos)
        {
            IfcDistributionElementType.ParseDistributionFields(t, arrFields, ref ipos);
        }
    }

    public abstract class IfcFlowTerminalType : IfcDistributionFlowElementType { 
        protected IfcFlowTerminalType() { }
        protected IfcFlowTerminalType(IfcFlowTerminalType t) : base(t) { }

        /// <summary>
        /// Internal rather than protected, unlike the other constructors here, but still reachable
        /// only through a subclass because the class is abstract.
        /// </summary>
        internal IfcFlowTerminalType(STPModelData a, string b, List<int> c) : base(a, b, c) { }

        protected static void parseFields(IfcFlowTerminalType t, List<string> arrFields, ref int ipos)
        {
            IfcDistributionFlowElementType.parseFields(t, arrFields, ref ipos);
        }
    }
}
