/*
 * Revit-named profile wrapper with no state of its own; the base constructor derives the outer
 * profile curve used for preview.
 */
using Rhino.Geometry;
using Rhino;
using DALSALIO.IFC;

namespace DALSALIO.GH.Revit
{
    public class GH_RvtProfileDef : GH.IFC.GH_IFCProfileDef
    {
        public GH_RvtProfileDef()
        {
        }

        internal GH_RvtProfileDef(IfcProfileDef a)
            : base(a)
        {
        }

        internal GH_RvtProfileDef(GH_RvtProfileDef a)
            : this((IfcProfileDef)a.Value)
        {

        }
    }
}
