/*
 * Wraps a schedule time control as a control with no extra behaviour; the copy constructor casts
 * the other wrapper's Value back to that type.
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
    public class GH_IFCScheduleTimeControl : GH_IFCControl
    {
        public GH_IFCScheduleTimeControl() { }
        internal GH_IFCScheduleTimeControl(IfcScheduleTimeControl a) : base(a) { }
        internal GH_IFCScheduleTimeControl(GH_IFCScheduleTimeControl a) : this((IfcScheduleTimeControl)a.Value) { }
    }
}
