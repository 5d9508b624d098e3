/*
 * Represents a feature addition that carries a projection type, read from and written to a STEP
 * record. Parse splits the record and hands the fields to ParseProjectionFields, which reads the
 * inherited fields first and then, outside IFC2X3, one more enumeration field. STPData appends
 * that field under the same schema rule. BakeIntoDocument produces no Rhino objects for this
 * element.
 */
using System;
using System.Collections.Generic;

using UB = DALSALIO.IFC.UtilityIFC;

namespace DALSALIO.IFC
{
    public class IfcProjectionElement : IfcFeatureElementAddition
    {
        internal IfcProjectionElementTypeEnum ProjectionType = IfcProjectionElementTypeEnum.NOTDEFINED;

        internal IfcProjectionElement() { }

        internal IfcProjectionElement(IfcProjectionElement r) : base(r)
        {
            ProjectionType = r.ProjectionType;
        }

        internal static IfcProjectionElement Parse(string strDef)
        {
            IfcProjectionElement ip = new IfcProjectionElement(); int icnt = 0;
            ParseProjectionFields(ip, UB.Options.SplitStepFields(strDef), ref icnt);
            return ip;
        }

        internal static void ParseProjectionFields(IfcProjectionElement ip, List<string> lst, ref int icnt)
        {
            IfcFeatureElementAddition.parseFields(ip, lst, ref icnt);
            // The type is read only when the shared model data is not IFC2X3. Under IFC2X3 the
            // counter stays just past the inherited fields.
            if (UB.ModelData.ExportFlag != Schema.IFC2X3)
            { ip.ProjectionType = (IfcProjectionElementTypeEnum)Enum.Parse(typeof(IfcProjectionElementTypeEnum), lst[icnt++].Replace(ResourceStrings.LookupString(8080), "")); }
        }

        internal override string STPData()
        {
            // Outside IFC2X3, NOTDEFINED writes a fixed resource string and any other value is
            // wrapped between two resource strings; under IFC2X3 nothing is appended. The flag
            // here comes from ModelContext, while parsing reads UB.ModelData.
            return base.STPData() + ( ModelContext.ExportFlag != Schema.IFC2X3 ? (ProjectionType == IfcProjectionElementTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + ProjectionType + ResourceStrings.LookupString(8080)) : "");
        }

        internal static string ProjectionElementKeyWord = ResourceStrings.LookupString(23910);
        public override string KeyWord { get { return ProjectionElementKeyWord; } }

        internal override List<Guid> BakeIntoDocument(double scale, Rhino.DocObjects.Layer parent_layer, bool preview, ref int version)
        {
            return new List<Guid>();
        }
    }
}
