/*
 * Wraps an opening element directly as an element rather than a building element; copying casts
 * the other wrapper's Value back to an opening.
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
    public class GH_IFCOpeningElement : GH_IFCElement
    {
        public GH_IFCOpeningElement() { }
        internal GH_IFCOpeningElement(IfcOpeningElement a) : base(a) { }
        internal GH_IFCOpeningElement(GH_IFCOpeningElement a) : this((DALSALIO.IFC.IfcOpeningElement)a.Value) { }
    }
}
