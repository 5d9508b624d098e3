/*
 * Type object for building element proxies, parsed from and written to STEP fields with a trailing
 * predefined-type enumeration. For IFC2x3 the constructor remaps any value other than USERDEFINED
 * or NOTDEFINED to USERDEFINED and keeps the original name in ElementTypeName.
 * genMappedItemElement creates a proxy instance placed by a local placement relative to the
 * container. That instance shares the type's first representation map.
 */
using System.Collections.Generic;
using System;

namespace DALSALIO.IFC
{
    public class IfcBuildingElementProxyType : IfcBuildingElementType
    {
        public IfcBuildingElementProxyTypeEnum PredefinedType { get { return predefinedTypeValue; } set { predefinedTypeValue = value; } }
        internal IfcBuildingElementProxyTypeEnum predefinedTypeValue = IfcBuildingElementProxyTypeEnum.NOTDEFINED;
        internal static string buildingElementProxyTypeKeyword = "IFCBUILDINGELEMENTPROXYTYPE";
        public override string KeyWord { get { return buildingElementProxyTypeKeyword; } }

        #region Constructor
        internal IfcBuildingElementProxyType() {}
        internal IfcBuildingElementProxyType(IfcBuildingElementProxyType b) : base(b)
        {
            predefinedTypeValue = b.predefinedTypeValue;
        }

        /// <summary>
        /// Public entry point that supplies a fresh, empty genData list.
        /// </summary>
        public IfcBuildingElementProxyType(STPModelData m, string name, IfcBuildingElementProxyTypeEnum type) : this(m, name, type, new List<int>()) { }
        internal IfcBuildingElementProxyType(STPModelData m, string name, IfcBuildingElementProxyTypeEnum type, List<int> genData) : base(m, name, genData)
        {
            predefinedTypeValue = type;
            if(m.iSchema == Schema.IFC2x3)
            {
                // Example: under IFC2x3, PROVISIONFORVOID with ElementTypeName still equal to the
                // dollar sign stores ElementTypeName "PROVISIONFORVOID" and predefined type
                // USERDEFINED. A name already set is kept, but the type is still forced to
                // USERDEFINED.
                if(type != IfcBuildingElementProxyTypeEnum.USERDEFINED && type != IfcBuildingElementProxyTypeEnum.NOTDEFINED)
                {
                    if(ElementTypeName == UtilityIFC.str_Dollar_sign) { ElementTypeName = type.ToString(); }
                    predefinedTypeValue = IfcBuildingElementProxyTypeEnum.USERDEFINED;
                }
            }
        }
        #endregion

        #region parse and output

        internal static void ParseFields(IfcBuildingElementProxyType t, List<string> arrFields, ref int ipos)
        {
            IfcBuildingElementType.parseFields(t, arrFields, ref ipos);
            try
            {
                // ipos is incremented before indexing, so the cursor advances even when the field
                // is missing or the name is unknown. Both failures are swallowed and leave
                // NOTDEFINED.
                t.predefinedTypeValue = (IfcBuildingElementProxyTypeEnum)System.Enum.Parse(typeof(IfcBuildingElementProxyTypeEnum), arrFields[ipos++].Replace(UtilityIFC.str_Enumeration_start_delimiter, ""));
            }
            catch(Exception) {}
        }

        internal static IfcBuildingElementProxyType Parse(string strDef)
        {
            IfcBuildingElementProxyType bt = new IfcBuildingElementProxyType();
            int ipos = 0;
            ParseFields(bt, UtilityIFC.Options.ParseStringToFields(strDef), ref ipos);
            return bt;
        }

        internal override string STPData()
        {
            // The enumeration name is always written, including NOTDEFINED.
            return base.STPData() + UtilityIFC.str_Comma_delimiter + predefinedTypeValue.ToString() + UtilityIFC.str_Enumeration_end_delimiter;
        }

        #endregion

        internal override IfcElement genMappedItemElement(IfcProduct container, Rhino.Geometry.Plane pln, List<int> genData)
        {
            // Position comes from a local placement relative to the container. The mapped item
            // itself gets no transformation operator, unlike the part type, and RepresentationMaps
            // must not be empty.
            var lpl = new IfcLocalPlacement(schema, container, null, pln, genData);
            return new IfcBuildingElementProxy(container, this, lpl, new IfcMappedItem(RepresentationMaps[0], genData), genData);
        }

    }
}
