/*
 * Describes a member type: building-element type data plus a predefined member type enum that
 * starts as NOTDEFINED. Constructors either take a model directly or take it from a material
 * profile set, and a single profile is first wrapped in a new profile set named after that
 * profile. Parsing reads the base type fields and then the enum, and STPData appends the enum in
 * that same position. genMappedItemElement creates a member that reuses this type's geometry,
 * placed by a 3D transform built from a plane.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;

using DALSALIO.Forms;


namespace DALSALIO.IFC
{

    public class IfcMemberType : IfcBuildingElementType
    {

        #region "Properties"

        public override string KeyWord
        {
            get { return MemberTypeKeyWord; }
        }

        public IfcMemberTypeEnum PredefinedType
        {
            get { return MemberPredefinedType; }
            set { MemberPredefinedType = value; }
        }

        internal IfcMemberTypeEnum MemberPredefinedType = IfcMemberTypeEnum.NOTDEFINED;
        #endregion

        #region "Constructors"

        internal IfcMemberType() { }

        internal IfcMemberType(IfcMemberType d) : base((IfcBuildingElementType)d) { MemberPredefinedType = d.MemberPredefinedType; }

        internal IfcMemberType(STPModelData d, string a, IfcMemberTypeEnum b, List<int> c) : base(d, a, c) { MemberPredefinedType = b; }

        /// <summary>
        /// The model is read from the profile set, so d must be non-null and already belong to a
        /// model.
        /// </summary>
        internal IfcMemberType(string a, IfcMaterialProfileSet d, IfcMemberTypeEnum b, List<int> c) : base(d.mModel, a, c)
        {
            MemberPredefinedType = b;
            MaterialSelect = d;
        }

        public IfcMemberType(STPModelData m, string name, IfcMemberTypeEnum type) : this(m, name, type, new List<int>()) { }

        public IfcMemberType(string name, IfcMaterialProfile mp, IfcMemberTypeEnum type) : this(name, mp, type, new List<int>()) { }

        /// <summary>
        /// The same list c is passed both to the new profile set and to this type's constructor.
        /// </summary>
        internal IfcMemberType(string a, IfcMaterialProfile d, IfcMemberTypeEnum b, List<int> c) : this(a, new IfcMaterialProfileSet(d.Name, d, c), b, c) { }
        #endregion
		
		#region "Methods"

        internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData)
        {
            // Only RepresentationMaps[0] is used, and an empty list throws. The new IfcMember gets
            // a mapped item that refers to the type's map rather than geometry of its own.
            return new IfcMember(container, this, new IfcMappedItem(RepresentationMaps[0], new IfcCartesianTransformationOperator3D(mModel, pln, genData), genData), genData); 
        }
        #endregion
        #region "STEP Functions"

        internal static void ParseFields(IfcMemberType a, List<string> b, ref int c)
        {
            // The predefined type is the last field. Its dots are stripped before the enum parse, and
            // an unknown name throws.
            IfcBuildingElementType.parseFields(a, b, ref c); a.MemberPredefinedType = (IfcMemberTypeEnum)Enum.Parse(typeof(IfcMemberTypeEnum), b[c++].Replace(".", ""));
        }

        internal static IfcMemberType Parse(string strDef)
        {
            IfcMemberType ifc = new IfcMemberType();
            int num = 0;
            IfcMemberType.ParseFields(ifc, UtilityIFC.Options.Split(strDef), ref num);

            return ifc;
        }

        internal override string STPData()
        {
            // The predefined type is always written as a dotted enumeration, even when it is
            // NOTDEFINED.
            return base.STPData() + ",." + MemberPredefinedType.ToString() + ".";
        }
        #endregion

        #region "Data"
        internal static string MemberTypeKeyWord = "IFCMEMBERTYPE";
        #endregion

    }


}
