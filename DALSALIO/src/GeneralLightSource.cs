/// <summary>
/// All attribute handling comes from IntListDerivedItem; this class only supplies its keyword.
/// </summary>
internal class GeneralLightSource : IntListDerivedItem
{
    /// <summary>
    /// Attribute: KeyWord
    /// </summary>
    internal static string GeneralLightSourceKeyword = ResourceStrings.LookupString(9554);
    /// <summary>
    /// Attribute Override: KeyWord
    /// </summary>
    public override string KeyWord
    {
        get
        {
            return GeneralLightSourceKeyword;
        }
    }
    internal GeneralLightSource() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    internal GeneralLightSource(IntListNestedItem other) : base(other)
    {
    }
    /// <summary>
    /// Parse a string that specifies an instance of this ifc type, which is found in a Part 21 data section.
    /// </summary>
    internal static GeneralLightSource Parse(string strDef)
    {
        GeneralLightSource ent = new GeneralLightSource();
        int i = 0;
        ReadFields(ent, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref i);
        return ent;
    }
    internal static void ReadFields(GeneralLightSource entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        // All fields are read by the derived-item reader, which advances the shared index itself.
        IntListDerivedItem.ReadDerivedFields(entity, fields, ref index);
    }
}
