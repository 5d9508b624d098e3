/*
 * Wraps a group as an object; distribution system and structural load case wrappers derive from
 * it.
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
    public class GH_IFCGroup : GH_IFCObject
    {
        public GH_IFCGroup() { }
        internal GH_IFCGroup(IfcGroup a) : base(a) { }
        internal GH_IFCGroup(GH_IFCGroup a) : this((DALSALIO.IFC.IfcGroup)a.Value) { }
    }
}
