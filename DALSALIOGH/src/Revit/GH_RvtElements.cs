/*
 * Revit-named wrappers for slab and wall entities. GH_RvtSlab extends GH_IFCSlab, while GH_RvtWall
 * extends the general building element wrapper. Each copy constructor rewraps the source's entity.
 */
using Rhino.Geometry;
using Rhino;
using DALSALIO.IFC;

namespace DALSALIO.GH.Revit
{
    public class GH_RvtSlab : GH.IFC.GH_IFCSlab
    {
        public GH_RvtSlab()
        {
        }

        internal GH_RvtSlab(IfcSlab a)
            : base(a)
        { 
        }

        internal GH_RvtSlab(GH_RvtSlab a)
            : this((IfcSlab)a.Value)
        {
        }
    }

    public class GH_RvtWall : GH.IFC.GH_IFCBuildingElement
    {
        public GH_RvtWall()
        {
        }

        internal GH_RvtWall(IfcWall a)
            : base(a)
        {
        }

        internal GH_RvtWall(GH_RvtWall a)
            : this((IfcWall)a.Value)
        {
        }
    }
}
