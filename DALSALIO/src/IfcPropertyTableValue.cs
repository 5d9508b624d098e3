/*
 * Holds a table property made of two value lists, one defining and one defined, plus an
 * expression, two unit references and a curve interpolation. ParseFields lets parseFields read the
 * base fields, then consumes six more in a fixed order. STPData writes them back in that same
 * order. Both lists start empty, and an empty list is written as "$".
 */
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Entity: IfcPropertyTableValue
/// </summary>
internal class IfcPropertyTableValue : IfcSimpleProperty
{
    internal List<IfcValue> DefiningValues = new List<IfcValue>();

    internal List<IfcValue> DefinedValues = new List<IfcValue>();

    /// <summary>
    /// Stored and written verbatim, including any quotes. Its default is the "$" marker.
    /// </summary>
    internal string Expression = "$";

    /// <summary>
    /// Both unit indices default to 0, and FormatRefValue decides how that value is written.
    /// </summary>
    internal int DefiningUnitIndex = 0;

    internal int DefinedUnitIndex = 0;

    internal IfcCurveInterpolationEnum CurveInterpolation = IfcCurveInterpolationEnum.NOTDEFINED;

    internal static string KeyWordName = "IFCPROPERTYTABLEVALUE";

    public override string KeyWord
    {
        get
        {
            return KeyWordName;
        }
    }

    internal IfcPropertyTableValue(IfcPropertyTableValue other) : base(other)
    {
        DefiningValues = new List<IfcValue>(other.DefiningValues.ToArray());
        DefinedValues = new List<IfcValue>(other.DefinedValues.ToArray());
        Expression = other.Expression;
        DefiningUnitIndex = other.DefiningUnitIndex;
        DefinedUnitIndex = other.DefinedUnitIndex;
        CurveInterpolation = other.CurveInterpolation;
    }

    internal IfcPropertyTableValue()
    {
    }

    internal static void ParseFields(IfcPropertyTableValue property, List<string> fields, ref int pos)
    {
        // This must run first, because it advances pos past the base fields.
        parseFields(property, fields, ref pos);

        string text = fields[pos++];

        // A field starting with '$' leaves the list empty. Otherwise the parenthesised list is
        // split into items. Reading text[0] requires a non-empty field.
        if (text[0] != '$')
        {
            List<string> list = UtilityIFC.Options.Split(text);
            for (int i = 0; i < list.Count; i++)
            {
                // Items that ParseInlineValue cannot turn into a value are dropped, so on rewrite the list can
                // be shorter than it was in the input.
                IfcValue ifcDefinedValue = STPEntity.ParseInlineValue(list[i]);
                if (ifcDefinedValue != null)
                {
                    property.DefiningValues.Add(ifcDefinedValue);
                }
            }
        }

        // The defined values follow the same rules as the defining values above.
        text = fields[pos++];

        if (text[0] != '$')
        {
            List<string> list2 = UtilityIFC.Options.Split(text);
            for (int j = 0; j < list2.Count; j++)
            {
                IfcValue ifcDefinedValue2 = STPEntity.ParseInlineValue(list2[j]);
                if (ifcDefinedValue2 != null)
                {
                    property.DefinedValues.Add(ifcDefinedValue2);
                }
            }
        }

        // The expression keeps its quotes, unlike the method text in IfcElementQuantity.
        property.Expression = fields[pos++];
        property.DefiningUnitIndex = UtilityIFC.Options.ParseRefValue(fields[pos++]);
        property.DefinedUnitIndex = UtilityIFC.Options.ParseRefValue(fields[pos++]);

        text = fields[pos++];
        if (text[0] != '$')
        {
            // The dots are removed before Enum.Parse, so ".NOTDEFINED." becomes "NOTDEFINED". A
            // name the enum does not contain makes Enum.Parse throw.
            property.CurveInterpolation = (IfcCurveInterpolationEnum)System.Enum.Parse(typeof(IfcCurveInterpolationEnum), text.Replace(".", ""));
        }
    }

    internal static IfcPropertyTableValue Parse(string strDef)
    {
        IfcPropertyTableValue ifcPropertyTableValue = new IfcPropertyTableValue();
        int pos = 0;
        ParseFields(ifcPropertyTableValue, UtilityIFC.Options.Split(strDef), ref pos);
        return ifcPropertyTableValue;
    }

    internal override string STPData()
    {
        // An empty list is written as ",$", while items A and B give ",(A,B)".
        string str = base.STPData() + (DefiningValues.Count > 0 ? ",(" + DefiningValues[0].ToString() : ",$");

        for (int i = 1; i < DefiningValues.Count; i++)
        {
            str += "," + DefiningValues[i];
        }

        str += (DefiningValues.Count > 0 ? ")" : "") + (DefinedValues.Count > 0 ? ",(" + DefinedValues[0] : ",$");

        for (int j = 1; j < DefinedValues.Count; j++)
        {
            str += "," + DefinedValues[j];
        }

        // The enum name is wrapped in dots. Because a "$" field leaves NOTDEFINED in place, such
        // input is written back as ".NOTDEFINED.".
        return str + (DefinedValues.Count > 0 ? ")" : "") + "," + Expression + "," + UtilityIFC.Options.FormatRefValue(DefiningUnitIndex) + "," + UtilityIFC.Options.FormatRefValue(DefinedUnitIndex) + ",." + CurveInterpolation + ".";
    }
}
