/*
 * Base profile contract: builds a face brep or a profile curve from a tolerance, an insertion
 * point and a fillet flag.
 */
using DALSALIO.Geometry;

namespace DALSALIO.Structure.Props
{
    public interface IStructProfile
    {
        Rhino.Geometry.Brep Face(double tol, InsertPoint IP, bool fillets);
        Rhino.Geometry.Curve Profile(double tol, InsertPoint IP, bool fillets);
    }
}
