/*
 * Wraps a work calendar as a control with no extra behaviour; the copy constructor casts the other
 * wrapper's Value back to a work calendar.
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
    public class GH_IFCWorkCalendar : GH_IFCControl
    {
        public GH_IFCWorkCalendar() { }
        internal GH_IFCWorkCalendar(IfcWorkCalendar a) : base(a) { }
        internal GH_IFCWorkCalendar(GH_IFCWorkCalendar a) : this((IfcWorkCalendar)a.Value) { }
    }
}
