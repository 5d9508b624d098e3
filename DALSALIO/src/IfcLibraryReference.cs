using System;

namespace DALSALIO.IFC
{
internal class IfcLibraryReference : DALSALIO.IFC.IfcExternalReference, DALSALIO.IFC.IfcLibrarySelect
{
    internal string Name = ResourceStrings.LookupString(6139);

    internal string Description = ResourceStrings.LookupString(6139);

    internal System.Collections.Generic.List<ExternalItem> Entries = new System.Collections.Generic.List<ExternalItem>();

    internal int ReferenceId = 0;
    internal IfcLibraryReference() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    internal IfcLibraryReference(IfcLibraryReference other) : base(other)
    {
        // Entries is not copied and starts empty in the new instance.
        Name = other.Name;
        Description = other.Description;
        ReferenceId = other.ReferenceId;
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    internal IfcLibraryReference(DALSALIO.IFC.STPModelData model, string text1, string text2, string text3, string name, string description, ExternalInformationEntity information, System.Collections.Generic.List<int> genData) : base(model, text1, text2, text3, genData)
    {
        // Null or empty input leaves the sentinel default in place, so the field is written as
        // unset rather than as an empty quoted string.
        if (!String.IsNullOrEmpty(name))
        {
            // The quote-like token from lookup 6137 is stripped so the value cannot end its own
            // quoted field early on export.
            Name = name.Replace(ResourceStrings.LookupString(6137), "");
        }
        if (!String.IsNullOrEmpty(description))
        {
            Description = description.Replace(ResourceStrings.LookupString(6137), "");
        }
        if (information != null)
        {
            // Only the id of the information entity is stored; without an entity, ReferenceId
            // stays zero.
            ReferenceId = information.StepId;
        }
        return;
    }
    /// <summary>
    /// Parse a string that specifies an instance of this ifc type, which is found in a Part 21 data section.
    /// </summary>
    internal static IfcLibraryReference Parse(string strDef)
    {
        IfcLibraryReference ent = new IfcLibraryReference();
        int i = 0;
        ReadFields(ent, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref i);
        return ent;
    }
    internal static void ReadFields(IfcLibraryReference entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        parseFields(entity, fields, ref index);
    }
    /// <summary>
    /// Gets the list of attributes that have been explicitly declared by this class i.e. 
    /// not included in the parent class.
    /// </summary>
    internal override string STPData()
    {
        // When ExportFlag is zero, a fixed string from lookup 5752 replaces both Name and
        // Description, but ReferenceId is still appended in every mode. Changing this affects the
        // field count that a reader of the older layout expects.
        return base.STPData() +
 ((int)ModelContext.ExportFlag == 0 ? ResourceStrings.LookupString(5752) : (Name == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(6027) + Name + ResourceStrings.LookupString(6068)) + (Description == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(2937) : ResourceStrings.LookupString(6137) + Description + ResourceStrings.LookupString(6068))) + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(ReferenceId);
    }
    /// <summary>
    /// Attribute: KeyWord
    /// </summary>
    internal static string ExternalReferenceKeyword = ResourceStrings.LookupString(8708);
    /// <summary>
    /// Attribute Override: KeyWord
    /// </summary>
    public override string KeyWord
    {
        get
        {
            return ExternalReferenceKeyword;
        }
    }
}
}
