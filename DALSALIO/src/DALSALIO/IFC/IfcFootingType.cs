/*
 * Models a footing type that carries a predefined kind and can stamp out footing instances placed
 * by a Rhino plane. Parse fills a blank type through ReadFootingTypeFields, which reads the shared
 * type fields and then the kind. genMappedItemElement turns a plane into a transformation
 * operator. It then reuses the type's first representation map as a mapped item on a new
 * IfcFooting, so every generated footing shares this type's geometry.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
	public class IfcFootingType : IfcBuildingElementType
	{
		public override string KeyWord
		{
			get
            {
                return FootingTypeKeyWord;
			}
		}
        public IfcFootingTypeEnum PredefinedType
        {
            get { return FootingTypeKind; }
            set { FootingTypeKind = value; }
        }
        /// <summary>
        /// Defaults to NOTDEFINED until a constructor or the parser sets it.
        /// </summary>
        internal IfcFootingTypeEnum FootingTypeKind = IfcFootingTypeEnum.NOTDEFINED;

        #region constructors

        internal IfcFootingType() : base()
		{
		}

        internal IfcFootingType(IfcFootingType f) : base(f)
		{
			this.FootingTypeKind = f.FootingTypeKind;
		}
        /// <summary>
        /// The public constructor supplies a fresh empty genData list and defers to the internal
        /// constructor.
        /// </summary>
        public IfcFootingType(STPModelData m, string name, IfcFootingTypeEnum type)
			: this(m, name, type, new List<int>())
		{
			; // no more, we rely upon parameters to define a new object
		}
        internal IfcFootingType(STPModelData m, string name, IfcFootingTypeEnum type, List<int> genData)
			: base(m, name, genData)
		{
			FootingTypeKind = type;
		}
        #endregion

        #region get Elements
        /// <summary>
        /// Needs at least one entry in RepresentationMaps; with none, index 0 throws. The same
        /// genData list is passed to the transform, the mapped item and the footing.
        /// </summary>
        internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData)
		{
			IfcCartesianTransformationOperator3D winGeom = new IfcCartesianTransformationOperator3D(mModel, pln, genData);
			return new IfcFooting(container, this,
				new IfcMappedItem(RepresentationMaps[0], winGeom, genData)
				, genData);
		}
        #endregion

        #region Parser
        internal static void ReadFootingTypeFields(IfcFootingType t, List<String> strList, ref int lineIndx)
		{
			IfcBuildingElementType.parseFields(t, strList, ref lineIndx);
			// Unlike the element parsers, there is no prefix check here. The field is always
			// parsed after every occurrence of resource string 8080 is removed, and Enum.Parse
			// throws on an unknown name.
			t.FootingTypeKind = (IfcFootingTypeEnum)Enum.Parse(typeof(IfcFootingTypeEnum), strList[lineIndx++].Replace(ResourceStrings.LookupString(8080), ""));
		}
		internal static IfcFootingType Parse(string strDef)
		{
			IfcFootingType t = new IfcFootingType();
			int lineIndx = 0;
			ReadFootingTypeFields(t, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
			return t;
		}
		#endregion

		#region  Write Step File

		internal override string STPData()
		{
			// In 2x3 mode (UseIfc4 is false there) the whole entity is written as an empty
			// string, base fields included, not just the kind.
			return UseIfc4 == false ? "" : base.STPData() + ResourceStrings.LookupString(5656) + FootingTypeKind.ToString() + ResourceStrings.LookupString(8080);
		}
		#endregion

		internal static string FootingTypeKeyWord = ResourceStrings.LookupString(8692);
	}
}
