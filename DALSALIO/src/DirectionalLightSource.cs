internal class DirectionalLightSource : LightSourceBase
{
    /// <summary>
    /// Integer reference read after the base fields and written last, so read order and write order
    /// stay aligned.
    /// </summary>
    internal int Index3 = 0;
    /// <summary>
    /// Attribute: KeyWord
    /// </summary>
    internal static string DirectionalLightSourceKeyword = ResourceStrings.LookupString(8946);
    /// <summary>
    /// Attribute Override: KeyWord
    /// </summary>
    public override string KeyWord
    {
        get
        {
            return DirectionalLightSourceKeyword;
        }
    }
    internal DirectionalLightSource() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    internal DirectionalLightSource(DirectionalLightSource other) : base(other)
    {
        Index3 = other.Index3;
    }
    /// <summary>
    /// Parse a string that specifies an instance of this ifc type, which is found in a Part 21 data section.
    /// </summary>
    internal static DirectionalLightSource Parse(string strDef)
    {
        DirectionalLightSource ent = new DirectionalLightSource();
        int i = 0;
        ReadFields(ent, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref i);
        return ent;
    }
    internal static void ReadFields(DirectionalLightSource entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        LightSourceBase.ReadFields(entity, fields, ref index);
        // Must come after the base read; the shared index points at the fifth own field.
        entity.Index3 = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
    }
    /// <summary>
    /// Gets the list of attributes that have been explicitly declared by this class i.e. 
    /// not included in the parent class.
    /// </summary>
    internal override string STPData()
    {
        // Uses the same separator as the base, so a record holds five comma-joined attributes
        // after the inherited data.
        return base.STPData() + ResourceStrings.LookupString(5752) + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(Index3);
    }
}
