/*
 * Wraps a beam element and adds nothing to the building-element base; the copy constructor casts
 * the other wrapper's Value back to a beam.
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
    public class GH_IFCBeam : GH_IFCBuildingElement
    {
        public GH_IFCBeam() { }
        internal GH_IFCBeam(IfcBeam a) : base(a) { }
        internal GH_IFCBeam(GH_IFCBeam a) : this((DALSALIO.IFC.IfcBeam)a.Value) { }
    }
}
