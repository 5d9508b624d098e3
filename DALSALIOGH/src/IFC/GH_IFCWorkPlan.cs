/*
 * Wraps a work plan under the work-control base with no extra behaviour; copying casts the other
 * wrapper's Value back to a work plan.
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
    public class GH_IFCWorkPlan : GH_IFCWorkControl
    {
        public GH_IFCWorkPlan() { }
        internal GH_IFCWorkPlan(IfcWorkPlan a) : base(a) { }
        internal GH_IFCWorkPlan(GH_IFCWorkPlan a) : this((IfcWorkPlan)a.Value) { }
    }
}
