/*
 * Static helpers that format numbers with the invariant culture, print to the Rhino command line,
 * map a 0–1 value to a contour or grey colour, and write or parse dates.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace DALSALIO
{
    /// <summary>
    /// Basic shared helpers: invariant number formats, messages to the command line, colours and
    /// dates.
    /// </summary>
    internal partial class ggBasic
    {
        /// <summary>
        /// Invariant number format, so decimals are read and written with a dot whatever the user's
        /// culture; niDOT hands back this same object.
        /// </summary>
        internal static NumberFormatInfo NumberInfo = CultureInfo.InvariantCulture.NumberFormat;
        internal static NumberFormatInfo niDOT { get { return NumberInfo; } }
        internal const double TWOPI = 2.0 * Math.PI;
        internal const double DEGREES_TO_RADIANS = Math.PI / 180.0;
        internal static System.Windows.Forms.IWin32Window WindowHandle;

        internal static void printMessage(string message) { Rhino.RhinoApp.WriteLine(message); }

        internal static string colorString(Color c) { return c.R + "," + c.G + "," + c.B; }
        /// <summary>
        /// Blue (0) through green to red (1).
        /// </summary>
        internal static Color contourColour(double v)
        {
            // Clamps to 0–1, then ramps blue to green over the first half and green to red over
            // the second: 0.25 gives (0,127,127), 0.5 gives (0,255,0) and 0.75 gives (127,127,0).
            v = Math.Max(0.0, Math.Min(1.0, v));
            return v < 0.5 ? Color.FromArgb(0, (int)(510 * v), (int)(255 - 510 * v)) : Color.FromArgb((int)(510 * v - 255), (int)(510 - 510 * v), 0);
        }
        internal static Color contourGrey(double v)
        {
            // Same clamp; the cast truncates, so 0.5 gives (127,127,127).
            int g = (int)(255 * Math.Max(0.0, Math.Min(1.0, v)));
            return Color.FromArgb(g, g, g);
        }

        internal static string ggDateToString(DateTime d, bool withTime) { return d.ToString(withTime ? "yyyy-MM-dd HH:mm" : "yyyy-MM-dd", CultureInfo.InvariantCulture); }
        internal static bool parseSSIDate(string text, ref DateTime date)
        {
            DateTime d;
            // On failure the caller's date keeps its old value and false is returned.
            if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return false;
            date = d;
            return true;
        }
    }
}
