/*
 * Material wrapper under a Revit name. Its copy constructor accepts any GH_IFCMaterial, not only
 * GH_RvtMaterial, and rewraps that goo's entity.
 */
using Rhino.Geometry;
using Rhino;
using DALSALIO.IFC;

namespace DALSALIO.GH.Revit
{
    public class GH_RvtMaterial : GH.IFC.GH_IFCMaterial
    {
        public GH_RvtMaterial()
        {
        }

        internal GH_RvtMaterial(IfcMaterial a)
            : base(a)
        {
        }

        internal GH_RvtMaterial(GH.IFC.GH_IFCMaterial a)
            : this((IfcMaterial)a.Value)
        {

        }
    }
}
