/*
 * Wraps a roof type under the building-element-type base, adding no behaviour; copying casts the
 * other wrapper's Value back to a roof type.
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
    public class GH_IFCRoofType : GH_IFCBuildingElementType
    {
        public GH_IFCRoofType() { }
        internal GH_IFCRoofType(IfcRoofType a) : base(a) { }
        internal GH_IFCRoofType(GH_IFCRoofType a) : this((DALSALIO.IFC.IfcRoofType)a.Value) { }
    }
}
