/*
 * Revit-named storey wrapper that adds nothing to GH_IFCBuildingStorey; both constructors pass the
 * storey on, so the elevation plane is built there.
 */
using Rhino.Geometry;

namespace DALSALIO.GH.Revit
{
    public class GH_RvtBuildingStorey : GH.IFC.GH_IFCBuildingStorey
    {
        public GH_RvtBuildingStorey()
        {
        }

        internal GH_RvtBuildingStorey(DALSALIO.IFC.IfcBuildingStorey a)
            : base(a)
        {
        }

        internal GH_RvtBuildingStorey(GH_RvtBuildingStorey a)
            : this((DALSALIO.IFC.IfcBuildingStorey)a.Value)
        {

        }
    }
}
