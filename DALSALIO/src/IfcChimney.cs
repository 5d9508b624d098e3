/*
 * Chimney element and chimney type entities. The type holds a predefined enum and can create
 * placed elements that reuse its first representation map through a mapped item. The element holds
 * its own enum, read after the building-element fields and written only outside IFC2X3. Both parse
 * through Parse and then ReadFields, with a position that advances one field per attribute.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

internal class ChimneyElement : IfcBuildingElement
{
    public override string KeyWord {get {return ChimneyElementKeyWord;}}
    internal IfcChimneyTypeEnum PredefinedTypeValue = IfcChimneyTypeEnum.NOTDEFINED;
    internal ChimneyElement()
    : base() {
    }
    internal ChimneyElement( ChimneyElement p)
    : base(p) {
        PredefinedTypeValue = p.PredefinedTypeValue;
    }
    /// <summary>
    /// Supplies a new empty genData list so callers need not pass one.
    /// </summary>
    internal ChimneyElement(IfcProduct s, IfcRepresentationItem rep) : base(s, rep, new List<int>()) {
    }
    internal ChimneyElement(IfcProduct s, ChimneyType ee, IfcRepresentationItem rep, List<int> genData)
    : base(s, ee, null, rep, genData) {
    }
    internal ChimneyElement(IfcProduct container, IfcRepresentationItem rep, List<int> genData)
	: base(container, rep, genData) {}

	internal static ChimneyElement Parse(string strDef) {
		ChimneyElement ce =  new ChimneyElement();
		int ipos = 0;
		ReadFields(ce, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
		return ce;
	}
	internal static void ReadFields(ChimneyElement ce, List<string> arrFields, ref int ipos) {
		IfcBuildingElement.parseFields(ce, arrFields, ref ipos);
	    // The schema is read from UtilityIFC.ModelData, not from the entity. Under IFC2X3 the
	    // method returns before consuming a field, leaving ipos after the base fields.
	    if (UtilityIFC.ModelData.Schema == Schema.IFC2X3) return;
	    // Only a field starting with '.' is parsed, with its first and last characters cut off.
	    // Any other value leaves NOTDEFINED, and an empty field string throws at [0].
	    if (arrFields[ipos++][0] == '.')
		    ce.PredefinedTypeValue = (IfcChimneyTypeEnum)Enum.Parse(typeof(IfcChimneyTypeEnum), arrFields[ipos-1].Substring(1,arrFields[ipos - 1].Length-2));
	}// parse

	internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        // IFC2X3 adds nothing; NOTDEFINED writes a looked-up placeholder; any other value is
        // written by name, wrapped between two looked-up strings.
        return base.STPData() + (Model.Schema == Schema.IFC2X3 ? "" : PredefinedTypeValue == IfcChimneyTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080));
    }

	internal static string ChimneyElementKeyWord = ResourceStrings.LookupString(12890);
}//ChimneyElement
internal class ChimneyType : IfcBuildingElementType {
	public override string KeyWord {get {return ChimneyTypeKeyWord;}}
	/// <summary>
	/// Predefined type attribute
	/// </summary>
	public IfcChimneyTypeEnum PredefinedType {
		get {
			return PredefinedTypeValue;
		}
		set {
			PredefinedTypeValue = value;
		}
	}
	internal IfcChimneyTypeEnum PredefinedTypeValue = IfcChimneyTypeEnum.NOTDEFINED;
	internal ChimneyType()
	: base() {
	}
	internal ChimneyType( ChimneyType p)
	: base(p) {
		PredefinedTypeValue = p.PredefinedTypeValue;
	}
    public ChimneyType(STPModelData m, string name, IfcChimneyTypeEnum predefinedType) : this(m, name, predefinedType, new List<int>()) {
    }
    internal ChimneyType(STPModelData m, string name, IfcChimneyTypeEnum predefinedType, List<int> genData)
        : base(m, name, genData) {
        this.PredefinedTypeValue = predefinedType;
	}
    /// <summary>
    /// Places a copy of the type's geometry: pln becomes a 3D transformation operator and the first
    /// representation map is mapped through it, so RepresentationMaps needs at least one entry.
    /// </summary>
    internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData) {
        IfcCartesianTransformationOperator3D transform = new IfcCartesianTransformationOperator3D(Model, pln, genData);
        return new ChimneyElement(container, this, new IfcMappedItem(RepresentationMaps[0], transform, genData), genData);
    }

	internal static void ReadFields(ChimneyType ee, List<string> arrFields, ref int ipos) {
		IfcBuildingElementType.parseFields(ee, arrFields, ref ipos);
		// The type always reads the enum, removing every occurrence of the looked-up string; if
		// what remains is not an enum name, Enum.Parse throws.
		ee.PredefinedTypeValue = (IfcChimneyTypeEnum)Enum.Parse(typeof(IfcChimneyTypeEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080),""));
	}// parse

	internal static ChimneyType Parse(string strDef) {
		ChimneyType ee = new ChimneyType();
		int ipos = 0;
		ReadFields(ee, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
		return ee;
	}

	internal override string STPData() { //Supply STEP DATA section representation for this Entity only
		return base.STPData() +  ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
	}

	internal static string ChimneyTypeKeyWord = ResourceStrings.LookupString(12871);
}//ChimneyType
