/*
 * Wraps a beam type and adds nothing to the building-element-type base; copying casts the other
 * wrapper's Value back to a beam type first.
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
    public class GH_IFCBeamType : GH_IFCBuildingElementType
    {
        public GH_IFCBeamType() { }
        internal GH_IFCBeamType(DALSALIO.IFC.IfcBeamType a) : base(a) { }
        internal GH_IFCBeamType(GH_IFCBeamType a) : this((DALSALIO.IFC.IfcBeamType)a.Value) { }
    }
}
