/*
 * Same contract set as the angle profile, under its own name; no members.
 */
namespace DALSALIO.Structure.Props
{
    public interface IStructChannelProfile : IStructTypFillet, IStructProfileTypPerim, IStructProfileTyp, IStructProfile
    {
    }
}
