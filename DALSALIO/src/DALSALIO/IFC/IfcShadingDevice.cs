/*
 * Models the IFC shading device occurrence and its type. IfcShadingDevice reads and writes a
 * building element record followed by an optional predefined type, and omits that type under
 * IFC2X3. IfcShadingDeviceType holds the type's enumeration and can create occurrences.
 * genMappedItemElement places the type's first representation map at a plane through a mapped
 * item, then wraps it in a new IfcShadingDevice that refers back to the type. Both Parse methods
 * split the definition into fields and advance one shared position past the base fields before
 * reading the enumeration.
 */
using Rhino;
using Rhino.DocObjects;
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{

    public class IfcShadingDevice : IfcBuildingElement
    {
        internal static string ShadingDeviceKeyWord = "IFCSHADINGDEVICE";
        /// <summary>
        /// IFC2X3 models are written with IfcBuildingElementProxy's keyword instead of
        /// IFCSHADINGDEVICE.
        /// </summary>
        public override string KeyWord => mModel.ExportFlag != Schema.IFC2X3 ? ShadingDeviceKeyWord : IfcBuildingElementProxy.buildingElementProxyKeyword;
        /// <summary>
        /// Defaults to NOTDEFINED through the backing field, which is also what a parsed record
        /// keeps when its token is not dot-wrapped.
        /// </summary>
        public IfcShadingDeviceTypeEnum PredefinedType { get => PredefinedTypeValue; set => PredefinedTypeValue = value; }
        internal IfcShadingDeviceTypeEnum PredefinedTypeValue = IfcShadingDeviceTypeEnum.NOTDEFINED;
        internal IfcShadingDevice()
        { }

        internal IfcShadingDevice(IfcShadingDevice a) : base(a)
        {
            PredefinedType = a.PredefinedType;
        }

        /// <summary>
        /// Creates an occurrence with no type, passing an empty integer list to the base.
        /// </summary>
        public IfcShadingDevice(IfcProduct container, IfcRepresentationItem optRep) : base(container, optRep, new List<int>())
        { }

        /// <summary>
        /// Used by IfcShadingDeviceType.genMappedItemElement, which passes the type itself and a
        /// mapped item as the representation.
        /// </summary>
        internal IfcShadingDevice(IfcProduct container, IfcShadingDeviceType type, IfcRepresentationItem optRep, List<int> intg) : base(container, type, null, optRep, intg)
        {
        }

        internal IfcShadingDevice(IfcProduct container, IfcRepresentationItem optRep, List<int> intg) : base(container, optRep, intg)
        {
        }

        internal static IfcShadingDevice Parse(string strDef)
        {
            IfcShadingDevice ss = new IfcShadingDevice();

            int fieldCount = 0;

            List<string> fields = UtilityIFC.Options.Split(strDef);

            ParseShadingFields(ss, fields, ref fieldCount);

            return ss;

        }

        internal static void ParseShadingFields(IfcShadingDevice a, List<string> fields, ref int pos)
        {

            IfcBuildingElement.parseFields(a, fields, ref pos);
            // The schema check reads UtilityIFC.ModelData, not this object's model, so that global
            // must describe the file being read. Under IFC2X3 no field is consumed and pos stays
            // just past the base fields.
            if(UtilityIFC.ModelData.ExportFlag != Schema.IFC2X3)
            {
                // pos is advanced inside the switch expression, so the case reads the same token
                // again at pos - 1. A "$" or any other token that does not start with a dot leaves
                // PredefinedType at NOTDEFINED.
                switch (fields[pos++][0])
                {
                    case '.':
                        // Substring drops the first and last characters. For ".NOTDEFINED."
                        // (length 12), Substring(1, 10) yields "NOTDEFINED". Enum.Parse throws if
                        // that names no member.
                        a.PredefinedType = (IfcShadingDeviceTypeEnum)Enum.Parse(typeof(IfcShadingDeviceTypeEnum), fields[pos - 1].Substring(1, fields[pos - 1].Length - 2));
                        break;
                    default:
                        break;
                }
            }

        }
        internal override string STPData()
        {
            // NOTDEFINED is written as "$", which Parse reads back as NOTDEFINED through the
            // default case. Under IFC2X3 the proxy record ends with its unset composition type.
            return base.STPData() + (mModel.ExportFlag != Schema.IFC2X3 ? (PredefinedType == IfcShadingDeviceTypeEnum.NOTDEFINED ? ",$" : (",." + PredefinedType.ToString() + ".")) : ",$");
        }
    }

}
internal class IfcShadingDeviceType : DALSALIO.IFC.IfcBuildingElementType
{
    internal static string ShadingDeviceTypeKeyWord = "IFCSHADINGDEVICETYPE";
    public override string KeyWord { get => ShadingDeviceTypeKeyWord; }
    /// <summary>
    /// Set from the constructor argument or by ParseShadingTypeFields, and written by STPData.
    /// </summary>
    public DALSALIO.IFC.IfcShadingDeviceTypeEnum PredefinedType { get => PredefinedTypeValue; set => PredefinedTypeValue = value; }
    internal DALSALIO.IFC.IfcShadingDeviceTypeEnum PredefinedTypeValue = DALSALIO.IFC.IfcShadingDeviceTypeEnum.NOTDEFINED;

    internal IfcShadingDeviceType()
    { }

    internal IfcShadingDeviceType(IfcShadingDeviceType a) : base(a)
    {
        PredefinedType = a.PredefinedType;
    }

    public IfcShadingDeviceType(DALSALIO.IFC.STPModelData m, string name,DALSALIO. IFC.IfcShadingDeviceTypeEnum t) : this(m, name, t, new System.Collections.Generic.List<int>())
    { }


    internal IfcShadingDeviceType(DALSALIO.IFC.STPModelData m, string name, DALSALIO.IFC.IfcShadingDeviceTypeEnum t, System.Collections.Generic.List<int> ints) : base(m, name, ints)
    {
        PredefinedType = t;
    }

    /// <summary>
    /// Requires RepresentationMaps to hold at least one entry, and only index 0 is used. The
    /// transform is built from pln, and genData is passed to the transform, the mapped item and the
    /// new occurrence alike.
    /// </summary>
    internal override DALSALIO.IFC.IfcElement genMappedItemElement(DALSALIO.IFC.IfcProduct container, Rhino.Geometry.Plane pln, System.Collections.Generic.List<int> genData)
    {
        DALSALIO.IFC.IfcCartesianTransformationOperator3D transform = new DALSALIO.IFC.IfcCartesianTransformationOperator3D(mModel, pln, genData);
        DALSALIO.IFC.IfcMappedItem mi = new DALSALIO.IFC.IfcMappedItem(RepresentationMaps[0], transform, genData);
        return new DALSALIO.IFC.IfcShadingDevice(container, this, mi, genData);
    }


    internal static void ParseShadingTypeFields(IfcShadingDeviceType a, System.Collections.Generic.List<string> fields, ref int pos)
    {
        DALSALIO.IFC.IfcBuildingElementType.parseFields(a, fields, ref pos);
        // Unlike the occurrence parser, this always consumes and parses the token. A "$" would not
        // name a member, so Enum.Parse would throw.
        a.PredefinedType = (DALSALIO.IFC.IfcShadingDeviceTypeEnum)System.Enum.Parse(typeof(DALSALIO.IFC.IfcShadingDeviceTypeEnum), fields[pos++].Replace(".", ""));
    }
    internal static IfcShadingDeviceType Parse(string strDef)
    {
        IfcShadingDeviceType ss = new IfcShadingDeviceType();

        int fieldCount = 0;

        System.Collections.Generic.List<string> fields = DALSALIO.IFC.UtilityIFC.Options.Split(strDef);

        ParseShadingTypeFields(ss, fields, ref fieldCount);

        return ss;

    }
    internal override string STPData()
    {
        // The enumeration is always written in dots, including NOTDEFINED, whereas
        // IfcShadingDevice.STPData writes "$" for NOTDEFINED.
        return base.STPData() + ",." + this.PredefinedType.ToString() + ".";
    }
}
