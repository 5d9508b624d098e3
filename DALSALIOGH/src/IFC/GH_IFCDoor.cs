/*
 * Wraps a door as a building element with no extra behaviour; copying casts the other wrapper's
 * Value back to a door.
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
    public class GH_IFCDoor : GH_IFCBuildingElement
    {
        public GH_IFCDoor() { }
        internal GH_IFCDoor(IfcDoor a) : base(a) { }
        internal GH_IFCDoor(GH_IFCDoor a) : this((DALSALIO.IFC.IfcDoor)a.Value) { }
    }
}
