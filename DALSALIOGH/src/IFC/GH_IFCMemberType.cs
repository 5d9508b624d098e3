/*
 * Wraps a member type under the building-element-type base with no extra behaviour; the copy
 * constructor casts the other wrapper's Value back.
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
    public class GH_IFCMemberType : GH_IFCBuildingElementType
    {
        public GH_IFCMemberType() { }
        internal GH_IFCMemberType(DALSALIO.IFC.IfcMemberType a) : base(a) { }
        internal GH_IFCMemberType(GH_IFCMemberType a) : this((DALSALIO.IFC.IfcMemberType)a.Value) { }
    }
}
