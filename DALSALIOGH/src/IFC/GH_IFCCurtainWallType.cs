/*
 * Wraps a curtain wall type under the building-element-type base, adding no behaviour; copying
 * casts the other wrapper's Value back to a curtain wall type.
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
    public class GH_IFCCurtainWallType : GH_IFCBuildingElementType
    {
        public GH_IFCCurtainWallType() { }
        internal GH_IFCCurtainWallType(DALSALIO.IFC.IfcCurtainWallType a) : base(a) { }
        internal GH_IFCCurtainWallType(GH_IFCCurtainWallType a) : this((DALSALIO.IFC.IfcCurtainWallType)a.Value) { }
    }
}
