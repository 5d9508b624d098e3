/*
 * Wraps a cable segment as a flow segment with no extra behaviour; GH_IFCFlowSegment.Get picks
 * this wrapper for cable segments.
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
    public class GH_IFCCableSegment : GH_IFCFlowSegment
    {
        public GH_IFCCableSegment() { }
        internal GH_IFCCableSegment(IfcCableSegment a) : base(a) { }
        internal GH_IFCCableSegment(GH_IFCCableSegment a) : this((IfcCableSegment)a.Value) { }
    }
}
