/*
 * Reads and writes a boiler element as STEP data, with an optional predefined type after the
 * inherited element fields. The global Constants.TYPICAL_FACADE.STEPReadOnlyFile flag drives both
 * KeyWord and STPData. When it is set, the boiler is written under the generic energy conversion
 * device keyword and the predefined type field is left out, so the keyword and the field count
 * stay consistent.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcBoiler : IfcEnergyConversionDevice
    {
        public override string KeyWord
        {
            get { return Constants.TYPICAL_FACADE.STEPReadOnlyFile ? IfcEnergyConversionDevice.EnergyConversionDeviceKeyWord : boilerKeyWord; }
        }

        /// <summary>
        /// Gets or sets predifined type
        /// </summary>
        internal IfcBoilerTypeEnum predefinedType = IfcBoilerTypeEnum.NOTDEFINED;

        /// <summary>
        /// Copy ctor
        /// </summary>
        internal IfcBoiler(IfcBoiler c)
            : base(c)
        {
            predefinedType = c.predefinedType;
        }

        /// <summary>
        /// Default ctor
        /// </summary>
        internal IfcBoiler()
            : base()
        {
        }

        /// <summary>
        /// Copy/Placement ctor
        /// </summary>
        internal IfcBoiler(IfcProduct t, BoilerType dotp, IfcRepresentationItem rp, IfcDistributionSystem g, List<int> genData)
            : base(t, dotp, rp, g, genData)
        {
        }

        internal static void ParseFields(IfcBoiler d, List<String> arrFields, ref int ipos)
        {
            IfcElement.parseFields(d, arrFields, ref ipos);

            String a = arrFields[ipos++];

            // The field is always consumed, but only a value marked as an enumeration is parsed;
            // anything else, such as Constants.DOLLAR_STRING, leaves predefinedType at NOTDEFINED.
            if (a.StartsWith(Constants.ENUMERATION_START))
                d.predefinedType = (IfcBoilerTypeEnum)Enum.Parse(typeof(IfcBoilerTypeEnum), a.Replace(Constants.ENUMERATION_START, ""));
        }

        internal static IfcBoiler Parse(String strDef)
        {
            IfcBoiler d = new IfcBoiler();

            int ipos = 0;

            ParseFields(d, UtilityIFC.Options.GetParams(strDef), ref ipos);

            return d;
        }

        internal override String STPData()
        {
            // NOTDEFINED is written as Constants.DOLLAR_STRING, the same unset form that
            // ParseFields skips.
            return base.STPData() +
                (Constants.TYPICAL_FACADE.STEPReadOnlyFile ? "" : 
                (predefinedType == IfcBoilerTypeEnum.NOTDEFINED ? "," + Constants.DOLLAR_STRING :
                "," + Constants.ENUMERATION_START + predefinedType.ToString() + Constants.ENUMERATION_START));
        }

        internal static string boilerKeyWord = "IFCBOILER";
    }
}
