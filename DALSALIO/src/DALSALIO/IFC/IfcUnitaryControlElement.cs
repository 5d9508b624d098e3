using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Occurrence of a unitary control element; whether its own keyword and trailing field appear
    /// depends on mModel.ExportFlag.
    /// </summary>
    public class IfcUnitaryControlElement : IfcDistributionControlElement
    {
        internal static string ControlElementKeyword = ResourceStrings.LookupString(30832);


        internal IfcUnitaryControlElementTypeEnum ControlElementKind = IfcUnitaryControlElementTypeEnum.NOTDEFINED;


        public override string KeyWord
        {
            get
            {
                if (mModel.ExportFlag != 0)
                {
                    return ControlElementKeyword;
                }
                // With mModel.ExportFlag zero the record is written under the parent keyword, and STPData
                // adds no extra field to match.
                return IfcDistributionControlElement.ControlElementKeyWord;
            }
        }


        internal IfcUnitaryControlElement(IfcUnitaryControlElement source)
            : base(source)
        {
            ControlElementKind = source.ControlElementKind;
        }

        internal IfcUnitaryControlElement()
        {
        }

        internal IfcUnitaryControlElement(IfcProduct product, global::IfcUnitaryControlElementType type, IfcRepresentationItem representation, IfcDistributionSystem distributionSystem, List<int> references)
            : base(product, type, representation, distributionSystem, references)
        {
        }

        internal static void ParseFieldsInto(IfcUnitaryControlElement entity, List<string> fields, ref int index)
        {
            IfcDistributionControlElement.parseFields(entity, fields, ref index);
            string text = fields[index++];
            // Only a field beginning with the enumeration delimiter is parsed; any other value
            // keeps NOTDEFINED.
            if (text.StartsWith(ResourceStrings.LookupString(8080)))
            {
                // Removing every delimiter leaves the bare name; a name outside the enumeration
                // makes Enum.Parse throw.
                entity.ControlElementKind = (IfcUnitaryControlElementTypeEnum)Enum.Parse(typeof(IfcUnitaryControlElementTypeEnum), text.Replace(ResourceStrings.LookupString(8080), ""));
            }
        }


        internal static IfcUnitaryControlElement Parse(string strDef)
        {
            IfcUnitaryControlElement entity = new IfcUnitaryControlElement();
            int index = 0;
            ParseFieldsInto(entity, UtilityIFC.Options.Split(strDef), ref index);
            return entity;
        }

        internal override string STPData()
        {
            string baseData = base.STPData();
            string text = baseData;
            // Three cases: mModel.ExportFlag zero adds nothing, NOTDEFINED adds a fixed string, any other
            // kind adds the delimited name.
            string text2 = ((mModel.ExportFlag != 0) ? (ControlElementKind.Equals(IfcUnitaryControlElementTypeEnum.NOTDEFINED) ? ResourceStrings.LookupString(6051) : (ResourceStrings.LookupString(5656) + ControlElementKind.ToString() + ResourceStrings.LookupString(8080))) : "");
            return text + text2;
        }
    }
}
