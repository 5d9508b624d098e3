/*
 * Wraps a structural curve member as a structural item with no extra behaviour; the copy
 * constructor casts the other wrapper's Value back to a curve member.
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
    public class GH_IFCStructuralCurveMember : GH_IFCStructuralItem
    {
        public GH_IFCStructuralCurveMember() { }
        internal GH_IFCStructuralCurveMember(IfcStructuralCurveMember a) : base(a) { }
        internal GH_IFCStructuralCurveMember(GH_IFCStructuralCurveMember a) : this((DALSALIO.IFC.IfcStructuralCurveMember)a.Value) { }
    }
}
