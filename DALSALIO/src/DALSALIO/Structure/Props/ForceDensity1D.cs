/*
 * Holds an id, a name and a density, and writes them as a tab-separated record after a looked-up
 * tag, with the density formatted by ggBasic.NumberInfo.
 */
namespace DALSALIO.Structure.Props
{
    public class ForceDensity1D : StructObj
    {
        internal double mDensity;
        public ForceDensity1D(int id, string name, double density)
            : base(id, name)
        {
            mDensity = density;
        }

        public ForceDensity1D()
        {
        }

        public override string ToString()
        {
            return ResourceStrings.LookupString(120205) + this.mID + "\t" + this.mName + "\t" + mDensity.ToString(ggBasic.NumberInfo);
        }
    }
}
