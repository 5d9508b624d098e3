/*
 * Wraps a column as a building element; unlike most sibling wrappers its constructors are public,
 * and copying casts the other Value back.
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
    public class GH_IFCColumn : GH_IFCBuildingElement
    {
        public GH_IFCColumn() { }
        public GH_IFCColumn(IfcColumn r) : base(r) { }
        public GH_IFCColumn(GH_IFCColumn r) : this((DALSALIO.IFC.IfcColumn)r.Value) { }
    }
}
