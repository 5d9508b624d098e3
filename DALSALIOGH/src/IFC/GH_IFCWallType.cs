/*
 * Wraps a wall type that never shows in the viewport: both draw methods do nothing and the
 * bounding box is always Empty, whatever the wrapped type holds.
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
    public class GH_IFCWallType : GH_IFCBuildingElementType
    {
        public GH_IFCWallType() { }
        internal GH_IFCWallType(IfcWallType a) : base(a) { }
        internal GH_IFCWallType(GH_IFCWallType a) : this((DALSALIO.IFC.IfcWallType)a.Value) { }

        /// <summary>
        /// Left empty so only wrapped walls, not their type, add meshes or wires to the preview.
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
