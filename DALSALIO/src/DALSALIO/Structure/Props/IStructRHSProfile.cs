/*
 * Contract adding a corner radius to the web-and-flange profile.
 */
using DALSALIO.Geometry;

namespace DALSALIO.Structure.Props
{
    public interface IStructRHSProfile : IStructProfileTypPerim, IStructProfileTyp, IStructProfile
    {
        double CornerRadius { get; }
    }
}
