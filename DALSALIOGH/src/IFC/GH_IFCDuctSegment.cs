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
    /// Wrapper for a duct segment made by the flow segment factory.
    /// </summary>
    public class GH_IFCDuctSegment : GH_IFCFlowSegment
    {
        public GH_IFCDuctSegment() { }
        internal GH_IFCDuctSegment(IfcDuctSegment a) : base(a) { }
        internal GH_IFCDuctSegment(GH_IFCDuctSegment a) : this((IfcDuctSegment)a.Value) { }
    }
}
