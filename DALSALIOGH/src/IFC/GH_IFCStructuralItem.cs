/*
 * Wraps a structural item as a product; curve member, surface member and point connection wrappers
 * derive from it with no behaviour of their own.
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
    public class GH_IFCStructuralItem : GH_IFCProduct
    {
        public GH_IFCStructuralItem() { }
        internal GH_IFCStructuralItem(IfcStructuralItem a) : base(a) { }
        internal GH_IFCStructuralItem(GH_IFCStructuralItem a) : this((DALSALIO.IFC.IfcStructuralItem)a.Value) { }
    }
}
