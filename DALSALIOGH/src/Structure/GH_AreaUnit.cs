/*
 * Grasshopper wrapper for a Units.Area choice; built without an argument, it holds m2.
 */
using Grasshopper.Kernel;

namespace DALSALIO.GH.Structure
{
    public class GH_AreaUnit : GH_SSIEnum<Units.Area>
    {
        public GH_AreaUnit() : base(Units.Area.m2)
        {
        }

        public GH_AreaUnit(Units.Area p) : base(p)
        {
        }
    }
}
