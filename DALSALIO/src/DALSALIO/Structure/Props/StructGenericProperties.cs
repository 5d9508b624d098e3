/*
 * Holds only a copy constructor; the base class does all the copying.
 */
namespace DALSALIO.Structure.Props
{
    public partial class StructGenericProperties : StructBaseProperties
    {
        internal StructGenericProperties(StructGenericProperties p) : base(p)
        {
        }
    }
}
