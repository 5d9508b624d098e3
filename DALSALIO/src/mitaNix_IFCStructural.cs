/*
 * Holds values that are either a boolean or a number: IfcLinearStiffOrF for a linear stiffness,
 * and SimpleValue for a flag or a real. Each parses one string field by its prefix and writes it
 * back through ToString.
 */
using System;
using Rhino.Geometry;
using Rhino;
using Rhino.ApplicationSettings;

using DALSALIO.IFC;

namespace DALSALIO.IFC
{
public abstract partial class IfcBoundaryCondition
{
    internal class IfcLinearStiffOrF
    {
        internal bool BoolValue;
        internal IfcLinearStiffnessMeasure Value;

        internal IfcLinearStiffOrF(bool b)
        {
            BoolValue = b;
        }
        internal IfcLinearStiffOrF(double d)
        {
            Value = new IfcLinearStiffnessMeasure(d);
        }
        internal IfcLinearStiffOrF(IfcLinearStiffnessMeasure m)
        {
            Value = m;
        }
        internal static IfcLinearStiffOrF Parse(string str)
        {
            // The no-value sentinel yields null rather than an object.
            if (str == ResourceStrings.LookupString(6139))
                return null;
            else if (str.StartsWith(ResourceStrings.LookupString(16595)))
                return new IfcLinearStiffOrF(STPEntity.ParseInlineBoolean(str).Flag);
            else if (str.StartsWith(ResourceStrings.LookupString(17438)))
                return new IfcLinearStiffOrF((IfcLinearStiffnessMeasure)STPEntity.ParseStiffnessValue(str));
            else if (str.StartsWith(ResourceStrings.LookupString(8080)))
                return new IfcLinearStiffOrF(UtilityIFC.Options.ParseFlag(str));
            else
            {
                double d = UtilityIFC.Options.ParseReal(str);
                double tol = UtilityIFC.ModelData.Tolerance;
                // Only when the schema enum value is 0 are plain numbers within the model
                // tolerance of -1 or 0 read as true or false; with a tolerance of 0.001, -0.9995
                // becomes true and 0.0004 becomes false, and both keep their numeric Value.
                if ((int)UtilityIFC.ModelData.IFCSchema == 0)
                {
                    if (Math.Abs(d + 1.0) < tol)
                        return new IfcLinearStiffOrF(true) { Value = new IfcLinearStiffnessMeasure(-1.0) };
                    if (Math.Abs(d) < tol)
                        return new IfcLinearStiffOrF(false) { Value = new IfcLinearStiffnessMeasure(0.0) };
                }
                return new IfcLinearStiffOrF(new IfcLinearStiffnessMeasure(d));
            }
        }
        public override string ToString()
        {
            // A set Value takes precedence, so the objects built from -1 or 0 above print as
            // numbers, not booleans.
            if (Value != null)
                return Value.ToString();
            else
                return ResourceStrings.LookupString(5922) + UtilityIFC.Options.FormatBool(BoolValue) + ResourceStrings.LookupString(5920);
        }
    }
}
}

internal class SimpleValue
{
    /// <summary>
    /// Holds the flag itself rather than whether the value is logical: a true flag makes ToString
    /// write a boolean, while false is written as the real 0, the same as a number.
    /// </summary>
    internal bool IsLogical;
    internal double NumberValue;

    internal SimpleValue(bool b)
    {
        IsLogical = b;
        NumberValue = 0.0;
    }
    internal SimpleValue(double d)
    {
        IsLogical = false;
        NumberValue = d;
    }
    internal static SimpleValue Parse(string str)
    {
        if (str.StartsWith(ResourceStrings.LookupString(8080)))
            return new SimpleValue(UtilityIFC.Options.ParseFlag(str));
        else
            return new SimpleValue(UtilityIFC.Options.ParseReal(str));
    }
    public override string ToString()
    {
        if (!IsLogical)
            return UtilityIFC.Options.FormatReal(NumberValue);
        else
            return UtilityIFC.Options.FormatBool(IsLogical);
    }
}
