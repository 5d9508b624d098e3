/*
 * Profile contract adding height and width to IStructProfile.
 */
using DALSALIO.Geometry;

namespace DALSALIO.Structure.Props
{
    public interface IStructProfileTyp : IStructProfile
    {
        double Height { get; }
        double Width { get; }
    }
}
