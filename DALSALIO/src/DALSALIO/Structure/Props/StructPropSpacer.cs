/*
 * Holds a spacer property: an axis, a spacer type, a length type, a stiffness and a ratio,
 * alongside the base id, name and color. ToString writes it as one tab-separated record after a
 * looked-up tag. Enums are written by member name, the color goes through ggBasic.colorString, and
 * the doubles are formatted with ggBasic.NumberInfo.
 */
using System.Drawing;

namespace DALSALIO.Structure.Props
{
    public class StructPropSpacer : StructObj
    {
        internal int mAxis;
        internal SPACERTYPE mSpacerType;
        internal SPACERLENGTHTYPE mLengthType;
        internal double mStiffness;
        internal double mRatio;
        public StructPropSpacer(int id, string name, Color col, int axis, SPACERTYPE type, SPACERLENGTHTYPE lenType, double stiffness, double ratio) : base(id, name, col)
        {
            mAxis = axis;
            mSpacerType = type;
            mLengthType = lenType;
            mStiffness = stiffness;
            mRatio = ratio;
        }

        public StructPropSpacer()
        {
        }

        public override string ToString()
        {
            return ResourceStrings.LookupString(120255) + this.mID + "\t" + this.mName + "\t" + ggBasic.colorString(this.mColor) + "\t" + this.mAxis + "\t" + this.mSpacerType + "\t" + this.mLengthType + "\t" + this.mStiffness.ToString(ggBasic.NumberInfo) + "\t" + this.mRatio.ToString(ggBasic.NumberInfo);
        }
    }
}
