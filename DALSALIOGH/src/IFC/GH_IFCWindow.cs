/*
 * Wraps a window as a building element with no extra behaviour; the copy constructor casts the
 * other wrapper's Value back to a window.
 */
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCWindow : GH_IFCBuildingElement
    {
        public GH_IFCWindow() { }
        internal GH_IFCWindow(DALSALIO.IFC.IfcWindow a) : base(a) { }
        internal GH_IFCWindow(GH_IFCWindow a) : this((DALSALIO.IFC.IfcWindow)a.Value) { }
    }
}
