/*
 * Type object for civil elements; its fields are parsed entirely by the shared element-type
 * reader, and it can stamp out placed instances of its geometry.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

internal class CivilElementType : IfcElementType
{
    public override string KeyWord {get {return CivilElementTypeKeyWord;}}
    internal CivilElementType()
	: base() {
	}
	internal CivilElementType(CivilElementType a)
	: base(a) {
	}
	internal CivilElementType(STPModelData m, string name, List<int> genData)
		: base( m, name, genData) {
	}

	internal static CivilElementType Parse(string strDef) {
		CivilElementType c = new CivilElementType();
		int ipos = 0;
		ReadFields(c, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
		return c;
	}
	internal static void ReadFields(CivilElementType c, List<string> arrFields, ref int ipos) {
        IfcElementType.parseFields(c, arrFields, ref ipos);
    }

    internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData) {
        // Wraps the first representation map in a mapped item transformed by pln, so
        // RepresentationMaps needs at least one entry; the IfcCivilElement constructor used here
        // throws under IFC2X3.
        return new IfcCivilElement(container, this, new IfcMappedItem(RepresentationMaps[0], new IfcCartesianTransformationOperator3D(Model, pln, genData), genData), genData);
    }

	internal static string CivilElementTypeKeyWord = ResourceStrings.LookupString(12812);
}
