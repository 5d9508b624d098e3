/*
 * Defines the covering element and its type as STEP entities, each read from split record fields
 * and written back by STPData in the same order. An IfcCovering's predefined type comes after its
 * building-element fields; an unset value is read from and written as NULL. Two relationship
 * fields tie a covering to the spaces or element it covers. Destruct detaches the covering from
 * both before the base teardown runs, and repair uses the covered element to fill in a missing
 * container. The type class can create a covering instance placed through a mapped item built from
 * its first representation map.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public class IfcCovering : IfcBuildingElement
    {
        // Space boundaries this covering provides (inverse of IfcRelSpaceBoundary).
        internal List<IfcRelSpaceBoundary> providesBoundary = new List<IfcRelSpaceBoundary>();
        /// <summary>
        /// Relationship listing this covering against spaces; Destruct removes this covering's
        /// StepId from its CoveringIds.
        /// </summary>
        internal IfcRelCoversSpaces CoversSpaces;
        /// <summary>
        /// Relationship to the covered element; repair reads RelatingElementId from it, and
        /// Destruct asks it to drop this covering.
        /// </summary>
        internal IfcRelCoversBldgElements CoversBuildingElements;

        public override string KeyWord
        {
            get { return CoveringKeyword; }
        }

        public IfcCoveringTypeEnum PredefinedType
        {
            get { return PredefinedTypeValue; }
            set { PredefinedTypeValue = value; }
        }

        /// <summary>
        /// Stays NOTDEFINED unless set, and STPData writes NOTDEFINED as NULL.
        /// </summary>
        internal IfcCoveringTypeEnum PredefinedTypeValue = IfcCoveringTypeEnum.NOTDEFINED;

        internal IfcCovering() { }
        /// <summary>
        /// Apart from the predefined type, this constructor sets none of the relationship fields,
        /// so a copy starts detached from spaces and elements.
        /// </summary>
        internal IfcCovering(IfcCovering covering) : base(covering)
        {
            PredefinedTypeValue = covering.PredefinedTypeValue;
        }
        public IfcCovering(IfcProduct container, IfcRepresentationItem optRep) : base(container, optRep, new List<int>()) { }
        internal IfcCovering(IfcProduct container, IfcRepresentationItem optRep, List<int> genData) : base(container, optRep, genData) { }
        internal IfcCovering(IfcProduct container, IfcCoveringType coveringType, IfcRepresentationItem optRep, List<int> genData) : base(container, coveringType, (IfcObjectPlacement)null, optRep, genData) { }
        /// <summary>
        /// The plane starts as WorldXY and is passed by ref to getAreaProfile, which may change it;
        /// setStandardCase then builds the body from that same plane with the thickness, reverse
        /// flag and cut planes.
        /// </summary>
        internal IfcCovering(IfcProduct container, IfcCoveringType coveringType, Polyline boundary, double thickness, bool reverse, List<Plane> cutPlanes, List<int> genData) : base(container, coveringType, (IfcRepresentationItem)null, genData)
        {
            Plane plane = Plane.WorldXY;
            IfcProfileDef profile = getAreaProfile(ModelContext, ResourceStrings.LookupString(14216), boundary, thickness, false, Vector3d.Unset, genData, ref plane);
            setStandardCase(profile, coveringType, thickness, reverse, plane, cutPlanes, genData);
        }

        internal static IfcCovering Parse(string strDef)
        {
            IfcCovering covering = new IfcCovering(); int pos = 0;
            List<string> arrFields = UtilityIFC.Options.Split(strDef);
            ReadFields(covering, arrFields, ref pos);
            return covering;
        }

        internal static void ReadFields(IfcCovering covering, List<string> fields, ref int i)
        {
            // Base building-element fields come first and advance i; the predefined type is the
            // next field.
            IfcBuildingElement.parseFields(covering, fields, ref i);
            string tmp = fields[i++];
            // A NULL field leaves NOTDEFINED; a value like ".X." loses its dots and becomes X
            // before Enum.Parse, which throws if X is not a member.
            if (tmp != NULL)
                covering.PredefinedTypeValue = (IfcCoveringTypeEnum)Enum.Parse(typeof(IfcCoveringTypeEnum), tmp.Replace(".", ""));
        }

        internal override string STPData()
        {
            // The reverse of ReadFields: NOTDEFINED gives NULL, and any other value X is written
            // as ".X.".
            return base.STPData() + "," + (PredefinedTypeValue == IfcCoveringTypeEnum.NOTDEFINED ? NULL : "." + PredefinedTypeValue.ToString() + ".");
        }

        public override bool Destruct(bool children)
        {
            // Both relationships are detached before base.Destruct so neither keeps a reference to
            // a removed entity.
            if (CoversSpaces != null)
                CoversSpaces.CoveringIds.Remove(StepId);
            if (CoversBuildingElements != null)
                CoversBuildingElements.RemoveCovering(this);
            return base.Destruct(children);
        }

        /// <summary>
        /// A covering with no containedIn inherits it from the element it covers and registers itself in
        /// that element's related indices. This runs before base.repair().
        /// </summary>
        internal override void repair()
        {
            // This only runs when the covering has no container but does cover an element.
            if (containedIn == null && CoversBuildingElements != null)
            {
                // The "as" cast gives null for anything that is not a building element, and then
                // nothing changes.
                IfcBuildingElement element = ModelContext.Entities[CoversBuildingElements.RelatingElementId] as IfcBuildingElement;
                if (element != null && element.containedIn != null)
                {
                    containedIn = element.containedIn;
                    // The container also records this StepId, so both sides of the containment
                    // agree before base.repair runs.
                    element.containedIn.RelatedIndices.Add(StepId);
                }
            }
            base.repair();
        }

        internal static string CoveringKeyword = ResourceStrings.LookupString(14261);
    }

    public class IfcCoveringType : IfcBuildingElementType
    {
        public override string KeyWord
        {
            get { return CoveringTypeKeyword; }
        }

        public IfcCoveringTypeEnum PredefinedType
        {
            get { return PredefinedTypeValue; }
            set { PredefinedTypeValue = value; }
        }

        internal IfcCoveringTypeEnum PredefinedTypeValue = IfcCoveringTypeEnum.NOTDEFINED;

        internal IfcCoveringType() { }
        internal IfcCoveringType(IfcCoveringType coveringType) : base(coveringType)
        {
            PredefinedTypeValue = coveringType.PredefinedTypeValue;
        }
        public IfcCoveringType(STPModelData m, string name, IfcCoveringTypeEnum type) : this(m, name, type, new List<int>()) { }
        internal IfcCoveringType(STPModelData m, string name, IfcCoveringTypeEnum type, List<int> genData) : base(m, name, genData)
        {
            PredefinedTypeValue = type;
        }

        internal static void ReadTypeFields(IfcCoveringType coveringType, List<string> fields, ref int i)
        {
            IfcBuildingElementType.parseFields(coveringType, fields, ref i);
            // A missing or unparseable predefined type is ignored, and the value set before this
            // call is kept (NOTDEFINED for an object from Parse).
            try
            {
                coveringType.PredefinedTypeValue = (IfcCoveringTypeEnum)Enum.Parse(typeof(IfcCoveringTypeEnum), fields[i++].Replace(".", ""));
            }
            catch (Exception) { }
        }

        internal static IfcCoveringType Parse(string strDef)
        {
            IfcCoveringType coveringType = new IfcCoveringType(); int pos = 0;
            List<string> arrFields = UtilityIFC.Options.Split(strDef);
            ReadTypeFields(coveringType, arrFields, ref pos);
            return coveringType;
        }

        internal override string STPData()
        {
            // Unlike IfcCovering, the type always writes the dotted value, NOTDEFINED included.
            return base.STPData() + "," + "." + PredefinedTypeValue.ToString() + ".";
        }

        internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData)
        {
            // The instance uses the first representation map, positioned by a 3D transformation
            // built from pln, and gets no placement of its own.
            return new IfcCovering(container, this, new IfcMappedItem(RepresentationMaps[0], new IfcCartesianTransformationOperator3D(ModelContext, pln, genData), genData), genData);
        }

        internal static string CoveringTypeKeyword = ResourceStrings.LookupString(14241);
    }
}
