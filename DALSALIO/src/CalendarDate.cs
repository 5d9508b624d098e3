/*
 * Holds a calendar date as three integers that round-trip through a line of the model's data
 * section. Parse splits a definition and ReadFields fills Day, Month and Year in that order.
 * STPData writes them back in the same order after the base entity data, and Date turns them into
 * a DateTime.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class CalendarDate : STPEntity, IDateStamped, IfcInterface
{
	internal int Day = 0;
	internal int Month = 0;
	internal int Year = 0;
	public override string KeyWord {get {return CalendarDateKeyWord;}}
	internal CalendarDate()
	: base() {
	}
	internal CalendarDate( CalendarDate v) {
		Day = v.Day;
        Month = v.Month;
        Year = v.Year;
	}
	/// <summary>
	/// Rejects any model whose schema is not IFC2X3, throwing with a looked-up message before the
	/// fields are stored.
	/// </summary>
	internal CalendarDate(STPModelData m, int day, int month, int year, List<int> genData)
	: base(m , genData) {
        if (m.Schema != Schema.IFC2X3) throw new Exception(ResourceStrings.LookupString(13293));

        this.Day = day;
        this.Month = month;
        this.Year = year;
	}

	internal static CalendarDate Parse(string strDef) {
		CalendarDate v = new CalendarDate();
		int ipos = 0;
		ReadFields(v, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
		return v;
	}

    internal static void ReadFields(CalendarDate v, List<string> arrFields, ref int ipos)
    {
        // Consumes exactly three fields and leaves ipos just past Year; if fewer than three fields
        // remain, the list indexer throws.
        v.Day = UtilityIFC.Options.ParseInteger(arrFields[ipos++]);
        v.Month = UtilityIFC.Options.ParseInteger(arrFields[ipos++]);
        v.Year = UtilityIFC.Options.ParseInteger(arrFields[ipos++]);
    }

	internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        return base.STPData() + ResourceStrings.LookupString(5752) + Day + ResourceStrings.LookupString(5752) + Month + ResourceStrings.LookupString(5752) + Year;
	}

	/// <summary>
	/// Calendar date as DateTime
	/// </summary>
    public DateTime Date
    {
        get
        {
            // DateTime validates the values, so the default zeros or a Month of 13 throw
            // ArgumentOutOfRangeException here.
            return new DateTime(Year, Month, Day);
        }
    }

	internal static string CalendarDateKeyWord = ResourceStrings.LookupString(13236);
}//CalendarDate
