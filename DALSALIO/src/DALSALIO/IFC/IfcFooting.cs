/*
 * Models a footing element with a predefined footing kind, read from and written to step text.
 * Parse creates an empty footing and runs ReadFootingFields. That method lets
 * IfcBuildingElement.parseFields consume the common fields, then reads one more field for the
 * kind. The keyword and the written kind do not depend on UseIfc4.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
	public class IfcFooting : IfcBuildingElement
	{
		public override string KeyWord
		{
			get
			{
                // The same keyword is returned in every schema mode.
                return FootingKeyWord;
			}
        }
        public IfcFootingTypeEnum PredefinedType
        {
            get { return FootingKind; }
            set { FootingKind = value; }
        }
        internal IfcFootingTypeEnum FootingKind = IfcFootingTypeEnum.NOTDEFINED;
		#region constructors
		internal IfcFooting()
			: base()
		{ }
        internal IfcFooting(IfcFooting f) : base(f)
		{
			this.FootingKind = f.FootingKind;
		}
        /// <summary>
        /// constructor for a "default" footing
        /// </summary>
        /// <param name="container">owning element</param>
        /// <param name="optRep">optional geometry</param>
        public IfcFooting(IfcProduct container, IfcRepresentationItem optRep)
			: base(container, optRep, new List<int>())
		{
			// nothing happens here
		}

        /// <summary>
        /// Passes null as the third base argument, between the type and the representation.
        /// </summary>
        internal IfcFooting(IfcProduct container, IfcFootingType type, IfcRepresentationItem rep, List<int> genData)
			: base(container, type, null, rep, genData)
		{ }
		/// <summary>
		/// Builds a footing with no type object, from just a container, a representation and
		/// genData.
		/// </summary>
		internal IfcFooting(IfcProduct container, IfcRepresentationItem rep, List<int> genData) : base(container, rep, genData) { }

		#endregion

		#region Parser
		internal static IfcFooting Parse(string strDef)
		{
            IfcFooting f = new IfcFooting();
			int lineIndx = 0;
			ReadFootingFields(f, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
			return f;
		}
		internal override string STPData()
		{
			// The kind is always appended, NOTDEFINED included: resource 5656, then the enum name,
			// then resource 8080.
			return base.STPData() + ResourceStrings.LookupString(5656) + FootingKind.ToString() + ResourceStrings.LookupString(8080);
		}
		internal static void ReadFootingFields(IfcFooting f, List<String> strList, ref int lineIndx)
		{
			IfcBuildingElement.parseFields(f, strList, ref lineIndx);
			string fieldStr = strList[lineIndx++];
			// A field such as ".NOTDEFINED." (12 characters) becomes Substring(1, 10), which is
			// "NOTDEFINED". A field that does not start with '.' leaves the kind unchanged. An
			// empty field throws IndexOutOfRangeException at this index.
			if (fieldStr[0] == '.')
			{
				f.FootingKind = (IfcFootingTypeEnum)Enum.Parse(typeof(IfcFootingTypeEnum), fieldStr.Substring(1, fieldStr.Length - 2));
			}
		}
		#endregion

		internal static string FootingKeyWord = ResourceStrings.LookupString(8651);
	}
}
