/*
 * Wraps a grid as a product; the copy constructor casts the other wrapper's Value only to
 * IfcProduct before handing it on.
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
    public class GH_IFCGrid : GH_IFCProduct
    {
        public GH_IFCGrid() { }
        internal GH_IFCGrid(GH_IFCGrid a) : base((DALSALIO.IFC.IfcProduct)a.Value) { }
        internal GH_IFCGrid(IfcGrid a) : base(a) { }
    }
}
