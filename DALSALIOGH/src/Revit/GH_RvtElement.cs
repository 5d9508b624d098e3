/*
 * Revit-named element wrapper that adds no state; its constructors pass the entity, or the
 * source's entity, to GH_IFCElement.
 */
using Rhino.Geometry;
using Rhino;
using DALSALIO.IFC;

namespace DALSALIO.GH.Revit
{
    public class GH_RvtElement : GH.IFC.GH_IFCElement
    {
        public GH_RvtElement()
        {
        }

        internal GH_RvtElement(IfcElement a)
            : base(a)
        {
        }

        internal GH_RvtElement(GH_RvtElement a)
            : this((IfcElement)a.Value)
        {

        }
    }
}
