/*
 * Extends the height-and-width profile with web and flange thicknesses.
 */
using DALSALIO.Geometry;

namespace DALSALIO.Structure.Props
{
    public interface IStructProfileTypPerim : IStructProfileTyp, IStructProfile
    {
        double WebThickness { get; }
        double FlangeThickness { get; }
    }
}
