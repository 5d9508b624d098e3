using DALSALIO.Forms;
using DALSALIO.IFC;
using System;

/// <summary>
/// Restraint given either as a flag or as a measured value. When Value is set, it takes precedence
/// when writing.
/// </summary>
internal class RestraintValue
{
    internal bool IsRestrained;

    internal DerivedMeasure11 Value;

    public RestraintValue(bool restrained)
    {
        this.IsRestrained = restrained;
    }

    internal RestraintValue(double value)
    {
        this.Value = new DerivedMeasure11(value);
    }

    internal RestraintValue(DerivedMeasure11 value)
    {
        this.Value = value;
    }

    /// <summary>
    /// Prefix checks select a typed boolean, a typed measure or a bare flag; anything else is
    /// parsed as a number.
    /// </summary>
    internal static RestraintValue Parse(string str)
    {
        if (str.StartsWith(ResourceStrings.LookupString(16595)))
        {
            return new RestraintValue(((IfcBoolean)STPEntity.any(str)).hai);
        }
        if (str.StartsWith(ResourceStrings.LookupString(16603)))
        {
            return new RestraintValue((DerivedMeasure11)STPEntity.anw(str));
        }
        if (str.StartsWith(ResourceStrings.LookupString(8080)))
        {
            return new RestraintValue(UtilityIFC.Options.hgj(str));
        }
        double num = UtilityIFC.Options.hgf(str);
        double tolerance = UtilityIFC.ModelData.Tolerance;
        // Under the older schema -1 and 0 (within tolerance) stand for restrained and free. The
        // number is kept as Value as well, so it is written back unchanged.
        if (UtilityIFC.ModelData.IFCSchema == Schema.IFC2X3)
        {
            if (Math.Abs(num + 1) < tolerance)
            {
                return new RestraintValue(true)
                {
                    Value = new DerivedMeasure11(-1)
                };
            }
            if (Math.Abs(num) < tolerance)
            {
                return new RestraintValue(false)
                {
                    Value = new DerivedMeasure11(0)
                };
            }
        }
        return new RestraintValue(new DerivedMeasure11(num));
    }

    /// <summary>
    /// Writes the value when one is set; otherwise writes the flag wrapped in the typed-boolean
    /// form.
    /// </summary>
    public override string ToString()
    {
        if (this.Value != null)
        {
            return this.Value.ToString();
        }
        return string.Concat(ResourceStrings.LookupString(5922), UtilityIFC.Options.hgk(this.IsRestrained), ResourceStrings.LookupString(5920));
    }
}
