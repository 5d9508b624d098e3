/*
 * Depth-width profile contract only, without the fillet or perimeter contracts.
 */
namespace DALSALIO.Structure.Props
{
    public interface IStructRectProfile : IStructProfileTyp, IStructProfile
    {
    }
}
