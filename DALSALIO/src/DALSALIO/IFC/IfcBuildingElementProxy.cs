/*
 * Models a generic building element proxy that parses and writes a trailing predefined-type
 * enumeration after its building-element base fields. The enumeration is tolerant on input: a
 * malformed value is ignored and leaves NOTDEFINED. On output under IFC2x3, values that schema
 * cannot hold as an enumeration are written as an empty field. Baking into the Rhino document
 * happens only when the schema's exportingprops flag is set.
 */
using System;
using System.Collections.Generic;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    public class IfcBuildingElementProxy : IfcBuildingElement
    {
        #region Variable
        internal IfcBuildingElementProxyTypeEnum predefinedTypeValue = IfcBuildingElementProxyTypeEnum.NOTDEFINED;
        internal static string buildingElementProxyKeyword = "IFCBUILDINGELEMENTPROXY";
        #endregion
        #region Properties
        public override string KeyWord { get { return buildingElementProxyKeyword; } }
        public IfcBuildingElementProxyTypeEnum PredefinedType { get { return predefinedTypeValue; } set { predefinedTypeValue = value; } }
        #endregion

        #region Constructor

        internal IfcBuildingElementProxy() { }

        internal IfcBuildingElementProxy(IfcBuildingElementProxy b) : base(b)
        {
            predefinedTypeValue = b.predefinedTypeValue;
        }
        internal IfcBuildingElementProxy(IfcBuildingElement b) : base(b) { }

        /// <summary>
        /// Takes a type object but passes no placement or representation to the base.
        /// </summary>
        internal IfcBuildingElementProxy(IfcProduct container, IfcBuildingElementProxyType type, List<int> genData) : base(container, type, null, genData) { }

        /// <summary>
        /// Public entry point that supplies a fresh, empty genData list.
        /// </summary>
        public IfcBuildingElementProxy(IfcProduct container, IfcRepresentationItem optRep) : this(container, optRep, new List<int>()) { }
        internal IfcBuildingElementProxy(IfcProduct container, IfcRepresentationItem optRep, List<int> genData) : base(container, optRep, genData)
        {
            // Gives unnamed proxies the default name "instance".
            if(string.IsNullOrEmpty(Name)) { Name = "instance"; }
        }
        internal IfcBuildingElementProxy(IfcProduct container, IfcBuildingElementProxyType type, IfcObjectPlacement optPlc, IfcRepresentationItem optRep, List<int> genData) : base(container, type, optPlc, optRep, genData)
        {
        }

        #endregion
        #region Parsing and Output

        internal static void ParseFields(IfcBuildingElementProxy a, List<string> arrFields, ref int ipos)
        {
            IfcBuildingElement.parseFields(a, arrFields, ref ipos);
            string strEl = arrFields[ipos++];
            // Fields without the enumeration start delimiter keep NOTDEFINED. The cursor has
            // already moved past the field either way.
            if (strEl.StartsWith(UtilityIFC.str_Enumeration_start_delimiter))
            {
                try
                {
                    a.predefinedTypeValue = (IfcBuildingElementProxyTypeEnum)System.Enum.Parse(typeof(IfcBuildingElementProxyTypeEnum), strEl.Replace(UtilityIFC.str_Enumeration_start_delimiter, ""));
                }
                catch (Exception) { }
            }
        }

        internal override string STPData()
        {
            // Under IFC2x3, NOTDEFINED, PROVISIONFORVOID and USERDEFINED are written as the empty
            // second-delimiter form, and other values by name. In every other schema the name is
            // always written; for example, NOTDEFINED under a non-2x3 schema becomes comma
            // delimiter, "NOTDEFINED" and end delimiter.
            return base.STPData() + (schema.iSchema == Schema.IFC2x3 && (predefinedTypeValue == IfcBuildingElementProxyTypeEnum.NOTDEFINED || predefinedTypeValue == IfcBuildingElementProxyTypeEnum.PROVISIONFORVOID || predefinedTypeValue == IfcBuildingElementProxyTypeEnum.USERDEFINED) ? UtilityIFC.str_Comma_delimiter2 : (UtilityIFC.str_Comma_delimiter + predefinedTypeValue.ToString() + UtilityIFC.str_Enumeration_end_delimiter));
        }

        internal static IfcBuildingElementProxy Parse(string strDef)
        {
            IfcBuildingElementProxy wi = new IfcBuildingElementProxy();
            int ipos = 0;
            ParseFields(wi, UtilityIFC.Options.ParseStringToFields(strDef), ref ipos);
            return wi;
        }

        #endregion

        internal override List<System.Guid> BakeIntoDocument(double scale, Rhino.DocObjects.Layer layer, bool convertBlocks, ref int errorCode)
        {
            // Returns an empty list without touching errorCode when exportingprops is off.
            if (!schema.exportingprops)
                return new List<System.Guid>();
            return base.BakeIntoDocument(scale, layer, convertBlocks, ref errorCode);
        }
    }
}
