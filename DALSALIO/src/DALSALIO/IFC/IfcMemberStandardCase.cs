/*
 * Represents a member entity that reads and writes the same attributes as its base member but
 * picks its STEP keyword from the export schema and model view. Parsing splits a definition into
 * fields and passes them all to the member attribute reader, so the field order is the base
 * member's. The public constructors pass an empty list as the last argument to the base
 * constructors.
 */
using Rhino.Geometry;
using System.Collections.Generic;

using DALSALIO.Forms;


namespace DALSALIO.IFC
{

    public class IfcMemberStandardCase : IfcMember
    {

        #region "Properties"

        public override string KeyWord
        {
            get
            {
                // The standard-case keyword is used only when the export schema is not IFC2x3 and
                // a model view is assigned; under IFC2x3, or with no view assigned, the base
                // member keyword is written.
                if (mModel.ExportFlag != Schema.IFC2x3 && mModel.CurrentModelView != ModelView.NotAssigned) return MemberStandardCaseKeyWord;
                return base.KeyWord;
            }
        }

        #endregion

        #region Constructors
        internal IfcMemberStandardCase() { }

        internal IfcMemberStandardCase(IfcMemberStandardCase a) : base((IfcMember)a) { }

        public IfcMemberStandardCase(IfcProduct container, IfcMemberType type, Line l, Rhino.Geometry.Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings)
            : this(container, type, l, orient, ip, clippings, new List<int>())
        { }

        /// <summary>
        /// Unlike the Line overload, this one calls the base constructor directly rather than going
        /// through the internal Arc overload.
        /// </summary>
        public IfcMemberStandardCase(IfcProduct container, IfcMemberType type, Arc a, Rhino.Geometry.Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings)
          : base(container, type, a, orient, ip, clippings, new List<int>())
        { }

        internal IfcMemberStandardCase(IfcProduct a, IfcMemberType b, Line c, Rhino.Geometry.Vector3d d, IfcCardinalPointReference e, List<Plane> f, List<int> g) : base(a, b, c, d, e, f, g) { }

        internal IfcMemberStandardCase(IfcProduct a, IfcMemberType b, Arc c, Rhino.Geometry.Vector3d d, IfcCardinalPointReference e, List<Plane> f, List<int> g) : base(a, b, c, d, e, f, g) { }
        #endregion

        #region "STEP Functions"

        /// <summary>
        /// Parse starts from an empty instance with a field index of zero, and ParseFields moves
        /// that index forward as it consumes fields.
        /// </summary>
        internal static IfcMemberStandardCase Parse(string strDef)
        {
            IfcMemberStandardCase ifc = new IfcMemberStandardCase();

            int num = 0;
            IfcMemberStandardCase.ParseFields(ifc, UtilityIFC.Options.Split(strDef), ref num);

            return ifc;
        }

        internal static void ParseFields(IfcMemberStandardCase a, List<string> fields, ref int d)
        {
            IfcMember.ParseAttributes(a, fields, ref d);
        }
        #endregion

        #region "Data"
        internal static string MemberStandardCaseKeyWord = "IFCMEMBERSTANDARDCASE";
        #endregion
    }

}
