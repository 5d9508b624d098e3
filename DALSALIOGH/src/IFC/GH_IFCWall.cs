/*
 * Wraps a wall as a building element with no extra behaviour; the copy constructor casts the other
 * wrapper's Value back to a wall.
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
    public class GH_IFCWall : GH_IFCBuildingElement
    {
        public GH_IFCWall() { }
        internal GH_IFCWall(DALSALIO.IFC.IfcWall a) : base(a) { }
        internal GH_IFCWall(GH_IFCWall a) : this((DALSALIO.IFC.IfcWall)a.Value) { }
    }
}
