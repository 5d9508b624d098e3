/*
 * Civil element entity that adds no attributes of its own: parsing and output are left to
 * IfcElement, and this class only fixes the keyword and a schema rule.
 */
using System;
using System.Collections.Generic;
namespace DALSALIO.IFC
{
    public class IfcCivilElement : IfcElement
    {
        public override string KeyWord {get {return CivilElementKeyWord;}}
		internal IfcCivilElement()
		: base() {
		}
		internal IfcCivilElement(IfcCivilElement a)
		: base(a) {
		}
        internal IfcCivilElement(IfcProduct container, IfcRepresentationItem rep, List<int> genData) : base(container, rep, genData) {
        }
        internal IfcCivilElement(IfcProduct container, CivilElementType typ, IfcRepresentationItem rep, List<int> genData)
            : base(container, typ, rep, genData) {
            // Only the constructor taking a type checks the schema. It throws under IFC2X3, with
            // the keyword prefixed to a looked-up message, after the base constructor has already
            // run.
            if (Model.Schema == Schema.IFC2X3)
                throw new Exception(CivilElementKeyWord + ResourceStrings.LookupString(12901));
		}

		internal static IfcCivilElement Parse(string strDef) {
			IfcCivilElement c = new IfcCivilElement();
			int ipos = 0;
			ReadFields(c, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
			return c;
		}
		internal static void ReadFields(IfcCivilElement c, List<string> arrFields, ref int ipos) {
			IfcElement.parseFields(c, arrFields, ref ipos);
		}

		internal static string CivilElementKeyWord = ResourceStrings.LookupString(12828);
	}

}//DALSALIO.IFC
