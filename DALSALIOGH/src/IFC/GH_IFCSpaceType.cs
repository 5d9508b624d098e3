/*
 * Wraps a space type directly under the type-product base, adding no behaviour; the copy
 * constructor casts the other Value back.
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
    public class GH_IFCSpaceType : GH_IFCTypeProduct
    {
        public GH_IFCSpaceType() { }
        internal GH_IFCSpaceType(IfcSpaceType a) : base(a) { }
        internal GH_IFCSpaceType(GH_IFCSpaceType a) : this((IfcSpaceType)a.Value) { }
    }
}
