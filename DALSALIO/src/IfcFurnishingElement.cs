/*
 * Models a furnishing element that has no fields of its own beyond the IfcElement ones. It can be
 * built with or without a type object. Parse fills a blank instance through
 * IfcElement.parseFields. Baking into a Rhino document goes through the base only when the
 * Graph.BakeGenericElements setting allows it.
 */
using Rhino.DocObjects;
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcFurnishingElement : IfcElement
{
	public override string KeyWord
	{
		get
        {
            return ElementKeyWord;
		}
    }

    #region constructors

	internal IfcFurnishingElement() : base()
	{
	}
	internal IfcFurnishingElement(IfcFurnishingElement f) : base(f) { }
	internal IfcFurnishingElement(IfcProduct container, IfcFurnishingElementType type, IfcRepresentationItem rep, List<int> genData)
		: base(container, type, rep, genData)
    {
    }
	/// <summary>
	/// The null is cast to IfcElementType so that the call resolves to the typed base constructor.
	/// </summary>
	internal IfcFurnishingElement(IfcProduct container, IfcRepresentationItem rep, List<int> genData)
		: base(container, (IfcElementType)null, rep, genData)
	{
	}
	/// <summary>
	/// This overload takes a product representation and passes null to the base between the type
	/// and the representation.
	/// </summary>
	internal IfcFurnishingElement(IfcProduct container, IfcFurnitureType type, IfcProductRepresentation rep, List<int> genData)
		: base(container, type, null, rep, genData)
	{
	}
    #endregion

    #region Parser
    internal static void ReadElementFields(IfcFurnishingElement f, List<String> strList, ref int lineIndx)
	{
		IfcElement.parseFields(f, strList, ref lineIndx);
    }
	internal static IfcFurnishingElement Parse(string strDef)
	{
		IfcFurnishingElement f = new IfcFurnishingElement();
		int lineIndx = 0;
		ReadElementFields(f, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
		return f;
	}
    #endregion

	internal override List<Guid> BakeIntoDocument(double tolerance, Layer layer, bool grouped, ref int counter)
	{
		// When the setting is off, an empty list is returned and counter is not touched.
		if (!Graph.BakeGenericElements)
			return new List<Guid>();
		return base.BakeIntoDocument(tolerance, layer, grouped, ref counter);
	}

	internal static string ElementKeyWord = ResourceStrings.LookupString(8677);

	/// <summary>
	/// Declares Standard as 0 and Alternate as 1.
	/// </summary>
	internal enum ElementVariant
	{
		Standard = 0,
		Alternate = 1,
	}
}
