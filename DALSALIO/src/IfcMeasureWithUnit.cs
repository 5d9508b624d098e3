/*
 * Pairs a value with the model index of a unit entity, and reads and writes them as two STEP
 * fields. ParseFields reads the value field and then the unit reference. STPData writes both back
 * in the same order after the base data. GetScaledValue multiplies a numeric measure by the factor
 * of an SI unit.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcMeasureWithUnit : STPEntity, IStepSerializable, IfcInterface
{
    internal static string KeyWordName = "IFCMEASUREWITHUNIT";

    /// <summary>
    /// Null when the parsed text could not be turned into a value. In that case ValueText holds the
    /// raw text.
    /// </summary>
    internal IfcValue ValueComponent;

    private int UnitIndex;

    private string ValueText;

    public override string KeyWord
    {
        get
        {
            return KeyWordName;
        }
    }

    /// <summary>
    /// Null when the entity at UnitIndex is not an IfcUnit.
    /// </summary>
    internal IfcUnit Unit => Model[UnitIndex] as IfcUnit;

    /// <summary>
    /// Only these three fields are taken from other. The base part comes from its parameterless
    /// constructor.
    /// </summary>
    internal IfcMeasureWithUnit(IfcMeasureWithUnit other)
    {
        ValueComponent = other.ValueComponent;
        UnitIndex = other.UnitIndex;
        ValueText = other.ValueText;
    }

    internal IfcMeasureWithUnit()
    {
    }

    internal IfcMeasureWithUnit(IfcValue value, IfcUnit unit, List<int> indices) : base(unit.Model, indices)
    {
        ValueComponent = value;
        UnitIndex = unit.Index;
    }

    internal IfcMeasureWithUnit(double value, IfcUnit unit, List<int> indices) : base(unit.Model, indices)
    {
        // A plain double is wrapped as an IfcReal.
        ValueComponent = new IfcReal(value);
        UnitIndex = unit.Index;
    }

    internal static IfcMeasureWithUnit Parse(string strDef)
    {
        IfcMeasureWithUnit ifcMeasureWithUnit = new IfcMeasureWithUnit();
        int pos = 0;
        ParseFields(ifcMeasureWithUnit, UtilityIFC.Options.Split(strDef), ref pos);
        return ifcMeasureWithUnit;
    }

    internal static void ParseFields(IfcMeasureWithUnit measure, List<string> fields, ref int pos)
    {
        string text = fields[pos++];

        IfcValue ifcDefinedValue = STPEntity.ParseInlineValue(text);

        measure.ValueComponent = ifcDefinedValue;

        // Text that ParseInlineValue cannot parse is kept raw so STPData can write it back unchanged.
        if (measure.ValueComponent == null)
        {
            measure.ValueText = text;
        }

        // The unit reference is the field that follows the value.
        measure.UnitIndex = UtilityIFC.Options.ParseRefValue(fields[pos++]);
    }

    internal override string STPData()
    {
        // The value field is written from ValueComponent when it is set, and otherwise from
        // ValueText.
        return base.STPData() + "," + ((ValueComponent != null) ? ValueComponent.ToString() : ValueText) + "," + UtilityIFC.Options.FormatRefValue(UnitIndex);
    }

    internal double GetScaledValue()
    {
        IfcUnit unit = this.Unit;
        double num;

        if (unit != null)
        {
            IfcSIUnit siUnit = unit as IfcSIUnit;

            // The factor is 1.0 when the unit is missing or is not an SI unit. For example, a
            // factor of 0.001 and a measure of 2500 give 2.5.
            num = ((siUnit != null) ? siUnit.GetFactor() : 1.0);
        }
        else
        {
            num = 1.0;
        }

        double num2 = num;
        IfcMeasureValue ifcMeasureValue = ValueComponent as IfcMeasureValue;

        if (ifcMeasureValue != null)
        {
            return ifcMeasureValue.Measure * num2;
        }

        IfcDerivedMeasureValue ifcDerivedMeasureValue = ValueComponent as IfcDerivedMeasureValue;

        if (ifcDerivedMeasureValue != null)
        {
            return ifcDerivedMeasureValue.Measure * num2;
        }

        // When the value is neither measure kind, the factor alone is returned rather than zero.
        return num2;
    }
}
