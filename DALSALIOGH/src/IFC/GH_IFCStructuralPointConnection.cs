/*
 * Wraps a structural point connection as a structural item with no extra behaviour; copying casts
 * the other wrapper's Value back to a point connection first.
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
    public class GH_IFCStructuralPointConnection : GH_IFCStructuralItem
    {
        public GH_IFCStructuralPointConnection() { }
        internal GH_IFCStructuralPointConnection(IfcStructuralPointConnection a) : base(a) { }
        internal GH_IFCStructuralPointConnection(GH_IFCStructuralPointConnection a) : this((DALSALIO.IFC.IfcStructuralPointConnection)a.Value) { }
    }
}
