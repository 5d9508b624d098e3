/*
 * Stores a label, an ordinal and a measure value read from three consecutive fields, and writes
 * them back in that order without any base fields.
 */
using DALSALIO.IFC;
using System;
using System.Collections.Generic;

internal class PresentationNamedItem : IfcPresentationItem, IColoured, IfcInterface
{
    internal string Label ;
    internal int Ordinal ;
    internal MeasureValue07 Reference ;
    public override string KeyWord {
        get { return KeyWordValue; }
    }
    internal PresentationNamedItem() {
	// make an empty.
    }
    internal PresentationNamedItem( PresentationNamedItem from )
    {
	Label = from.Label ;
        Ordinal = from.Ordinal;
        Reference = from.Reference;
    }
    internal PresentationNamedItem(STPModelData m,
                  List<int> genData)
        : base(m, genData)
    {
    }

    internal static PresentationNamedItem Parse(string strDef)
    {
        PresentationNamedItem s = new PresentationNamedItem();
        int pos = 0;
        ParseFields(s, UtilityIFC.Options.ParseFields(strDef), ref pos);
        return s;
    }


    internal static void ParseFields(PresentationNamedItem s, List<string> arrFields, ref int pos) {
	// All single quotes are removed, so Label holds plain text and STPData adds the surrounding
	// quotes again.
	string strRep = arrFields[pos++].Replace("'","");
	s.Label = strRep ;
        s.Ordinal = UtilityIFC.Options.ParseAsInt( arrFields[ pos++ ] );
        s.Reference = new MeasureValue07( arrFields[ pos++ ] );
    }

    internal override string STPData()
    {
	// The ordinal is written through FormatRefValue and the measure through the ToString of
	// MeasureValue07, with no space after the second comma.
	return "'" + Label + "', " + UtilityIFC.Options.FormatRefValue( Ordinal ) + "," + Reference.ToString() ;
    }

    internal static string KeyWordValue = ResourceStrings.LookupString(17605);
} // PresentationNamedItem
