/*
 * Wraps a flow segment type under the type-product base; the cable carrier, cable, duct and pipe
 * segment type wrappers derive from it.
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
    public class GH_IFCFlowSegmentType : GH_IFCTypeProduct
    {
        public GH_IFCFlowSegmentType() { }
        internal GH_IFCFlowSegmentType(IfcFlowSegmentType a) : base(a) { }
        internal GH_IFCFlowSegmentType(GH_IFCFlowSegmentType a) : this((IfcFlowSegmentType)a.Value) { }
    }
}
