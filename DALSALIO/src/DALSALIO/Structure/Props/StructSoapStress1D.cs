/*
 * Holds a one-dimensional stress on an axis and writes it as a tab-separated record tagged
 * STRESS:SOAP:1D.
 */
namespace DALSALIO.Structure.Props
{
    public class StructSoapStress1D : StructObj
    {
        internal int mAxis;
        internal double mStress;
        public StructSoapStress1D(int id, string name, int axis, double stress)
            : base(id, name)
        {
            mAxis = axis;
            mStress = stress;
        }

        public StructSoapStress1D()
        {
        }

        public override string ToString()
        {
            string str = null;
            // The axis column depends on the sign of mAxis. A positive axis is written as its
            // number, so 2 gives "2". A negative axis gives a looked-up string, and zero gives
            // "U-V".
            if (mAxis > 0)
                str = mAxis.ToString();
            else if (mAxis < 0)
                str = ResourceStrings.LookupString(119891);
            else
                str = "U-V";
            return "STRESS:SOAP:1D\t" + mID + "\t" + mName + "\t" + str + "\t" + mStress.ToString(ggBasic.NumberInfo);
        }
    }
}
