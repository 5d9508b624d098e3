/*
 * Heat recovery device element whose keyword and trailing type field depend on mModel.ExportFlag.
 * When ExportFlag equals Schema.IFC2x3, KeyWord returns the energy conversion device keyword and
 * STPData adds nothing after the base fields. For any other value it uses its own keyword and
 * appends the predefined type. Parse splits a definition, and ReadRecoveryFields reads the element
 * fields through IfcElement.parseFields before checking one more token for the enum.
 */
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Heat recovery unit. When mModel.ExportFlag is zero it reports the generic device keyword.
    /// </summary>
    public class IfcAirToAirHeatRecovery : IfcEnergyConversionDevice
    {
        public override string KeyWord
        {
            get
            {
                if (mModel.ExportFlag != Schema.IFC2x3)
                    return AirToAirRecoveryKeyWord;
                return IfcEnergyConversionDevice.EnergyConversionDeviceKeyWord;
            }
        }

        /// <summary>
        /// Stays NOTDEFINED after the element constructor, which takes no predefined type; only
        /// parsing or copying changes it.
        /// </summary>
        internal IfcAirToAirHeatRecoveryTypeEnum PredefinedTypeValue = IfcAirToAirHeatRecoveryTypeEnum.NOTDEFINED;

        internal IfcAirToAirHeatRecovery(IfcAirToAirHeatRecovery a):base(a)
        {
            PredefinedTypeValue = a.PredefinedTypeValue;
        }
        internal IfcAirToAirHeatRecovery()
        { }

        internal IfcAirToAirHeatRecovery(IfcProduct a, AirToAirHeatRecoveryType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }

        internal static void ReadRecoveryFields(IfcAirToAirHeatRecovery a, List<string> b, ref int c)
        {
            do { IfcElement.parseFields(a, b, ref c); } while (false);
            string d = b[c++];
            // A token is treated as an enum only when it starts with the LookupString(8080) text,
            // and every occurrence of that text is removed before Enum.Parse. Other tokens are
            // consumed but leave the default.
            if (d.StartsWith(ResourceStrings.LookupString(8080)))
            {
                do
                    a.PredefinedTypeValue = (IfcAirToAirHeatRecoveryTypeEnum)System.Enum.Parse(typeof(IfcAirToAirHeatRecoveryTypeEnum), d.Replace(ResourceStrings.LookupString(8080), ""));
                while (false);
            }
        }

        internal static IfcAirToAirHeatRecovery Parse(string strDef)
        {
            IfcAirToAirHeatRecovery ifcAirToAirHeatRecovery = new IfcAirToAirHeatRecovery();
            int ipos = 0;
            do
            {
                ReadRecoveryFields(ifcAirToAirHeatRecovery, UtilityIFC.Helper.Split(strDef), ref ipos);
            }
            while (false);
            return ifcAirToAirHeatRecovery;
        }
        /// <summary>
        /// The type field is left out when mModel.ExportFlag is zero, matching the generic keyword.
        /// </summary>
        internal override string STPData()
        {
            return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedTypeValue == IfcAirToAirHeatRecoveryTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + PredefinedTypeValue + ResourceStrings.LookupString(8080));
        }

        internal static string AirToAirRecoveryKeyWord = ResourceStrings.LookupString(2973);
    }
}
