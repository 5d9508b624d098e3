/*
 * Contract adding fillet and edge radii to the web-and-flange profile.
 */
using DALSALIO.Geometry;

namespace DALSALIO.Structure.Props
{
    public interface IStructTypFillet : IStructProfileTypPerim, IStructProfileTyp, IStructProfile
    {
        double FilletRadius { get; }
        double EdgeRadius { get; }
    }
}
