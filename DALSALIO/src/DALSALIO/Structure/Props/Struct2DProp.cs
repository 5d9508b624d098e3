/*
 * Holds the data of a two-dimensional structural property: thickness, mass, bending and in-plane
 * values with flags that mark them as percentages, plus the element type and the material axis
 * choice. ToString writes this data as one tab-separated text record. Parse splits a line with
 * StructObj.getFields and passes the fields on to parseFields. The nested Parameters class groups
 * the same kind of settings with their own defaults.
 */
using System;
using System.Drawing;
using Rhino.Geometry;
using Rhino.Display;

namespace DALSALIO.Structure.Props
{
    public class Struct2DProp : StructProp
    {
        // data fields
        internal double mThickness;
        internal double mMass;
        internal double mBending;
        internal double mInPlane;
        internal double mShear;
        /// <summary>
        /// In ToString each of these flags adds a ",%" marker after its matching value.
        /// </summary>
        internal bool mPercentBending;
        internal bool mPercentInPlane;
        internal DALSALIO.IFC.IfcSlabType mSlabType;
        internal DALSALIO.IFC.IfcPlateType mPlateType;

        /// <summary>
        /// A property made by any constructor here starts as SHELL with a global material axis,
        /// unless these fields are set later.
        /// </summary>
        internal PROP2DTYPE mPropType = PROP2DTYPE.SHELL;
        internal bool mGlobalAxis = true;

        /// <summary>
        /// ToString writes the member name of mPropType, so renaming a member changes the written
        /// record.
        /// </summary>
        public enum PROP2DTYPE { FABRIC, PLATE, SHELL, CURVED, WALL, STRESS, STRAIN, AXI };

        // overload Constructors
        public Struct2DProp()
        {
        }

        internal Struct2DProp(int id)
            : base(id)
        {
        }

        internal Struct2DProp(int id, string name)
            : base(id, name)
        {
        }

        public Struct2DProp(int id, string name, string material, double thick)
            : base(id, name)
        {
            mStrMaterial = material;
            mThickness = thick;
        }

        internal static Struct2DProp Parse(StructModelBase m, string str)
        {
            return parseFields(StructObj.getFields(str));
        }

        internal static Struct2DProp parseFields(string[] arrText)
        {
            return null;
        }

        public override string ToString()
        {
            // After the looked-up tag the fields follow a fixed order: id, name, color, "global"
            // or "local", material, type name, thickness, mass and bending.
            string str = ResourceStrings.LookupString(119929) + mID + "\t" + mName + "\t" + ggBasic.colorString(mColor)
                 + (mGlobalAxis ? "\tglobal\t" : "\tlocal\t")
                 + getMaterial() + "\t" + mPropType + "\t" + mThickness.ToString(ggBasic.NumberInfo)
                 + "\t" + mMass.ToString(ggBasic.NumberInfo) + "\t" + mBending.ToString(ggBasic.NumberInfo);
            // When bending is a percentage, the bending column is marked with ",%" before the
            // in-plane value follows in its own tab column.
            if (mPercentBending)
                str += ",%\t" + mInPlane.ToString(ggBasic.NumberInfo);
            else
                str += "\t" + mInPlane.ToString(ggBasic.NumberInfo);
            // For example, bending 100 as a percentage and in-plane 50 not as a percentage end the
            // record with "100,%\t50\t}".
            if (mPercentInPlane)
                str += ",%";
            // A final tab and a closing brace end every record.
            return str + "\t" + "}";
        }

        /// <summary>
        /// Returns the 3D layer index held by the base class.
        /// </summary>
        public int get3DLayer()
        {
            return mInd3DLayer;
        }

        // Constructor Parameter classes
        public class Parameters
        {
            /// <summary>
            /// The defaults describe a SHELL element on the global axis with no added mass, bending
            /// and in-plane of 100 marked as percentages, and an empty color.
            /// </summary>
            internal double mAddMass = 0;
            internal int mLoID = 1;
            internal PROP2DTYPE mType = PROP2DTYPE.SHELL;             // Element Type
            internal bool mGlobalAxis = true;   // Material Orientation
            internal bool mPercentBending = true;
            internal bool mPercentInPlane = true;
            internal Color mColor = Color.Empty;
            internal double mBending = 100.0;  // Percent 
            internal double mInPlane = 100.0;
            public Parameters() { }
            /// <summary>
            /// This constructor sets every field, so none of the defaults survive.
            /// </summary>
            public Parameters(int loid, PROP2DTYPE type, bool globalAxis, double addMass,
                double bending, bool bendPercent, double inplane, bool inPlnPercent, Color col)
            {
                mLoID = loid;
                mType = type;
                mGlobalAxis = globalAxis;
                mAddMass = addMass;
                mBending = bending;
                mPercentBending = bendPercent;
                mInPlane = inplane;
                mPercentInPlane = inPlnPercent;
                mColor = col;
            }
        }
    }
}
