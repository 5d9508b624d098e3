/*
 * Exposes DALSALIO.Global's static members as IGY.GGSetup.Global through an empty subclass.
 */
namespace IGY
{
    internal class GGSetup
    {
        internal class Global : DALSALIO.Global { }
    }
}
