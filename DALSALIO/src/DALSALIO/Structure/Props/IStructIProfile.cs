/*
 * Joins the fillet, perimeter and depth-width profile contracts without adding members.
 */
namespace DALSALIO.Structure.Props
{
    public interface IStructIProfile : IStructTypFillet, IStructProfileTypPerim, IStructProfileTyp, IStructProfile
    {
    }
}
