/*
 * Wraps a space as a spatial structure element with no extra behaviour; copying casts the other
 * wrapper's Value back to a space.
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
    public class GH_IFCSpace : GH_IFCSpatialStructureElement
    {
        public GH_IFCSpace() { }
        internal GH_IFCSpace(GH_IFCSpace a) : this((IfcSpace)a.Value) { }
        internal GH_IFCSpace(IfcSpace a) : base(a) { }
    }
}
