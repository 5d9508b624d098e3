/*
 * Wraps a work control as a control; the work plan and work schedule wrappers derive from it,
 * adding nothing of their own.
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
    public class GH_IFCWorkControl : GH_IFCControl
    {
        public GH_IFCWorkControl() { }
        internal GH_IFCWorkControl(IfcWorkControl a) : base(a) { }
        internal GH_IFCWorkControl(GH_IFCWorkControl a) : this((IfcWorkControl)a.Value) { }
    }
}
