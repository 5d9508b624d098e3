/*
 * IFC spatial zone with a predefined type, which is read after the base spatial element fields and
 * always written back. It cannot be built under IFC2x3.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcSpatialZone : IfcSpatialElement
    {
        public override string KeyWord { get { return StpKeyWord; } }

        internal IfcSpatialZoneTypeEnum PredefinedTypeValue = IfcSpatialZoneTypeEnum.NOTDEFINED;
        public IfcSpatialZoneTypeEnum PredefinedType { get { return PredefinedTypeValue; } set { PredefinedTypeValue = value; } }

        protected IfcSpatialZone() : base() { }
        protected IfcSpatialZone(IfcSpatialZone p) : base(p) { PredefinedTypeValue = p.PredefinedTypeValue; }

        internal IfcSpatialZone(IfcSpatialStructureElement s, string name, IfcSpatialZoneType t, IfcRepresentationItem representation, List<int> genData)
            : base(s.Model, name, representation, genData)
        {
            // The check runs after the base constructor has already run with the model.
            if (Model.mSchema == Schema.IFC2x3)
                throw new Exception("IfcSpatialZone does not exist in IFC2x3.");
            SetTypeObject(t);
        }

        /// <summary>
        /// The long name is read first; after the '.' check, the enum is parsed from the next
        /// field, with its dots removed.
        /// </summary>
        protected static void parseFields(IfcSpatialZone s, List<string> arrFields, ref int ipos)
        {
            // The base fields leave ipos on the predefined type field. A field without a leading
            // '.' keeps NOTDEFINED.
            IfcSpatialElement.parseFields(s, arrFields, ref ipos);
            string t = arrFields[ipos++];
            if (t[0] == '.')
                s.PredefinedTypeValue = (IfcSpatialZoneTypeEnum)Enum.Parse(typeof(IfcSpatialZoneTypeEnum), t.Replace(".", ""));
        }

        /// <summary>
        /// Unlike IfcSpace, NOTDEFINED is written as an enum value here and never as IFC.NOTDEF.
        /// </summary>
        internal override string STPData()
        {
            return base.STPData() + ",." + PredefinedTypeValue.ToString() + ".";
        }

        internal static IfcSpatialZone Parse(string strDef)
        {
            IfcSpatialZone s = new IfcSpatialZone();
            int ipos=0;
			parseFields(s, UtilityIFC.Options.SplitFields(strDef), ref ipos);
            return s;
        }

        internal static string StpKeyWord = "IFCSPATIALZONE";
    }
}
