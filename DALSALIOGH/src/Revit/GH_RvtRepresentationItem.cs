/*
 * Revit-side wrapper for an IfcRepresentationItem that adds nothing to GH_IFCRepresentationItem.
 * Its copy constructor casts the other wrapper's Value back to IfcRepresentationItem.
 */
using Grasshopper.Kernel;

using DALSALIO.IFC;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    public class GH_RvtRepresentationItem : GH_IFCRepresentationItem
    {
        public GH_RvtRepresentationItem() : base() { }
        internal GH_RvtRepresentationItem(IfcRepresentationItem item) : base(item) { }
        internal GH_RvtRepresentationItem(GH_RvtRepresentationItem other) : this((IfcRepresentationItem)other.Value) { }
    }
}
