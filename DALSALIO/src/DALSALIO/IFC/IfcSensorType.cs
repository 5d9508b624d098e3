/*
 * Reads and writes the IFC sensor type record. Parse splits a STEP definition into fields. The
 * distribution-control-element-type parser consumes its own fields through the shared position
 * counter, and then one predefined-type enumeration is read. STPData appends that enumeration
 * after the base text in the same order.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcSensorType : IfcDistributionControlElementType
    {
        internal static string SensorKeyWord = "IFCSENSORTYPE";
        public override string KeyWord { get => SensorKeyWord; }

        internal IfcSensorTypeEnum PredefinedType { get => PredefinedTypeValue; set => PredefinedTypeValue = value; }
        internal IfcSensorTypeEnum PredefinedTypeValue = IfcSensorTypeEnum.NOTDEFINED;

        internal IfcSensorType()
        { }

        internal IfcSensorType(IfcSensorType a) : base(a)
        {
            PredefinedType = a.PredefinedType;
        }

        /// <summary>
        /// The public constructor passes an empty integer list to the full constructor.
        /// </summary>
        public IfcSensorType(STPModelData m, string name, IfcSensorTypeEnum t) : this(m, name, t, new List<int>())
        { }


        internal IfcSensorType(STPModelData m, string name, IfcSensorTypeEnum t, List<int> ints) : base(m, name, ints)
        {
            PredefinedType = t;
        }



        internal static void ParseSensorFields(IfcSensorType a, List<string> fields, ref int pos)
        {
            IfcDistributionControlElementType.parseFields(a, fields, ref pos);
            // The token arrives wrapped in dots, such as ".NOTDEFINED.", and Replace strips them.
            // Enum.Parse throws if the remaining text names no member, for example an unset "$".
            a.PredefinedType = (IfcSensorTypeEnum)Enum.Parse(typeof(IfcSensorTypeEnum), fields[pos++].Replace(".", ""));
        }
        internal static IfcSensorType Parse(string strDef)
        {
            IfcSensorType ss = new IfcSensorType();

            int fieldCount = 0;

            List<string> fields = UtilityIFC.Options.Split(strDef);

            ParseSensorFields(ss, fields, ref fieldCount);

            return ss;

        }
        internal override string STPData()
        {
            // The enumeration is always written in dots, even NOTDEFINED, so ParseSensorFields can
            // read it back.
            return base.STPData() + ",." + this.PredefinedType.ToString() + ".";
        }
    }
}
