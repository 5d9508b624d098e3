/*
 * Abstract base that holds four text fields (a name, an object type name, a description and a long
 * name) for entities that can have an owner. STPData appends them in that order after the base
 * data, and ReadBaseFields reads them back in the same order. Owner and Reference share one
 * backing field.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

abstract class IfcEntityBase : STPEntity, IReferenceHolder, IfcInterface
{
    public override string Name
    {
        get { return NameValue == NULL ? "" : DALSALIO.IFC.UtilityIFC.Options.Decode(NameValue); }
        // Null or empty input is ignored, so the name cannot be cleared this way; quotes are
        // stripped before encoding because STPData adds its own.
        set { if (!string.IsNullOrEmpty(value)) NameValue = DALSALIO.IFC.UtilityIFC.Options.Encode(value.Replace("'", "")); }
    }
    internal string NameValue = NULL;
    internal string ObjectTypeName = NULL;
    /// <summary>
    /// Written raw by STPData; a null value writes nothing after its comma.
    /// </summary>
    internal string Description;
    internal string LongName = NULL;
    private DualReferenceEntity ownerdefinition;

    public DualReferenceEntity Owner
    {
        get { return ownerdefinition; }
        set { ownerdefinition = value; }
    }
    public DualReferenceEntity Reference { get { return Owner; } set { Owner = value; } }

    protected IfcEntityBase() : base() { }
    /// <summary>
    /// Only the four text fields are copied; Owner is not.
    /// </summary>
    protected IfcEntityBase(IfcEntityBase o)
    {
        NameValue = o.NameValue;
        ObjectTypeName = o.ObjectTypeName;
        Description = o.Description;
        LongName = o.LongName;
    }
    protected IfcEntityBase(STPModelData m, string name, string description, string objectType, string predefType, List<int> genData) : base(m, genData)
    {
        // Empty or null name, description or predefType arguments leave their fields at NULL, and
        // values are kept without quotes.
        if (!string.IsNullOrEmpty(name))  this.NameValue = name.Replace("'", "");
        if (!string.IsNullOrEmpty(description)) this.ObjectTypeName = description.Replace("'", "");
        this.Description = objectType;
        if (!string.IsNullOrEmpty(predefType)) this.LongName = predefType;
    }
    internal override string STPData()
    {
        string[] res = new string[5];
        res[0] = base.STPData();
        // Unset fields are written as DOLLAR, and set ones are wrapped in single quotes.
        res[1] = "," + ((NameValue != NULL) ? "'" + NameValue + "'" : DOLLAR);
        res[2] = "," + ((ObjectTypeName != NULL) ? "'" + ObjectTypeName + "'" : DOLLAR);
        res[3] = "," + Description;
        res[4] = "," + ((LongName != NULL) ? "'" + LongName + "'" : DOLLAR);
        return string.Concat(res);
    }
    /// <summary>
    /// Consumes exactly four fields in write order and advances i past them; Description keeps the raw
    /// text, the other fields drop their enclosing quotes.
    /// </summary>
    protected static void ReadBaseFields(IfcEntityBase ir, List<string> fields, ref int i) {
        ir.NameValue = UtilityIFC.Options.Unquote(fields[i++]);
        ir.ObjectTypeName = UtilityIFC.Options.Unquote(fields[i++]);
        ir.Description = fields[i++];
        ir.LongName = UtilityIFC.Options.Unquote(fields[i++]);
    } 
}
