/*
 * Revit parameter value type: an IfcPropertySingleValue wrapper with the same three constructors
 * as its base. The floor-type and material-layer components read their parameter inputs as this
 * type.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO;

using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    public class GH_RvtParameter : GH_IFCPropertySingleValue
    {
        public GH_RvtParameter() : base() { }
        internal GH_RvtParameter(IfcPropertySingleValue property) : base(property) { }
        internal GH_RvtParameter(GH_RvtParameter other) : this((IfcPropertySingleValue)other.Value) { }
    }
}
