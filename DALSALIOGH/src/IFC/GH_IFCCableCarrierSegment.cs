/*
 * Wraps a cable carrier segment as a flow segment with no extra behaviour; GH_IFCFlowSegment.Get
 * returns this wrapper when given such a segment.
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
    public class GH_IFCCableCarrierSegment:GH_IFCFlowSegment
    {
        public GH_IFCCableCarrierSegment() { }
        internal GH_IFCCableCarrierSegment(IfcCableCarrierSegment a) : base(a) { }
        internal GH_IFCCableCarrierSegment(GH_IFCCableCarrierSegment a) : this((IfcCableCarrierSegment)a.Value) { }
    }
}
