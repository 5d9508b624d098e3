/*
 * Wraps an element assembly type under the element-type base, adding no behaviour; copying casts
 * the other wrapper's Value back to an element assembly type.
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
    public class GH_IFCElementAssemblyType : GH_IFCElementType
    {
        public GH_IFCElementAssemblyType() { }
        internal GH_IFCElementAssemblyType(IfcElementAssemblyType a) : base(a) { }
        internal GH_IFCElementAssemblyType(GH_IFCElementAssemblyType a) : this((DALSALIO.IFC.IfcElementAssemblyType)a.Value) { }
    }
}
