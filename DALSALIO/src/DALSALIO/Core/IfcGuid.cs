using System;
using System.Text;

namespace DALSALIO.IFC
{
    /// <summary>
    /// The IFC GlobalId: the 128 bits of a GUID (in the order of its "N" text) written as 22
    /// characters of a 64-letter alphabet, the first one holding the top two bits.
    /// </summary>
    public static partial class IfcGuid
    {
        const string Letters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

        public static string ToIfcGuid(Guid guid)
        {
            string hex = guid.ToString("N");
            StringBuilder sb = new StringBuilder(22);
            // 132 bits: four zero bits then the 128 of the GUID, read six at a time.
            for (int i = 0; i < 22; i++)
            {
                int v = 0;
                for (int b = i * 6; b < i * 6 + 6; b++)
                    v = (v << 1) | (b < 4 ? 0 : (Convert.ToInt32(hex[(b - 4) / 4].ToString(), 16) >> (3 - (b - 4) % 4)) & 1);
                sb.Append(Letters[v]);
            }
            return sb.ToString();
        }

        // Text that is no 22-character IFC id gives Guid.Empty.
        public static Guid FromIfcGUID(string encoded)
        {
            if (encoded == null || encoded.Length != 22) return Guid.Empty;
            StringBuilder hex = new StringBuilder(32);
            int nibble = 0, count = 0;
            for (int b = 4; b < 132; b++)
            {
                int v = Letters.IndexOf(encoded[b / 6]);
                if (v < 0) return Guid.Empty;
                nibble = (nibble << 1) | ((v >> (5 - b % 6)) & 1);
                if (++count == 4) { hex.Append(nibble.ToString("x")); nibble = 0; count = 0; }
            }
            return new Guid(hex.ToString());
        }
    }
}
