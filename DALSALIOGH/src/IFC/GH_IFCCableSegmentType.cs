/*
 * Wraps a cable segment type under the flow-segment-type base, adding no behaviour; copying casts
 * the other wrapper's Value back to a cable segment type.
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
    public class GH_IFCCableSegmentType:GH_IFCFlowSegmentType
    {
        public GH_IFCCableSegmentType() { }
        internal GH_IFCCableSegmentType(IfcCableSegmentType a) : base(a) { }
        internal GH_IFCCableSegmentType(GH_IFCCableSegmentType a) : this((IfcCableSegmentType)a.Value) { }
    }
}
