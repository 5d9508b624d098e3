/*
 * Wraps a context as an object definition; it is the base that the project and project library
 * wrappers build on.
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
    public class GH_IFCContext : GH_IFCObjectDefinition
    {
        public GH_IFCContext(){}
        internal GH_IFCContext(DALSALIO.IFC.IfcContext a) : base(a) { }
        internal GH_IFCContext(GH_IFCContext a) : this((DALSALIO.IFC.IfcContext)a.Value) { }
    }
}
