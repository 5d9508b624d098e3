/*
 * Wraps a plate type that never shows in the viewport: both draw methods do nothing and the
 * bounding box is always Empty, whatever the wrapped type holds.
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
    public class GH_IFCPlateType : GH_IFCBuildingElementType
    {
        public GH_IFCPlateType() { }
        internal GH_IFCPlateType(DALSALIO.IFC.IfcPlateType a) : base(a) { }
        internal GH_IFCPlateType(GH_IFCPlateType a) : this((DALSALIO.IFC.IfcPlateType)a.Value) { }

        /// <summary>
        /// Left empty so no preview is drawn for the type itself, only for plates that are wrapped
        /// on their own.
        /// </summary>
        internal override void DrawVPMeshes(GH_PreviewMeshArgs args)
        {
        }
        internal override void DrawVPWires(GH_PreviewWireArgs args)
        {
        }
        public override BoundingBox CalculateBoundingBox()
        {
            return BoundingBox.Empty;
        }
    }
}
