/*
 * Revit-named material layer wrapper with no state of its own; the copy constructor casts the
 * source's entity back to IfcMaterialLayer.
 */
using Rhino.Geometry;
using Rhino;
using DALSALIO.IFC;

namespace DALSALIO.GH.Revit
{
    public class GH_RvtMaterialLayer : GH.IFC.GH_IFCMaterialLayer
    {
        public GH_RvtMaterialLayer()
        {
        }

        internal GH_RvtMaterialLayer(IfcMaterialLayer a)
            : base(a)
        {
        }

        internal GH_RvtMaterialLayer(GH_RvtMaterialLayer a)
            : this((IfcMaterialLayer)a.Value)
        {

        }
    }
}
