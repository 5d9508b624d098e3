/*
 * Wraps a pile type under the building-element-type base with no extra behaviour; copying casts
 * the other Value back to a pile type.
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
    public class GH_IFCPileType : GH_IFCBuildingElementType
    {
        public GH_IFCPileType() { }
        internal GH_IFCPileType(DALSALIO.IFC.IfcPileType a) : base(a) { }
        internal GH_IFCPileType(GH_IFCPileType a) : this((DALSALIO.IFC.IfcPileType)a.Value) { }
    }
}
