/*
 * Profile contract that adds a diameter to IStructProfile's face and curve methods.
 */
using DALSALIO.Geometry;

namespace DALSALIO.Structure.Props
{
    public interface IStructCircProfile : IStructProfile
    {
        double Diameter { get; }
    }
}
