using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCElement : GH_IFCProduct
    {
        public GH_IFCElement()
        {
        }

        internal GH_IFCElement(GH_IFCElement a)
            : base((IfcElement)a.Value)
        {

        }

        internal GH_IFCElement(IfcElement a)
            : base(a)
        {
        }

        /// <summary>
        /// Cleared by the void and opening components to hide the element they took as input;
        /// preventCreation is a hold those components release.
        /// </summary>
        internal bool Visible = true;
        internal bool preventCreation;

        internal override void DrawVPMeshes(GH_PreviewMeshArgs args) { if (Visible) base.DrawVPMeshes(args); }
        internal override void DrawVPWires(GH_PreviewWireArgs args) { if (Visible) base.DrawVPWires(args); }

        // Another name of _create.
        internal static GH_IFCElement GetGeometry(IfcElement a) { return _create(a); }

        /// <summary>
        /// Picks the most specific wrapper type; any element that is neither a building nor a
        /// distribution element gets the generic wrapper.
        /// </summary>
        internal static GH_IFCElement _create(IfcElement a)
        {
            if (a is IfcBuildingElement)
            {
                return GH_IFCBuildingElement._create((IfcBuildingElement)a);
            }
            // The building-element branch is tested first, so its subtypes never reach this check.
            if (a is IfcDistributionElement)
            {
                return GH_IFCDistributionElement.Get((IfcDistributionElement)a);
            }
            return new GH_IFCElement(a);
        }
    }
}
