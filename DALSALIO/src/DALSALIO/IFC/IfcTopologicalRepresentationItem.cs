/*
 * Abstract base for topological IFC items. It adds only pass-through constructors and field
 * parsing over IfcRepresentationItem, plus a getMesh hook that returns null unless a subclass
 * overrides it.
 */
using System.Collections.Generic;

using Rhino.Geometry;
using Rhino.DocObjects;


namespace DALSALIO.IFC
{
    public abstract class IfcTopologicalRepresentationItem : IfcRepresentationItem
    {
        protected IfcTopologicalRepresentationItem() : base() { }
        protected IfcTopologicalRepresentationItem(IfcTopologicalRepresentationItem el) : base(el) { }
        protected IfcTopologicalRepresentationItem(STPModelData m, List<int> genData) : base(m, genData) { }

        protected static void parseFields(IfcTopologicalRepresentationItem i, List<string> arrFields, ref int ipos)
        {
            IfcRepresentationItem.parseFields(i, arrFields, ref ipos);
        }

        // virtual to be overridden by all items that want to support meshes
        internal virtual Mesh getMesh(double docScale, Transform tr)
        {
            return null;
        }
    };
}
