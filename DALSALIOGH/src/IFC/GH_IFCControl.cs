/*
 * Wraps a control as an object; cost schedule, schedule time control, work calendar and work
 * control wrappers derive from it.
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
    public class GH_IFCControl : GH_IFCObject
    {
        public GH_IFCControl() { }
        internal GH_IFCControl(IfcControl a) : base(a) { }
        internal GH_IFCControl(GH_IFCControl a) : this((IfcControl)a.Value) { }
    }
}
