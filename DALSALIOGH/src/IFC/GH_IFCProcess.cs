/*
 * Wraps a process as an object; the task wrapper derives from it, and copying casts the other
 * wrapper's Value back.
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
    public class GH_IFCProcess : GH_IFCObject
    {
        public GH_IFCProcess() { }
        internal GH_IFCProcess(IfcProcess a) : base(a) { }
        internal GH_IFCProcess(GH_IFCProcess a) : this((IfcProcess)a.Value) { }
    }
}
