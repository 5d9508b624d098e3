using System;
using System.Collections.Generic;
using System.Globalization;

namespace DALSALIO.IFC
{
    /// <summary>
    /// IfcCompoundPlaneAngleMeasure: degrees, minutes, seconds and millionths of a second, written
    /// as the list "(52,30,15,0)".
    /// </summary>
    public partial class IfcCompoundPlaneAngle
    {
        internal List<int> Parts = new List<int>();

        internal IfcCompoundPlaneAngle() { }
        // From decimal degrees, as Parse reads them.
        internal IfcCompoundPlaneAngle(double degrees) { Parts = Parse(degrees.ToString("R", CultureInfo.InvariantCulture)).Parts; }

        /// <summary>
        /// Reads "52,30,15[,0]" (brackets allowed) or decimal degrees "52.504"; empty text gives null.
        /// </summary>
        internal static IfcCompoundPlaneAngle Parse(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Trim() == "$") return null;
            IfcCompoundPlaneAngle a = new IfcCompoundPlaneAngle();
            List<string> parts = UtilityIFC.Options.Split(text.Trim().TrimStart('(').TrimEnd(')'));
            if (parts.Count > 1)
            {
                a.Parts = parts.ConvertAll(UtilityIFC.Options.ParseRefValue);
                return a;
            }
            double deg = UtilityIFC.Options.ParseReal(parts[0]), r = Math.Abs(deg);
            int sign = deg < 0 ? -1 : 1;
            int d = (int)r; r = (r - d) * 60;
            int m = (int)r; r = (r - m) * 60;
            int sec = (int)r;
            a.Parts = new List<int> { sign * d, sign * m, sign * sec, sign * (int)Math.Round((r - sec) * 1e6) };
            return a;
        }

        public override string ToString() { return "(" + string.Join(",", Parts.ConvertAll(p => p.ToString(CultureInfo.InvariantCulture))) + ")"; }
    }
}
