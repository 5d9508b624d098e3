/*
 * Wraps a task as a process with no extra behaviour; copying casts the other wrapper's Value back
 * to a task.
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
    public class GH_IFCTask : GH_IFCProcess
    {
        public GH_IFCTask() { }
        internal GH_IFCTask(IfcTask a) : base(a) { }
        internal GH_IFCTask(GH_IFCTask a) : this((IfcTask)a.Value) { }
    }
}
