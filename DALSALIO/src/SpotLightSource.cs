using System;

internal class SpotLightSource : LightSourceBase
{
    internal int Index4 = 0;
    internal double Intensity = 0;
    internal double Cutoff = 0;
    internal double Exponent = 0;
    internal double Attenuation = 0;
    /// <summary>
    /// Attribute: KeyWord
    /// </summary>
    internal static string SpotLightSourceKeyword = ResourceStrings.LookupString(8838);
    /// <summary>
    /// Attribute Override: KeyWord
    /// </summary>
    public override string KeyWord
    {
        get
        {
            return SpotLightSourceKeyword;
        }
    }
    internal SpotLightSource() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    internal SpotLightSource(SpotLightSource other) : base(other)
    {
        // Every own attribute is copied, so the copy is independent in its scalar state.
        Index4 = other.Index4;
        Intensity = other.Intensity;
        Cutoff = other.Cutoff;
        Exponent = other.Exponent;
        Attenuation = other.Attenuation;
    }
    /// <summary>
    /// Parse a string that specifies an instance of this ifc type, which is found in a Part 21 data section.
    /// </summary>
    internal static SpotLightSource Parse(string strDef)
    {
        SpotLightSource ent = new SpotLightSource();
        int i = 0;
        ReadFields(ent, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref i);
        return ent;
    }
    internal static void ReadFields(SpotLightSource entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        LightSourceBase.ReadFields(entity, fields, ref index);
        // Five fields follow the base four, in the same order STPData writes them.
        entity.Index4 = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
        entity.Intensity = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
        entity.Cutoff = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
        entity.Exponent = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
        entity.Attenuation = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
    }
    /// <summary>
    /// Gets the list of attributes that have been explicitly declared by this class i.e. 
    /// not included in the parent class.
    /// </summary>
    internal override string STPData()
    {
        // Each own field is written with FormatReal after the 5752 separator; changing the order breaks
        // round-tripping with ReadFields.
        string[] temp_array = new string[11] {
                                    base.STPData(),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(Index4),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatReal(Intensity),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatReal(Cutoff),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatReal(Exponent),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatReal(Attenuation)};
        return String.Concat(temp_array);
    }
}
