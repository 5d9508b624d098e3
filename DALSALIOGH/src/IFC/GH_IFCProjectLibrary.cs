/*
 * Wraps a project library as a context with no extra behaviour; the copy constructor casts the
 * other wrapper's Value back to a project library.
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
    public class GH_IFCProjectLibrary : GH_IFCContext
    {
        public GH_IFCProjectLibrary() { }
        internal GH_IFCProjectLibrary(IfcProjectLibrary a) : base(a) { }
        internal GH_IFCProjectLibrary(GH_IFCProjectLibrary a) : this((DALSALIO.IFC.IfcProjectLibrary)a.Value) { }
    }
}
