/*
 * Holds the three shared address fields and converts them to and from step text, with "$" stored
 * as the marker for an unset value. The constructor and the parser both strip single quotes from
 * the strings, and STPData writes the quotes back, so the stored values never carry their own.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public abstract class IfcAddress : STPEntity
    {
        internal IfcAddressTypeEnum Purpose = IfcAddressTypeEnum.NOTDEFINED;
        internal string Description = "$";
        internal string UserDefinedPurpose = "$";
        internal IfcAddress() { }
        internal IfcAddress(IfcAddress a) { Purpose = a.Purpose; Description = a.Description; UserDefinedPurpose = a.UserDefinedPurpose; }
        internal IfcAddress(STPModelData m, IfcAddressTypeEnum type, string desc, string userDef, List<int> genData) : base(m, genData)
        {
            Purpose = type;
            // Null or empty input keeps the "$" default, so it is written out as unset.
            if (!string.IsNullOrEmpty(desc))
                Description = desc.Replace("'", "");
            if(!string.IsNullOrEmpty(userDef))
                UserDefinedPurpose = userDef.Replace("'", "");
        }
        internal static void ParseAddressFields(IfcAddress a, List<string> arrFields, ref int pos)
        {
            string tmp = arrFields[pos++];
            if (tmp != "$")
                a.Purpose = (IfcAddressTypeEnum)Enum.Parse(typeof(IfcAddressTypeEnum), tmp.Replace(".", ""));
            // A "$" token passes through unchanged here, so it is written back as $.
            a.Description = arrFields[pos++].Replace("'", "");
            a.UserDefinedPurpose = arrFields[pos++].Replace("'", "");
        }
        /// <summary>
        /// NOTDEFINED is written as $, so a parsed .NOTDEFINED. comes back out as $ instead.
        /// </summary>
        internal override string STPData() { return base.STPData() + (Purpose == IfcAddressTypeEnum.NOTDEFINED ? ",$" : ",." + Purpose.ToString() + ".") + (Description == "$" ? ",$," : ",'" + Description + "',") + (UserDefinedPurpose == "$" ? "$" : "'" + UserDefinedPurpose + "'"); }
    }
}
