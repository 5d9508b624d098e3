/*
 * Wraps a distribution flow element as a distribution element; GH_IFCFlowSegment and its four
 * segment wrappers derive from it, and copying casts the other Value back.
 */
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCDistributionFlowElement : GH_IFCDistributionElement
    {
        public GH_IFCDistributionFlowElement() { }
        internal GH_IFCDistributionFlowElement(IfcDistributionFlowElement a) : base(a) { }
        internal GH_IFCDistributionFlowElement(GH_IFCDistributionFlowElement a) : this((DALSALIO.IFC.IfcDistributionFlowElement)a.Value) { }
    }
}
