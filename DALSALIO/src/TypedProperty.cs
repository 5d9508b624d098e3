/*
 * A property with a raw value-type field and a list of entity labels as its values. Parsing reads
 * the inherited name and description, then the type, then the link list. STPData writes them in
 * the same order, with the values inside parentheses.
 */
using System.Collections.Generic;

using DALSALIO.IFC;

internal class TypedProperty : IfcProperty
{
    internal string valueType;

    public override string KeyWord { get { return typedPropertyKeyword; } }

    internal List<int> values = new List<int>();

    internal static string typedPropertyKeyword = ResourceStrings.LookupString(32411);

    #region Constructors
    internal TypedProperty(TypedProperty u) : base(u) 
    {
        this.valueType = u.valueType;
        // A new list is made, so the copy and the source don't share value labels.
        this.values = new List<int>(u.values.ToArray());
    }

    internal TypedProperty(){}

    internal TypedProperty(STPModelData m, string name, string desc, List<int> genData)
        : base(m, name, desc, genData)
    {

    }
    #endregion

    #region ParseFields
    internal static void FillFromFields(TypedProperty typedProperty, List<string> arrFields, ref int ipos)
    {
        IfcProperty.parseFields(typedProperty, arrFields, ref ipos);
        // The value type is kept exactly as split, with any quotes or markers, and written back
        // unchanged.
        typedProperty.valueType = arrFields[ipos++];
        typedProperty.values = UtilityIFC.Options.parseLink(arrFields[ipos++]);
    }

    internal static TypedProperty Parse(string strDef)
    {
        TypedProperty aBoundedValue = new TypedProperty();
        int ipos = 0;
        FillFromFields(aBoundedValue, UtilityIFC.Options.SplitArguments(strDef), ref ipos);
        return aBoundedValue;
    }
    #endregion

    #region STPData
    internal override string STPData()
    {
        // values[0] is read before the loop, so writing needs at least one value.
        string a = base.STPData() + "," + valueType + ",(" + UtilityIFC.Options.streamID(values[0]);

        for (int count = 1; count < values.Count; count++)
        {
            a += "," + UtilityIFC.Options.streamID(values[count]);
        }

        return a + ")";
    }
    #endregion

}
