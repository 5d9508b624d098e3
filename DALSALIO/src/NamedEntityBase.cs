/*
 * Adds a three-state logical flag, a name and a description to an entity. The two texts are kept
 * in an encoded stored form, with a resource placeholder that means unset. The public properties
 * convert between this stored form and plain strings, while the read and copy paths move the
 * stored form directly. STPData writes the flag, name and description in the same order that
 * ReadLogicalFields reads them.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal abstract class NamedEntityBase : STPEntity
{
    internal IfcLogicalEnum LogicalValue = IfcLogicalEnum.UNKNOWN;

    private string nameText = ResourceStrings.LookupString(6139);
    public string Name
    {
        // The placeholder reads back as an empty string, and any other stored text is decoded.
        get => nameText == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(nameText);
        // Null or empty input stores the placeholder. Other input has a delimiter substring
        // removed before encoding, so the stored text can be wrapped in that delimiter on output.
        set => nameText = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), ""));
    }

    private string descriptionText = ResourceStrings.LookupString(6139);
    public string Description
    {
        get => descriptionText == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(descriptionText);
        set => descriptionText = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), ""));
    }

    protected NamedEntityBase() { }

    protected NamedEntityBase(NamedEntityBase a) : base(a)
    {
        LogicalValue = a.LogicalValue;
        nameText = a.nameText;
        descriptionText = a.descriptionText;
    }

    protected NamedEntityBase(STPModelData a, bool b, string c, string d, List<int> e) : base(a, e)
    {
        // This constructor can only set TRUE or FALSE; UNKNOWN comes only from the field default
        // or from parsing.
        LogicalValue = b ? IfcLogicalEnum.TRUE : IfcLogicalEnum.FALSE;
        Name = c;
        Description = d;
    }

    protected static void ReadLogicalFields(NamedEntityBase a, List<string> b, ref int c)
    {
        a.LogicalValue = UtilityIFC.Options.ParseLogicalEnum(b[c++]);
        // Tokens are stored without decoding and with the delimiter removed; Name and Description
        // decode them only when read.
        a.nameText = b[c++].Replace(ResourceStrings.LookupString(6137), "");
        a.descriptionText = b[c++].Replace(ResourceStrings.LookupString(6137), "");
    }

    internal override string STPData()
    {
        return base.STPData()
            + (LogicalValue == IfcLogicalEnum.UNKNOWN ? ResourceStrings.LookupString(6073) : LogicalValue == IfcLogicalEnum.TRUE ? ResourceStrings.LookupString(2576) : ResourceStrings.LookupString(2669))
            + (nameText == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(2937) : ResourceStrings.LookupString(6137) + nameText + ResourceStrings.LookupString(6068))
            + (descriptionText == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6139) : ResourceStrings.LookupString(6137) + descriptionText + ResourceStrings.LookupString(6137));
    }
}
