/*
 * Wraps a cost schedule as a control with no extra behaviour; the copy constructor casts the other
 * wrapper's Value back to a cost schedule.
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
    public class GH_IFCCostSchedule : GH_IFCControl
    {
        public GH_IFCCostSchedule() { }
        internal GH_IFCCostSchedule(IfcCostSchedule a) : base(a) { }
        internal GH_IFCCostSchedule(GH_IFCCostSchedule a) : this((IfcCostSchedule)a.Value) { }
    }
}
