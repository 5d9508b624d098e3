/*
 * Holds a time span as separate year-to-second parts, writes it as ISO 8601 duration text, and
 * wraps that text in its keyword when it is used as a typed value.
 */
using System;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  public class IfcDuration : ITextual
  {
    internal int Years, Months, Days, Hours, Minutes;
    internal double Seconds;

    internal IfcDuration(int years, int months, int days, int hours, int minutes, double seconds)
    {
      Years = years;
      Months = months;
      Days = days;
      Hours = hours;
      Minutes = minutes;
      Seconds = seconds;
    }

    public override string ToString()
    {
      return
        "P" + this.Years + "Y" + this.Months + "M" + this.Days + "DT" + this.Hours + "H" + this.Minutes + "M" +
        this.Seconds.ToString(ggBasic.NumberInfo) + "S";
    }

    /// <summary>
    /// Uses fixed lengths of 365 days a year and 30 days a month; for example, one month, two hours
    /// and 30 seconds give (720+2)*3600+30 = 2599230.
    /// </summary>
    internal double TotalSeconds()
    {
      return (((this.Years * 365 + this.Months * 30 + this.Days) * 24 +
        this.Hours) * 60 + this.Minutes) * 60 + this.Seconds;
    }

    public string String
    {
      // The typed value: the keyword and the quoted duration text in brackets.
      get { return this.getKW + "('" + this.ToString() + "')"; }
    }

    public string getKW
    {
      get { return IfcDuration.DurationKeyword; }
    }

    internal static string DurationKeyword = "IFCDURATION";
  }
}
