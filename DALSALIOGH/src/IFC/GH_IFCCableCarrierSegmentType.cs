/*
 * Wraps a cable carrier segment type under the flow-segment-type base with no extra behaviour; the
 * copy constructor casts the other wrapper's Value back first.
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
    public class GH_IFCCableCarrierSegmentType : GH_IFCFlowSegmentType
    {
        public GH_IFCCableCarrierSegmentType() { }
        internal GH_IFCCableCarrierSegmentType(IfcCableCarrierSegmentType a) : base(a) { }
        internal GH_IFCCableCarrierSegmentType(GH_IFCCableCarrierSegmentType a) : this((IfcCableCarrierSegmentType)a.Value) { }
    }
}
