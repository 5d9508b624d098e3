/*
 * Holds three point indices for an arc segment and prints them as an IFCARCINDEX value.
 */
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public class IfcArcIndex : IfcSegmentIndexSelect
    {
        internal int FirstIndex;
        internal int MiddleIndex;
        internal int LastIndex;

        public IfcArcIndex(int a, int b, int c)
        {
            FirstIndex = a;
            MiddleIndex = b;
            LastIndex = c;
        }

        public override string ToString()
        {
            // Indices print in first, middle, last order, e.g. IFCARCINDEX(1,2,3).
            return "IFCARCINDEX(" + FirstIndex + "," + MiddleIndex + "," + LastIndex + ")";
        }
    }
}
