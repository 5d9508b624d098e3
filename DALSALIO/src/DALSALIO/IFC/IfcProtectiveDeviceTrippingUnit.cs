/*
 * Represents a tripping unit of a protective device as a distribution control element with a
 * tripping-unit type. Parsing reads the control-element fields, then one more field, which is
 * taken as an enumeration only when it starts with a marker resource string; any other value
 * leaves NOTDEFINED. Writing appends the type only outside IFC2X3. Under IFC2X3, KeyWord falls
 * back to the control-element keyword, so the record is exported as the base entity.
 */
using System;
using System.Collections.Generic;

using UB = DALSALIO.IFC.UtilityIFC;

namespace DALSALIO.IFC
{
    public class IfcProtectiveDeviceTrippingUnit : IfcDistributionControlElement
    {
        /// <summary>
        /// The keyword follows the export schema: IFC2X3 exports use the control-element keyword.
        /// </summary>
        public override string KeyWord { get { return (ModelContext.ExportFlag != Schema.IFC2X3 ? TrippingUnitKeyWord : IfcDistributionControlElement.ControlElementKeyWord); } }

        internal IfcProtectiveDeviceTrippingUnitTypeEnum TrippingUnitType = IfcProtectiveDeviceTrippingUnitTypeEnum.NOTDEFINED;

        internal IfcProtectiveDeviceTrippingUnit(IfcProtectiveDeviceTrippingUnit u) : base(u)
        {
            TrippingUnitType = u.TrippingUnitType;
        }

        internal IfcProtectiveDeviceTrippingUnit() { }

        internal IfcProtectiveDeviceTrippingUnit(IfcProduct p, IfcFlowInstrumentType t, IfcRepresentationItem r, IfcDistributionSystem d, List<int> i) : base(p, t, r, d, i) { }

        internal static void ParseTrippingUnitFields(IfcProtectiveDeviceTrippingUnit a, List<string> lst, ref int icnt)
        {
            IfcDistributionControlElement.ParseControlElementFields(a, lst, ref icnt);
            string s = lst[icnt++];
            // A field that does not start with the marker, such as an unset value, keeps the
            // NOTDEFINED default instead of reaching Enum.Parse.
            if (s.StartsWith(ResourceStrings.LookupString(8080)))
            { a.TrippingUnitType = (IfcProtectiveDeviceTrippingUnitTypeEnum)Enum.Parse(typeof(IfcProtectiveDeviceTrippingUnitTypeEnum), s.Replace(ResourceStrings.LookupString(8080), "")); }
        }

        internal static IfcProtectiveDeviceTrippingUnit Parse(string strDef)
        {
            IfcProtectiveDeviceTrippingUnit ptu = new IfcProtectiveDeviceTrippingUnit(); int icnt = 0;
            ParseTrippingUnitFields(ptu, UB.Options.SplitStepFields(strDef), ref icnt);
            return ptu;
        }

        internal override string STPData()
        {
            // NOTDEFINED is written as a fixed resource string and other values between two
            // resource strings; under IFC2X3 no field is added, matching the keyword fallback.
            return base.STPData() + (ModelContext.ExportFlag != Schema.IFC2X3 ? (TrippingUnitType == IfcProtectiveDeviceTrippingUnitTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + TrippingUnitType + ResourceStrings.LookupString(8080)) : "");
        }

        internal static string TrippingUnitKeyWord = ResourceStrings.LookupString(23946);
    }
}
