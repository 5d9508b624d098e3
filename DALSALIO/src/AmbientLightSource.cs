/// <summary>
/// Adds no attributes of its own; only the base light-source fields are read and written.
/// </summary>
internal class AmbientLightSource : LightSourceBase
{
    /// <summary>
    /// Attribute: KeyWord
    /// </summary>
    internal static string AmbientLightSourceKeyword = ResourceStrings.LookupString(8924);
    /// <summary>
    /// Attribute Override: KeyWord
    /// </summary>
    public override string KeyWord
    {
        get
        {
            return AmbientLightSourceKeyword;
        }
    }
    /// <summary>
    /// Default-constructed; every field keeps its base default until ReadFields fills it.
    /// </summary>
    internal AmbientLightSource() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    internal AmbientLightSource(AmbientLightSource other) : base(other)
    {
    }
    /// <summary>
    /// Parse a string that specifies an instance of this ifc type, which is found in a Part 21 data section.
    /// </summary>
    internal static AmbientLightSource Parse(string strDef)
    {
        AmbientLightSource ent = new AmbientLightSource();
        int i = 0;
        ReadFields(ent, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref i);
        return ent;
    }
    internal static void ReadFields(AmbientLightSource entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        // Reads exactly the four base fields; a subclass that adds fields must also read them
        // after this call.
        LightSourceBase.ReadFields(entity, fields, ref index);
    }
}
