/*
 * Process record holding a predefined type, a trigger type, user-defined trigger text and an
 * occurrence time kept as a reference value. ParseAttributes reads these four after the IfcProcess
 * fields, in the order STPData writes them. Under Ifc2x3Final export, STPData returns an empty
 * string, base data included.
 */
using DALSALIO.IFC;

internal class Event : IfcProcess
{

        /// <summary>
        /// Read with ParseRefValue and written with FormatRefValue as the last field of the record.
        /// </summary>
        internal int eventOccurrenceTime;


        public override string KeyWord
        {
            get { return EventKeyWord; }
        }


        internal IfcEventTypeEnum predefinedType = IfcEventTypeEnum.NOTDEFINED;


        internal IfcEventTriggerTypeEnum eventTriggerType = IfcEventTriggerTypeEnum.NOTDEFINED;


        internal string userDefinedEventTriggerType = ResourceStrings.LookupString(6139);



        internal Event() { }


        /// <summary>
        /// Copies the four event fields; the trigger text is copied in its stored form.
        /// </summary>
        internal Event(Event a) : base(a)
        {

            predefinedType = a.predefinedType;
            eventTriggerType = a.eventTriggerType;
            userDefinedEventTriggerType = a.userDefinedEventTriggerType;
            eventOccurrenceTime = a.eventOccurrenceTime;
        }




        internal static void ParseAttributes(Event a, System.Collections.Generic.List<string> b, ref int c)
        {

            ParseFields(a, b, ref c);

            // Both enumerations have LookupString(8080) text removed and must then name a member
            // exactly, or Enum.Parse throws.
            a.predefinedType = (IfcEventTypeEnum)System.Enum.Parse(typeof(IfcEventTypeEnum), b[c++].Replace(ResourceStrings.LookupString(8080), ""));

            a.eventTriggerType = (IfcEventTriggerTypeEnum)System.Enum.Parse(typeof(IfcEventTriggerTypeEnum), b[c++].Replace(ResourceStrings.LookupString(8080), ""));

            a.userDefinedEventTriggerType = b[c++].Replace(ResourceStrings.LookupString(6137), "");

            // The occurrence time is kept as the int parsed from a reference value, not as a date.
            a.eventOccurrenceTime = UtilityIFC.Options.ParseRefValue(b[c++]);
        }




        internal static Event Parse(string strDef)
        {
            Event ret = new Event();

            int icurr = 0;


            ParseAttributes(ret, UtilityIFC.Options.Split(strDef), ref icurr);


            return ret;
        }




        internal override string STPData()
        {
            // A sentinel trigger text is written as a fixed resource text, and a set one is
            // wrapped in delimiters. The occurrence reference comes last, after a separator.
            return mModel.ExportFlag != Schema.Ifc2x3Final ? base.STPData() + ResourceStrings.LookupString(5656) + predefinedType.ToString() + ResourceStrings.LookupString(10662) + eventTriggerType.ToString() + (userDefinedEventTriggerType == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(11119) : ResourceStrings.LookupString(5661) + userDefinedEventTriggerType + ResourceStrings.LookupString(6137)) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(eventOccurrenceTime) : "";
        }


        internal static string EventKeyWord = ResourceStrings.LookupString(12039);
}
