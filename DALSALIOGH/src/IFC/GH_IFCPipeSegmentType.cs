/*
 * Wraps a pipe segment type under the flow-segment-type base, adding no behaviour; copying casts
 * the other wrapper's Value back to a pipe segment type.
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
    public class GH_IFCPipeSegmentType : GH_IFCFlowSegmentType
    {
        public GH_IFCPipeSegmentType() { }
        internal GH_IFCPipeSegmentType(IfcPipeSegmentType a) : base(a) { }
        internal GH_IFCPipeSegmentType(GH_IFCPipeSegmentType a) : this((IfcPipeSegmentType)a.Value) { }
    }
}
