/*
 * Copy constructor only; everything copied is handled by the base class.
 */
namespace DALSALIO.Structure.Props
{
    public partial class StructCompositeProperties : StructBaseProperties
    {
        internal StructCompositeProperties(StructCompositeProperties p) : base(p)
        {
        }
    }
}
