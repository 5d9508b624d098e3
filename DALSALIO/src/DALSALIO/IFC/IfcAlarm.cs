/*
 * Alarm element that adds a predefined type to the distribution control element record. KeyWord
 * and STPData both compare mModel.ExportFlag with Schema.IFC2x3. On a match the element is named
 * with the control element keyword and writes no type field; otherwise it writes its own keyword
 * and the type. Parsing splits the definition, lets the control element reader advance the shared
 * index, and then inspects one further token.
 */
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Alarm, a control element. When mModel.ExportFlag is zero it takes the base control keyword.
    /// </summary>
    public class IfcAlarm : IfcDistributionControlElement
    {
        public override string KeyWord
        {
            get
            {
                if (mModel.ExportFlag != Schema.IFC2x3)
                    return AlarmKeyWord;
                return IfcDistributionControlElement.ControlElementKeyWord;
            }
        }
        internal IfcAlarmTypeEnum PredefinedTypeValue = IfcAlarmTypeEnum.NOTDEFINED;
        internal IfcAlarmTypeEnum PredefinedType
        {
            get { return PredefinedTypeValue; }
            set { PredefinedTypeValue = value; }
        }

        internal IfcAlarm(IfcAlarm a) : base(a) { PredefinedTypeValue = a.PredefinedTypeValue; }
        internal IfcAlarm() { }
        /// <summary>
        /// This constructor accepts an IfcAlarmType but does not set PredefinedTypeValue, so the
        /// new alarm keeps NOTDEFINED.
        /// </summary>
        internal IfcAlarm(IfcProduct a, IfcAlarmType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }

        internal static void ReadAlarmFields(IfcAlarm a, List<string> b, ref int c)
        {
            do { IfcDistributionControlElement.parseFields(a, b, ref c); } while (false);
            string d = b[c++];
            if (d.StartsWith(ResourceStrings.LookupString(8080)))
            {
                do
                    a.PredefinedTypeValue = (IfcAlarmTypeEnum)System.Enum.Parse(typeof(IfcAlarmTypeEnum), d.Replace(ResourceStrings.LookupString(8080), ""));
                while (false);
            }
        }

        internal static IfcAlarm Parse(string strDef)
        {
            IfcAlarm ifcAlarm = new IfcAlarm();
            int ipos = 0;
            do
            {
                ReadAlarmFields(ifcAlarm, UtilityIFC.Helper.Split(strDef), ref ipos);
            }
            while (false);
            return ifcAlarm;
        }

        /// <summary>
        /// The type field is left out when mModel.ExportFlag is zero, which keeps the record length matching
        /// the base keyword.
        /// </summary>
        internal override string STPData()
        {
            // When the flag does not match, a NOTDEFINED value writes the LookupString(6051) text.
            // Any other value writes its name between the LookupString(5656) and
            // LookupString(8080) texts.
            return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedTypeValue == IfcAlarmTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + PredefinedTypeValue + ResourceStrings.LookupString(8080));
        }

        internal static string AlarmKeyWord = ResourceStrings.LookupString(2641);
    }
}
