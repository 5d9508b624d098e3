using System;
using System.Collections.Generic;
using System.Globalization;

namespace DALSALIO.IFC
{
    /// <summary>
    /// IfcDateTime: a date and time written as the quoted ISO 8601 text "'2024-05-01T08:30:00'".
    /// </summary>
    public partial class IfcDateTime
    {
        internal DateTime Value;

        internal IfcDateTime(DateTime value) { Value = value; }

        public override string ToString() { return FormatDateTime(Value); }

        internal static string FormatDateTime(DateTime d) { return "'" + d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'"; }

        /// <summary>
        /// The date as an entity of the model (a calendar date), for fields that hold an id.
        /// </summary>
        internal static STPEntity FromDateTime(STPModelData m, DateTime d, List<int> genData) { return new CalendarDate(m, d.Day, d.Month, d.Year, genData); }
    }

    /// <summary>
    /// IfcDate: a date written as the quoted ISO 8601 text "'2024-05-01'".
    /// </summary>
    public partial class IfcDate
    {
        internal DateTime Value;

        internal IfcDate(DateTime value) { Value = value; }

        public override string ToString() { return FormatDate(Value); }

        internal static string FormatDate(DateTime d) { return "'" + d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'"; }
    }
}
