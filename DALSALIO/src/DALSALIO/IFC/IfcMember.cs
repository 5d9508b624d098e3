/*
 * Reads and writes a structural member element as a STEP (Part 21) instance, and bakes its
 * geometry into a Rhino document. Parse splits the definition into attribute strings. The base
 * building-element fields are read first, then one optional predefined-type enumeration, which is
 * read only when the schema is not IFC2x3. STPData writes the same order back: the base data, then
 * the type token. The geometric constructors hand curve, line or arc placements straight to the
 * base class, and BakeRepresentation draws the representation as an extrusion.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcMember : IfcBuildingElement
    {
        internal static string KeywordText = ResourceStrings.LookupString(22612);
        public override string KeyWord => KeywordText;

        /// <summary>
        /// Stays NOTDEFINED unless a parsed or assigned value replaces it; STPData writes
        /// NOTDEFINED as "$" rather than as an enumeration token.
        /// </summary>
        internal IfcMemberTypeEnum memberKind = IfcMemberTypeEnum.NOTDEFINED;
        internal IfcMemberTypeEnum PredefinedType
        {
            get { return memberKind; }
            set { memberKind = value; }
        }

        internal IfcMember()
        {
        }
        internal IfcMember(IfcMember m) : base(m)
        {
            memberKind = m.memberKind;
        }
        /// <summary>
        /// Gives the member an empty owners list.
        /// </summary>
        public IfcMember(IfcProduct container, IfcRepresentationItem optRep) : this(container, optRep, new List<int>())
        {
        }
        internal IfcMember(IfcProduct container, IfcRepresentationItem optRep, List<int> owners) : base(container, optRep, owners)
        {
        }
        internal IfcMember(IfcProduct container, IfcMemberType type, IfcRepresentationItem optRep, List<int> owners) :
            base(container, type, (IfcObjectPlacement)null, optRep, owners)
        {
        }
        /// <summary>
        /// Takes its tolerance from the container's model context, so the container must already
        /// have a ModelContext.
        /// </summary>
        public IfcMember(IfcProduct container, IfcMemberType type, Rhino.Geometry.Curve c, Rhino.Geometry.Vector3d orient, IfcCardinalPointReference ip, List<Rhino.Geometry.Plane> clippings) :
            this(container, type, c, orient, ip, clippings, container.ModelContext.Tolerance, new List<int>())
        {
        }
        internal IfcMember(IfcProduct container, IfcMemberType type, Rhino.Geometry.Curve c, Rhino.Geometry.Vector3d orient, IfcCardinalPointReference ip, List<Rhino.Geometry.Plane> clippings, double tol, List<int> owners) :
            base(container, type, c, orient, ip, clippings, tol, owners)
        {
        }
        internal IfcMember(IfcProduct container, IfcMemberType type, Rhino.Geometry.Line line, Rhino.Geometry.Vector3d orient, IfcCardinalPointReference ip, List<Rhino.Geometry.Plane> clippings) :
            base(container, type, line, orient, ip, clippings, new List<int>())
        {
        }
        internal IfcMember(IfcProduct container, IfcMemberType type, Rhino.Geometry.Arc arc, Rhino.Geometry.Vector3d orient, IfcCardinalPointReference ip, List<Rhino.Geometry.Plane> clippings) :
            base(container, type, arc, orient, ip, clippings, new List<int>())
        {
        }
        internal IfcMember(IfcProduct container, IfcMemberType type, Rhino.Geometry.Arc arc, Rhino.Geometry.Vector3d orient, IfcCardinalPointReference ip, List<Rhino.Geometry.Plane> clippings, List<int> owners) :
            base(container, type, arc, orient, ip, clippings, owners)
        {
        }
        internal IfcMember(IfcProduct container, IfcMemberType type, Rhino.Geometry.Line line, Rhino.Geometry.Vector3d orient, IfcCardinalPointReference ip, List<Rhino.Geometry.Plane> clippings, List<int> owners) :
            base(container, type, line, orient, ip, clippings, owners)
        {
        }

        internal static IfcMember Parse(string strDef)
        {
            IfcMember m = new IfcMember();
            int pos = 0;
            // Attributes are indexed from zero, and pos moves forward as each parser consumes its
            // fields.
            ParseAttributes(m, UtilityIFC.Options.SplitLineIntoSegments(strDef), ref pos);
            return m;
        }

        internal static void ParseAttributes(IfcMember t, List<string> attributes, ref int pos)
        {
            IfcBuildingElement.parseFields(t, attributes, ref pos);
            // This checks the global model data's schema, not this instance's ModelContext. In
            // IFC2x3 pos is left just after the base fields and memberKind stays NOTDEFINED.
            if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
                return;
            string part21value = attributes[pos++];
            // Only a dotted enumeration token is parsed: ".X." becomes "X" via Substring(1, Length
            // - 2). A "$" leaves NOTDEFINED. A name not in IfcMemberTypeEnum makes Enum.Parse
            // throw ArgumentException.
            if (part21value[0] == '.')
                t.memberKind = (IfcMemberTypeEnum)Enum.Parse(typeof(IfcMemberTypeEnum), part21value.Substring(1, part21value.Length - 2));
        }

        internal override string STPData()
        {
            // For example, a kind of X gives base data + ",.X.", NOTDEFINED gives base data +
            // ",$", and IFC2x3 adds nothing.
            return base.STPData() + (ModelContext.ExportFlag == Schema.IFC2x3 ? "" :
                memberKind == IfcMemberTypeEnum.NOTDEFINED ? ",$" : ",." + memberKind.ToString() + ".");
        }

        internal override List<Guid> BakeRepresentation(IfcProductRepresentation rep, Rhino.Geometry.Transform xform, double tol, Rhino.DocObjects.ObjectAttributes attributes, bool substituteMaterials, ref int projGeomSurfaceCount)
        {
            // Passes the tolerance and transform in the order DrawRepAsExtrusion takes, with a
            // fixed false flag.
            return DrawRepAsExtrusion(rep, tol, xform, attributes, substituteMaterials, false, ref projGeomSurfaceCount);
        }
    }
}
