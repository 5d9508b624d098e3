/*
 * Wraps a distribution system as a group with no extra behaviour; the copy constructor casts the
 * other wrapper's Value back to a distribution system.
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
    public class GH_IFCDistributionSystem : GH_IFCGroup
    {
        public GH_IFCDistributionSystem() { }
        internal GH_IFCDistributionSystem(IfcDistributionSystem a) : base(a) { }
        internal GH_IFCDistributionSystem(GH_IFCDistributionSystem a) : this((DALSALIO.IFC.IfcDistributionSystem)a.Value) { }
    }
}
