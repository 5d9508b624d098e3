/*
 * Reads and writes an indexed geometric item that carries one extra entity reference after the
 * base fields. Parsing reads that reference right after the base fields, and STPData appends it
 * after the base output behind the separator string, so the field order matches both ways.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcIndexedElement : IndexedGeometricItem
{
    internal static string IndexedElementKeyword = ResourceStrings.LookupString(30804);


    internal int ReferenceIndex;


    public override string KeyWord
    {
        get
        {
            return IndexedElementKeyword;
        }
    }


    internal IfcIndexedElement()
    {
    }


    internal IfcIndexedElement(IfcIndexedElement source)
        : base(source)
    {
        ReferenceIndex = source.ReferenceIndex;
    }


    internal static void ParseFieldsInto(IfcIndexedElement entity, List<string> fields, ref int index)
    {
        IndexedGeometricItem.ParseFields(entity, fields, ref index);
        // Moves index past the reference, so any field a subclass reads next starts after it.
        entity.ReferenceIndex = UtilityIFC.Options.ParseRefValue(fields[index++]);
    }


    internal static IfcIndexedElement Parse(string strDef)
    {
        IfcIndexedElement entity = new IfcIndexedElement();
        int index = 0;
        ParseFieldsInto(entity, UtilityIFC.Options.Split(strDef), ref index);
        return entity;
    }

    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(ReferenceIndex);
    }
}
