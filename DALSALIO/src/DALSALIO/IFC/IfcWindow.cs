using System;
using System.Collections.Generic;
using Rhino.Geometry;
namespace DALSALIO.IFC
{
    /// <summary>
    /// Implementation of IfcWindow entity.
    /// <para>The IfcWindow describes the occurrence of a window. Windows are used to let light and air into the building and to allow for a view to the outside.</para>
    /// </summary>
    public class IfcWindow : IfcBuildingElement
    {
        internal double OverallWidth;
        internal double OverallHeight;
        internal IfcWindowTypeEnum PredefinedTypeValue = IfcWindowTypeEnum.NOTDEFINED;
        internal IfcWindowTypePartitioningEnum PartitioningType = IfcWindowTypePartitioningEnum.NOTDEFINED;
        /// <summary>
        /// This initial value is the "unset" sentinel. STPData compares against it to decide
        /// between writing the name and writing an empty token.
        /// </summary>
        internal string CustomTypeName = ResourceStrings.LookupString(6139);
        /// <summary>
        /// Keyword for adding to IFC STEP data.
        /// </summary>
        public override string KeyWord
        {
            get { return WindowKeyWord; }
        }
        /// <summary>
        /// <para>Identifies the predefined types of a window element from which the type required may be set.</para>
        /// <para>CorrespondingIfcEntities: IfcWindow. - , IfcWindowStandardCase - IfcWindowLiningProperties - , IfcWindowPanelProperties - </para>
        /// </summary>
        public IfcWindowTypeEnum PredefinedType
        {
            get { return PredefinedTypeValue; }
            set { PredefinedTypeValue = value; }
        }
        internal IfcWindow() : base() { }

        internal IfcWindow(IfcWindow a) : base(a)
        {
            this.OverallWidth = a.OverallWidth;
            this.OverallHeight = a.OverallHeight;
            this.PredefinedTypeValue = a.PredefinedTypeValue;
            this.PartitioningType = a.PartitioningType;
            this.CustomTypeName = a.CustomTypeName;
        }

        /// <summary>
        /// Constructs a nonpredefined instance. ObjectType will be "USERDEFINED".
        /// </summary>
        /// <param name="container">The IfcProduct containing the instance.</param>
        /// <param name="optRep">The representation of the instance. Null allowed.</param>
        public IfcWindow(IfcProduct container, IfcRepresentationItem optRep) :
            base(container, optRep, new List<int>()) { }

        internal IfcWindow(IfcProduct a, IfcWindowType b, IfcRepresentationItem c,
            List<int> d) : base(a, b, null, c, d)
        {
        }
        internal IfcWindow(IfcProduct a, IfcRepresentationItem b,
            List<int> c) : base(a, b, c)
        {
        }
        /// <summary>
        /// Only the width and height are taken. The plane c is not used, and the container is taken
        /// from the related structure of a.
        /// </summary>
        internal IfcWindow(IfcBuildingElement a, IfcWindowType b, Plane c, double d, double e,
            List<int> f) : base(a.containedIn.RelatingStructure, b, null, f)
        {
            this.OverallWidth = d;
            this.OverallHeight = e;
        }

        internal static IfcWindow Parse(string strDef)
        {
            int pos;
            IfcWindow rv = new IfcWindow();

            for (pos = 0; pos < 1; pos++)
                ReadFields(rv, UtilityIFC.Options.Split(strDef), ref pos);

            return rv;
        }
        /// <summary>
        /// Width and height are always read. With the IFC2x3 schema reading stops there, because
        /// those files carry no type, partitioning or custom name fields. This must stay in step
        /// with STPData.
        /// </summary>
        internal static void ReadFields(IfcWindow a, List<string> b, ref int c)
        {
        string d;
            IfcBuildingElement.parseFields(a, b, ref c);
            a.OverallWidth = UtilityIFC.Options.ParseReal(b[c++]);
            a.OverallHeight = UtilityIFC.Options.ParseReal(b[c++]);
            if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3) return;
            // A field without the enum prefix keeps the default NOTDEFINED. c still advances, so
            // the following fields stay aligned.
            if ((d = b[c++]).StartsWith(ResourceStrings.LookupString(8080)))
                a.PredefinedTypeValue = (IfcWindowTypeEnum)System.Enum.Parse(typeof(IfcWindowTypeEnum), d.Replace(ResourceStrings.LookupString(8080), ""));

            if ((d = b[c++]).StartsWith(ResourceStrings.LookupString(8080)))
                a.PartitioningType = (IfcWindowTypePartitioningEnum)System.Enum.Parse(typeof(IfcWindowTypePartitioningEnum), d.Replace(ResourceStrings.LookupString(8080), ""));
            // Stored as the raw field text, so a quoted name keeps its quotes unless the writer's
            // tokens account for them.
            a.CustomTypeName = b[c++];
        }
        /// <summary>
        /// For schemas after IFC2x3, three fields follow: predefined type, partitioning type, and
        /// the custom name. The name is written only when it differs from the sentinel; otherwise a
        /// fixed token is written.
        /// </summary>
        internal override string STPData()
        {
            return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(OverallWidth) +
                ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(OverallHeight) + (ModelContext.ExportFlag == Schema.IFC2x3 ? "" :
                (ResourceStrings.LookupString(5656) + PredefinedTypeValue  + ResourceStrings.LookupString(10662) + PartitioningType + (CustomTypeName != ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(5661) + CustomTypeName + ResourceStrings.LookupString(6137) : ResourceStrings.LookupString(11119))
                ));
        }
        internal static string WindowKeyWord = ResourceStrings.LookupString(31334);
    }
}
