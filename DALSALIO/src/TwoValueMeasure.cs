/*
 * A presentation item holding two real numbers. ParseFields reads them from two consecutive fields
 * without calling a base parser. STPData appends both through FormatReal after the base text.
 */
using DALSALIO.IFC;
using System.Collections.Generic;

internal class TwoValueMeasure : IfcPresentationItem
{
    internal double FirstValue ;
    internal double SecondValue ;
    public override string KeyWord {
        get { return KeyWordValue; }
    }
    internal TwoValueMeasure() {
	// make an empty.
    }
    internal TwoValueMeasure( TwoValueMeasure from )
    {
	// Copies only the two values; the base part comes from the parameterless base constructor.
	FirstValue = from.FirstValue ;
	SecondValue = from.SecondValue ;
    }
    internal TwoValueMeasure(STPModelData m,
                  List<int> holster)
        : base(m, holster)
    {
    }

    internal static TwoValueMeasure Parse(string strDef)
    {
        TwoValueMeasure p = new TwoValueMeasure();
        int pos = 0;
        ParseFields(p, UtilityIFC.Options.ParseFields(strDef), ref pos);
        return p;
    }


    internal static void ParseFields(TwoValueMeasure p, List<string> arrFields, ref int pos) {
        // The first field goes to FirstValue and the second to SecondValue, matching the write
        // order in STPData.
        p.FirstValue = UtilityIFC.Options.ParseAsDouble( arrFields[ pos++ ] );
        p.SecondValue = UtilityIFC.Options.ParseAsDouble( arrFields[ pos++ ] );
    }

    internal override string STPData()
    {
	string newdata = base.STPData() + ", " + UtilityIFC.Options.FormatReal(FirstValue)
		                   + ", " + UtilityIFC.Options.FormatReal(SecondValue);
	return newdata;
    }

    internal static string KeyWordValue = ResourceStrings.LookupString(17633);
} // TwoValueMeasure
