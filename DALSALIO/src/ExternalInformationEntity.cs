using System;

internal class ExternalInformationEntity : DALSALIO.IFC.IfcExternalInformation
{
    internal string Name4;

    /// <summary>
    /// Each optional text attribute starts as the string-table sentinel, which STPData treats as
    /// "unset".
    /// </summary>
    internal string Location = ResourceStrings.LookupString(6139);

    internal string Description = ResourceStrings.LookupString(6139);

    internal string Source = ResourceStrings.LookupString(6139);

    internal string Reference = ResourceStrings.LookupString(6139);

    internal int Number = 0;

    internal System.Collections.Generic.List<ExternalItem> Entries = new System.Collections.Generic.List<ExternalItem>();
    internal ExternalInformationEntity() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    internal ExternalInformationEntity(ExternalInformationEntity other) : base(other)
    {
        // Copies every scalar attribute but not Entries, so a copy starts with its own empty list.
        Name4 = other.Name4;
        Location = other.Location;
        Number = other.Number;
        Description = other.Description;
        Source = other.Source;
        Reference = other.Reference;
    }
    /// <summary>
    /// Parse a string that specifies an instance of this ifc type, which is found in a Part 21 data section.
    /// </summary>
    internal static ExternalInformationEntity Parse(string strDef)
    {
        ExternalInformationEntity ent = new ExternalInformationEntity();
        int i = 0;
        // The split field list is read from position zero, and ReadFields moves the shared index
        // past every field it consumes.
        ReadFields(ent, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref i);
        return ent;
    }
    internal static void ReadFields(ExternalInformationEntity entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        parseFields(entity, fields, ref index);
    }
    /// <summary>
    /// Gets the list of attributes that have been explicitly declared by this class i.e. 
    /// not included in the parent class.
    /// </summary>
    internal override string STPData()
    {
        // Each attribute is written as a prefix, value and suffix taken from the string table. A
        // field still equal to the sentinel of lookup 6139 is written as a fixed placeholder
        // instead of a quoted value, so import and export must use the same sentinel.
        string[] temp_array = new string[8] {
                                    base.STPData(),
                                    ResourceStrings.LookupString(8813),
                                    Name4,
                                    (Location == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(13023) : ResourceStrings.LookupString(3967) + Location + ResourceStrings.LookupString(6068)),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(Number),
                                    (Description == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(6027) + Description + ResourceStrings.LookupString(6068)),
                                    (Source == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(2937) : ResourceStrings.LookupString(6137) + Source + ResourceStrings.LookupString(6068)),
                                    (Reference == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6139) : ResourceStrings.LookupString(6137) + Reference + ResourceStrings.LookupString(6137))};
        // The fields are joined in a fixed order that must match the order parseFields reads them
        // back.
        return String.Concat(temp_array);
    }
    /// <summary>
    /// Attribute: KeyWord
    /// </summary>
    internal static string ExternalInformationKeyword = ResourceStrings.LookupString(8814);
    /// <summary>
    /// Attribute Override: KeyWord
    /// </summary>
    public override string KeyWord
    {
        get
        {
            // The keyword comes from the string table, so it must stay in step with whatever
            // dispatch maps keywords to Parse methods.
            return ExternalInformationKeyword;
        }
    }
}
