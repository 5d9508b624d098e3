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
    /// <summary>
    /// Wrapper for a duct segment type with no behaviour beyond the flow segment type.
    /// </summary>
    public class GH_IFCDuctSegmentType : GH_IFCFlowSegmentType
    {
        public GH_IFCDuctSegmentType() { }
        internal GH_IFCDuctSegmentType(IfcDuctSegmentType a) : base(a) { }
        internal GH_IFCDuctSegmentType(GH_IFCDuctSegmentType a) : this((IfcDuctSegmentType)a.Value) { }
    }
}
