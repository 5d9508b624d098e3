/*
 * Wraps an IfcPropertySingleValue as a Grasshopper value on top of GH_IFCSimpleProperty. The copy
 * constructor casts the other wrapper's Value and reuses the property constructor.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCPropertySingleValue : GH_IFCSimpleProperty
    {
        public GH_IFCPropertySingleValue() : base() { }
        internal GH_IFCPropertySingleValue(IfcPropertySingleValue property) : base(property) { }
        internal GH_IFCPropertySingleValue(GH_IFCPropertySingleValue other) : this((IfcPropertySingleValue)other.Value) { }
    }
}
