/*
 * Wraps a work schedule under the work-control base, adding no behaviour; the copy constructor
 * casts the other wrapper's Value back to a work schedule.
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
    public class GH_IFCWorkSchedule : GH_IFCWorkControl
    {
        public GH_IFCWorkSchedule() { }
        internal GH_IFCWorkSchedule(IfcWorkSchedule a) : base(a) { }
        internal GH_IFCWorkSchedule(GH_IFCWorkSchedule a) : this((IfcWorkSchedule)a.Value) { }
    }
}
