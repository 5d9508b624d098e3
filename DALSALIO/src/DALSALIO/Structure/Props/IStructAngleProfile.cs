/*
 * Marker interface joining the fillet, perimeter and depth-width profile contracts; adds nothing.
 */
namespace DALSALIO.Structure.Props
{
    public interface IStructAngleProfile : IStructTypFillet, IStructProfileTypPerim, IStructProfileTyp, IStructProfile
    {
    }
}
