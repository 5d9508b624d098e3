/*
 * Encodes GUIDs given as text or as Guid values into the IFC form, and decodes them back, by
 * delegating to IfcGuid.
 */
using System;

namespace DALSALIO.IFC
{
     public static class GuidEncoder
    {
        public static string Encode(string guidText)
        {
            return Encode(new System.Guid(guidText));
        }

        public static string Encode(Guid guid)
        {
            return IfcGuid.ToIfcGuid(guid);
        }

        public static Guid Decode(string encoded)
        {
            return IfcGuid.FromIfcGUID(encoded);
        }
    }
}
