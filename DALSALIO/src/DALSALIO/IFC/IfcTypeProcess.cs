/*
 * Adds identification, long description and process type text to a type object. Each value is
 * stored encoded, with a sentinel for unset, and the internal properties translate to and from
 * plain strings. ParseAttributes reads the three values after the IfcTypeObject fields, and
 * STPData appends them in the same order, so any change must keep reading and writing in step.
 */
namespace DALSALIO.IFC
{
public abstract class IfcTypeProcess : IfcTypeObject
    {

        /// <summary>
        /// The default sentinel reads back as "". Null or empty input stores the sentinel, and
        /// quote characters are stripped before Encode.
        /// </summary>
        internal string Identifier { get { return mIdentification == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(mIdentification); } set { mIdentification = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }


        /// <summary>
        /// Same sentinel and encoding rules as Identifier, and ProcessType below follows them too.
        /// </summary>
        internal string LongDescription { get { return mLongDescription == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(mLongDescription); } set { mLongDescription = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }


        internal string ProcessType { get { return mProcessType == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(mProcessType); } set { mProcessType = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }





        private string mIdentification = ResourceStrings.LookupString(6139);



        private string mLongDescription = ResourceStrings.LookupString(6139);


        private string mProcessType = ResourceStrings.LookupString(6139);




        protected IfcTypeProcess() { }


        /// <summary>
        /// Copies the stored encoded values directly, with no decode and encode round trip.
        /// </summary>
        protected IfcTypeProcess(IfcTypeProcess o) : base(o)
        {

            mIdentification = o.mIdentification;
            mLongDescription = o.mLongDescription;
            mProcessType = o.mProcessType;
        }



        /// <summary>
        /// All three text fields keep the sentinel; set them afterwards through the properties.
        /// </summary>
        internal IfcTypeProcess(STPModelData a, string b, System.Collections.Generic.List<int> c)


        : base(a, b, c)

        { }



        internal static void ParseAttributes(IfcTypeProcess a, System.Collections.Generic.List<string> b, ref int c)
        {

            // The base fields must be consumed first so that c points at the identification field.
            IfcTypeObject.parseFields(a, b, ref c);

            // Values are kept as read, minus LookupString(6137) text, whereas the setters also
            // call Encode.
            a.mIdentification = b[c++].Replace(ResourceStrings.LookupString(6137), "");
            a.mLongDescription = b[c++].Replace(ResourceStrings.LookupString(6137), "");


            a.mProcessType = b[c++].Replace(ResourceStrings.LookupString(6137), "");

        }



        internal override string STPData()
        {
            // Each unset field is written as a different fixed resource text, and each set value
            // is wrapped in its own delimiters, in the order ParseAttributes reads them.
            return base.STPData() + (mIdentification == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(6027) + mIdentification + ResourceStrings.LookupString(6068)) + (mLongDescription == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(2937) : ResourceStrings.LookupString(6137) + mLongDescription + ResourceStrings.LookupString(6068)) + (mProcessType == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6139) : ResourceStrings.LookupString(6137) + mProcessType + ResourceStrings.LookupString(6137));
        }

}
}
