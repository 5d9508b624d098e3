/*
 * Evaporator type record that adds one predefined-type enumeration after the energy conversion
 * device type fields. ParseAttributes reads it last, and STPData writes it last.
 */
using DALSALIO.IFC;

internal class EvaporatorType : EnergyConversionDeviceType
{

        public override string KeyWord
        {
            get { return EvaporatorKeyWord; }
        }


        internal IfcEvaporatorTypeEnum predefinedType = IfcEvaporatorTypeEnum.NOTDEFINED;



        internal EvaporatorType() { }


        internal EvaporatorType(EvaporatorType a) : base(a) { predefinedType = a.predefinedType; }




        internal static void ParseAttributes(EvaporatorType a, System.Collections.Generic.List<string> b, ref int c)
        {


            ReadEnergyTypeFields(a, b, ref c);


            // The field has LookupString(8080) text removed and must then name an enum member
            // exactly. Enum.Parse is case-sensitive and throws ArgumentException otherwise.
            a.predefinedType = (IfcEvaporatorTypeEnum)System.Enum.Parse(typeof(IfcEvaporatorTypeEnum), b[c++].Replace(ResourceStrings.LookupString(8080), ""));

        }




        /// <summary>
        /// Sets only the fields that ParseAttributes reads from the split record text.
        /// </summary>
        internal static EvaporatorType Parse(string strDef)
        {
            EvaporatorType ret = new EvaporatorType();

            int icurr = 0;


            ParseAttributes(ret, UtilityIFC.Options.Split(strDef), ref icurr);


            return ret;
        }




        internal override string STPData()
        {
            // Writes the enum name between fixed resource texts, matching what parsing strips off.
            return base.STPData() + ResourceStrings.LookupString(5656) + predefinedType.ToString() + ResourceStrings.LookupString(8080);

        }


        internal static string EvaporatorKeyWord = ResourceStrings.LookupString(12110);

}
