/*
 * Represents a distribution system: a system with a name and a system type on top of the IfcSystem
 * fields. The constructor and the parser both strip single quotes from the name, and the type is
 * read from a STEP enumeration field. STPData writes nothing at all for IFC2x3 exports. Otherwise
 * it appends the name and type after the base fields.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcDistributionSystem : IfcSystem
    {
        public override string KeyWord
        {
            get
            {
                return DistributionSystemKeyWord;
            }
        }

        /// <summary>
        /// "$" marks an unset name, and STPData tests for it to choose which resource-string form
        /// to write.
        /// </summary>
        internal String SystemName = "$";
        internal IfcDistributionSystemEnum SystemType = IfcDistributionSystemEnum.NOTDEFINED;

        // ---------------------------------------------------------------------------------------------------

        internal IfcDistributionSystem()
        {
        }

        internal IfcDistributionSystem(IfcDistributionSystem p) : base(p)
        {
            this.SystemName = p.SystemName;
            this.SystemType = p.SystemType;
        }

        internal IfcDistributionSystem(IfcSpatialElement as0, String name, String longName, IfcDistributionSystemEnum pt, List<int> genData) : base(as0, name, genData)
        {
            // A null or empty long name leaves SystemName as "$".
            if (!String.IsNullOrEmpty(longName))
                this.SystemName = longName.Replace("'", "");
            SystemType = pt;
        }

        // ---------------------------------------------------------------------------------------------------
        // ---------------------------------------------------------------------------------------------------

        internal static IfcDistributionSystem Parse(string strDef)
        {
            IfcDistributionSystem ent = new IfcDistributionSystem();
            int ipos = 0;
            ParseAttributes(ent, UtilityIFC.Options.STPFieldSplitter(strDef), ref ipos);
            return ent;
        }

        internal static void ParseAttributes(IfcDistributionSystem p, List<string> arrFields, ref int ipos)
        {
            IfcSystem.ReadSystemFields(p, arrFields, ref ipos);
            // Quotes are removed from the field, so a quoted name like 'Main' is stored as Main.
            p.SystemName = arrFields[ipos++].Replace("'", "");
            string s = arrFields[ipos++];
            // Only enumeration fields, which start with a dot, are parsed; any other field such as
            // $ leaves the type NOTDEFINED. For example, ".NOTDEFINED." becomes "NOTDEFINED" once
            // the dots are removed. Enum.Parse throws ArgumentException for a name that is not a
            // member.
            if (s.StartsWith("."))
                p.SystemType = (IfcDistributionSystemEnum)Enum.Parse(typeof(IfcDistributionSystemEnum), s.Replace(".", ""));
        }

        internal override string STPData()
        {
            // For IFC2x3 the whole record is empty, base fields included.
            if (Model.ExportFlag == Schema.IFC2x3)
                return "";

            return
               base.STPData() +
                (Model.ExportFlag == Schema.IFC2x3 ? "" : (SystemName == "$" ? ResourceStrings.LookupString(488) : (ResourceStrings.LookupString(6027) + SystemName + ResourceStrings.LookupString(484))) + SystemType.ToString() + ".");
        }

        internal static string DistributionSystemKeyWord = "IFCDISTRIBUTIONSYSTEM";
    }
}
