/*
 * Wraps a structural surface member as a structural item, adding no behaviour; the copy
 * constructor casts the other wrapper's Value back to a surface member.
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
    public class GH_IFCStructuralSurfaceMember : GH_IFCStructuralItem
    {
        public GH_IFCStructuralSurfaceMember() { }
        internal GH_IFCStructuralSurfaceMember(IfcStructuralSurfaceMember a) : base(a) { }
        internal GH_IFCStructuralSurfaceMember(GH_IFCStructuralSurfaceMember a) : this((IfcStructuralSurfaceMember)a.Value) { }
    }
}
