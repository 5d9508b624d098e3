using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcTubeBundle : IfcEnergyConversionDevice
{
    internal static string TubeBundleKeyword = ResourceStrings.LookupString(31156);


    internal IfcTubeBundleTypeEnum TubeBundleKind = IfcTubeBundleTypeEnum.NOTDEFINED;


    public override string KeyWord
    {
        get
        {
            // When mModel.ExportFlag is zero the base keyword is written instead, and STPData omits the
            // extra field, keeping keyword and field count consistent.
            if (mModel.ExportFlag != 0)
            {
                return TubeBundleKeyword;
            }
            return base.KeyWord;
        }
    }


    internal IfcTubeBundle()
    {
    }


    internal IfcTubeBundle(IfcTubeBundle source)
        : base(source)
    {
        TubeBundleKind = source.TubeBundleKind;
    }


    internal IfcTubeBundle(IfcProduct product, IfcTubeBundleType type, IfcRepresentationItem representation, IfcDistributionSystem distributionSystem, List<int> references)
        : base(product, type, representation, distributionSystem, references)
    {
    }

    internal static void ParseFieldsInto(IfcTubeBundle entity, List<string> fields, ref int index)
    {
        // Base fields come first; the index then points at the optional predefined-type field.
        IfcEnergyConversionDevice.ReadEnergyDeviceFields(entity, fields, ref index);
        string text = fields[index++];
        // Only a value starting with '.' is an enumeration literal; anything else leaves the kind
        // at NOTDEFINED. An empty field would throw here.
        if (text[0] == '.')
        {
            entity.TubeBundleKind = (IfcTubeBundleTypeEnum)Enum.Parse(typeof(IfcTubeBundleTypeEnum), text.Trim('.'));
        }
    }

    internal static IfcTubeBundle Parse(string strDef)
    {
        IfcTubeBundle entity = new IfcTubeBundle();
        int index = 0;
        ParseFieldsInto(entity, UtilityIFC.Options.Split(strDef), ref index);
        return entity;
    }

    internal override string STPData()
    {
        // No trailing field when mModel.ExportFlag is zero; NOTDEFINED is written with a separate fixed
        // string rather than as a literal.
        return base.STPData() + ((mModel.ExportFlag == 0) ? "" : ((!(TubeBundleKind == IfcTubeBundleTypeEnum.NOTDEFINED)) ? (ResourceStrings.LookupString(5656) + TubeBundleKind.ToString() + ResourceStrings.LookupString(8080)) : ResourceStrings.LookupString(6051)));
    }
}
