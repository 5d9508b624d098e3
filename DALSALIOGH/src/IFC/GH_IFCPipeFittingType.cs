/*
 * Wraps a pipe fitting type directly under the type-product base, adding no behaviour; the copy
 * constructor casts the other wrapper's Value back first.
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
    public class GH_IFCPipeFittingType : GH_IFCTypeProduct
    {
        public GH_IFCPipeFittingType() { }
        internal GH_IFCPipeFittingType(IfcPipeFittingType a) : base(a) { }
        internal GH_IFCPipeFittingType(GH_IFCPipeFittingType a) : this((IfcPipeFittingType)a.Value) { }
    }
}
