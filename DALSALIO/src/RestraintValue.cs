/*
 * Holds a rotational stiffness that is either a measured value or a plain restrained flag, parsed
 * from STEP tokens and written back through ToString. Parse picks the form from the token's
 * prefix. For bare numbers in an IFC2X3 model, it maps -1 and 0 within tolerance to restrained and
 * free flags while keeping the number as Value.
 */
using DALSALIO.Forms;
using DALSALIO.IFC;
using System;

namespace DALSALIO.IFC
{
public abstract partial class IfcBoundaryCondition
{
    internal class IfcRotationalStiffOrF
    {
        internal bool IsRestrained;

        internal IfcRotationalStiffnessMeasure Value;

        /// <summary>
        /// Leaves Value null, so ToString writes the boolean form.
        /// </summary>
        public IfcRotationalStiffOrF(bool restrained)
        {
            this.IsRestrained = restrained;
        }

        internal IfcRotationalStiffOrF(double value)
        {
            this.Value = new IfcRotationalStiffnessMeasure(value);
        }

        internal IfcRotationalStiffOrF(IfcRotationalStiffnessMeasure value)
        {
            this.Value = value;
        }

        internal static IfcRotationalStiffOrF Parse(string str)
        {
            if (str.StartsWith(ResourceStrings.LookupString(16595)))
            {
                return new IfcRotationalStiffOrF(STPEntity.ParseInlineBoolean(str).Flag);
            }
            if (str.StartsWith(ResourceStrings.LookupString(16603)))
            {
                return new IfcRotationalStiffOrF((IfcRotationalStiffnessMeasure)STPEntity.ParseStiffnessValue(str));
            }
            if (str.StartsWith(ResourceStrings.LookupString(8080)))
            {
                return new IfcRotationalStiffOrF(UtilityIFC.Options.ParseFlag(str));
            }
            // Worked case: in IFC2X3 a token parsing to -1.0 gives |(-1)+1| = 0, which is below
            // tolerance, so the result is restrained with Value -1. A token of 0.5 matches neither
            // check and becomes a plain measure with IsRestrained false.
            double num = UtilityIFC.Options.ParseReal(str);
            double tolerance = UtilityIFC.ModelData.Tolerance;
            if (UtilityIFC.ModelData.IFCSchema == Schema.IFC2X3)
            {
                if (Math.Abs(num + 1) < tolerance)
                {
                    return new IfcRotationalStiffOrF(true)
                    {
                        Value = new IfcRotationalStiffnessMeasure(-1)
                    };
                }
                if (Math.Abs(num) < tolerance)
                {
                    return new IfcRotationalStiffOrF(false)
                    {
                        Value = new IfcRotationalStiffnessMeasure(0)
                    };
                }
            }
            return new IfcRotationalStiffOrF(new IfcRotationalStiffnessMeasure(num));
        }

        public override string ToString()
        {
            // A non-null Value takes precedence, so the IFC2X3 sentinels serialize as their
            // numbers and not as the flag.
            if (this.Value != null)
            {
                return this.Value.ToString();
            }
            return string.Concat(ResourceStrings.LookupString(5922), UtilityIFC.Options.FormatBool(this.IsRestrained), ResourceStrings.LookupString(5920));
        }
    }
}
}
