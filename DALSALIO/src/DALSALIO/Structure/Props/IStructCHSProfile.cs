/*
 * Contract for profiles that extend the circular profile with a wall thickness.
 */
using DALSALIO.Geometry;

namespace DALSALIO.Structure.Props
{
    public interface IStructCHSProfile : IStructCircProfile, IStructProfile
    {
        double WallThickness { get; }
    }
}
