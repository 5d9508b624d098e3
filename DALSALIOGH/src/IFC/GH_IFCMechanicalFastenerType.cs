/*
 * Wraps a mechanical fastener type directly under the type-product base, adding no behaviour;
 * copying casts the other wrapper's Value back to a fastener type.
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
    public class GH_IFCMechanicalFastenerType : GH_IFCTypeProduct
    {
        public GH_IFCMechanicalFastenerType() { }
        internal GH_IFCMechanicalFastenerType(IfcMechanicalFastenerType a) : base(a) { }
        internal GH_IFCMechanicalFastenerType(GH_IFCMechanicalFastenerType a) : this((IfcMechanicalFastenerType)a.Value) { }
    }
}
