namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// Two-dimensional membrane stress record holding separate X and Y stress values.
    /// </summary>
    public class StructSoapStress2D : StructObj
    {
        internal double mStressX;
        internal double mStressY;
        public StructSoapStress2D(int id, string name, double stressX, double stressY)
            : base(id, name)
        {
            mStressX = stressX;
            mStressY = stressY;
        }

        public StructSoapStress2D()
        {
        }

        public override string ToString()
        {
            // The record is tagged "STRESS:SOAP:2D" followed by id, name, X stress and Y stress.
            return "STRESS:SOAP:2D\t" + mID + "\t" + mName + "\t" + mStressX.ToString(ggBasic.NumberInfo) + "\t" + mStressY.ToString(ggBasic.NumberInfo);
        }
    }
}
