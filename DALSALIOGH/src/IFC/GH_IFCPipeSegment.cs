/*
 * Wraps a pipe segment as a flow segment with no extra behaviour; GH_IFCFlowSegment.Get picks this
 * wrapper for pipe segments.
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
    public class GH_IFCPipeSegment : GH_IFCFlowSegment
    {
        public GH_IFCPipeSegment() { }
        internal GH_IFCPipeSegment(IfcPipeSegment a) : base(a) { }
        internal GH_IFCPipeSegment(GH_IFCPipeSegment a) : this((IfcPipeSegment)a.Value) { }
    }
}
