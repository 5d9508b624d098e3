/*
 * Event type record: process type fields plus a predefined type, a trigger type and user-defined
 * trigger text. The constructors and ParseAttributes fill these fields, and parsing runs after
 * IfcTypeProcess.ParseAttributes so the field position lines up. STPData writes them back in the
 * same order. Trigger text is stored encoded with a sentinel for unset, and
 * UserDefinedEventTriggerType converts it to and from a plain string.
 */
using DALSALIO.IFC;

internal class EventType : IfcTypeProcess
{

        public override string KeyWord
        {
            get { return EventTypeKeyWord; }
        }



        /// <summary>
        /// Passes straight through to the field, with no validation; EventTriggerType below does
        /// the same.
        /// </summary>
        internal IfcEventTypeEnum PredefinedType
        {
            get { return predefinedType; }
            set { predefinedType = value; }
        }



        internal IfcEventTriggerTypeEnum EventTriggerType
        {
            get { return eventTriggerType; }
            set { eventTriggerType = value; }
        }



        /// <summary>
        /// The sentinel reads back as "". Null or empty input stores the sentinel, and quotes are
        /// stripped before Encode.
        /// </summary>
        internal string UserDefinedEventTriggerType { get { return userDefinedEventTriggerType == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(userDefinedEventTriggerType); } set { userDefinedEventTriggerType = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }


        internal IfcEventTypeEnum predefinedType = IfcEventTypeEnum.NOTDEFINED;


        internal IfcEventTriggerTypeEnum eventTriggerType = IfcEventTriggerTypeEnum.NOTDEFINED;


        /// <summary>
        /// Holds the sentinel until it is set, and in that state STPData writes a fixed text in its
        /// place.
        /// </summary>
        internal string userDefinedEventTriggerType = ResourceStrings.LookupString(6139);




        internal EventType() { }


        internal EventType(EventType a)
        : base(a)
        { predefinedType = a.predefinedType; eventTriggerType = a.eventTriggerType; userDefinedEventTriggerType = a.userDefinedEventTriggerType; }



        /// <summary>
        /// The user-defined trigger text stays at the sentinel; set it through
        /// UserDefinedEventTriggerType.
        /// </summary>
        internal EventType(STPModelData a, string b, IfcEventTypeEnum c, IfcEventTriggerTypeEnum d, System.Collections.Generic.List<int> e)


        : base(a, b, e)

        { predefinedType = c; eventTriggerType = d; }




        internal static void ParseAttributes(EventType a, System.Collections.Generic.List<string> b, ref int c)
        {

            // Must run first, because it moves c past the type object fields and the three process
            // type fields.
            IfcTypeProcess.ParseAttributes(a, b, ref c);

            a.predefinedType = (IfcEventTypeEnum)System.Enum.Parse(typeof(IfcEventTypeEnum), b[c++].Replace(ResourceStrings.LookupString(8080), ""));
            a.eventTriggerType = (IfcEventTriggerTypeEnum)System.Enum.Parse(typeof(IfcEventTriggerTypeEnum), b[c++].Replace(ResourceStrings.LookupString(8080), ""));


            // Kept as read, minus LookupString(6137) text; the property getter decodes it.
            a.userDefinedEventTriggerType = b[c++].Replace(ResourceStrings.LookupString(6137), "");

        }




        /// <summary>
        /// Fills only the fields that ParseAttributes reads from the record.
        /// </summary>
        internal static EventType Parse(string strDef)
        {
            EventType ret = new EventType();

            int icurr = 0;


            ParseAttributes(ret, UtilityIFC.Options.Split(strDef), ref icurr);


            return ret;
        }




        internal override string STPData()
        {
            // Ifc2x3Final gives an empty string, base data included. Unlike Event, nothing follows
            // the trigger text.
            return mModel.ExportFlag != Schema.Ifc2x3Final ? base.STPData() + ResourceStrings.LookupString(5656) + predefinedType.ToString() + ResourceStrings.LookupString(10662) + eventTriggerType.ToString() + (userDefinedEventTriggerType == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(11119) : ResourceStrings.LookupString(5661) + userDefinedEventTriggerType + ResourceStrings.LookupString(6137)) : "";
        }


        internal static string EventTypeKeyWord = ResourceStrings.LookupString(12046);

}
