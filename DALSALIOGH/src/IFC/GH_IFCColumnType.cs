/*
 * Wraps a column type and adds nothing to the building-element-type base; the copy constructor
 * casts the other wrapper's Value back to a column type.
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
    public class GH_IFCColumnType : GH_IFCBuildingElementType
    {
        public GH_IFCColumnType() { }
        internal GH_IFCColumnType(DALSALIO.IFC.IfcColumnType a) : base(a) { }
        internal GH_IFCColumnType(GH_IFCColumnType a) : this((DALSALIO.IFC.IfcColumnType)a.Value) { }
    }
}
