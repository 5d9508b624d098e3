/*
 * Revit-named type product wrapper from which the column, member and plate type wrappers derive;
 * it adds no state of its own.
 */
using Rhino.Geometry;
using Rhino;
using DALSALIO.IFC;

namespace DALSALIO.GH.Revit
{
    public class GH_RvtTypeProduct : GH.IFC.GH_IFCTypeProduct
    {
       public GH_RvtTypeProduct()
        {
        }

        internal GH_RvtTypeProduct(IfcTypeProduct a)
            : base(a)
        {
        }

        internal GH_RvtTypeProduct(GH_RvtTypeProduct a)
            : this((IfcTypeProduct)a.Value)
        {
        }
    }
}
