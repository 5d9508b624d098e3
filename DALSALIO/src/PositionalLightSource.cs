using System;

internal class PositionalLightSource : LightSourceBase
{
    internal int Primary = 0;
    internal int Secondary = 0;
    internal double Luminance = 0;
    internal double Flux = 0;
    /// <summary>
    /// There is no initializer, so the enum's zero value is used until it is read.
    /// </summary>
    internal DALSALIO.IFC.IfcLightEmissionSourceEnum EmissionSource;
    internal int Distribution = 0;
    /// <summary>
    /// Attribute Override: KeyWord
    /// </summary>
    public override string KeyWord
    {
        get
        {
            return PositionalLightSourceKeyword;
        }
    }
    internal PositionalLightSource() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    internal PositionalLightSource(PositionalLightSource other) : base(other)
    {
        Primary = other.Primary;
        Secondary = other.Secondary;
        Luminance = other.Luminance;
        Flux = other.Flux;
        EmissionSource = other.EmissionSource;
        Distribution = other.Distribution;
    }
    /// <summary>
    /// Parse a string that specifies an instance of this ifc type, which is found in a Part 21 data section.
    /// </summary>
    internal static PositionalLightSource Parse(string strDef)
    {
        PositionalLightSource ent = new PositionalLightSource();
        int i = 0;
        ReadFields(ent, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref i);
        return ent;
    }
    internal static void ReadFields(PositionalLightSource entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        LightSourceBase.ReadFields(entity, fields, ref index);
        // Six more fields follow the base four in a fixed order: two integers, two reals, an
        // enumeration and an integer.
        entity.Primary = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
        entity.Secondary = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
        entity.Luminance = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
        entity.Flux = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
        // The enumeration suffix is stripped before parsing, and an unknown name throws.
        entity.EmissionSource = (DALSALIO.IFC.IfcLightEmissionSourceEnum)Enum.Parse(typeof(DALSALIO.IFC.IfcLightEmissionSourceEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""));
        entity.Distribution = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
    }
    /// <summary>
    /// Gets the list of attributes that have been explicitly declared by this class i.e. 
    /// not included in the parent class.
    /// </summary>
    internal override string STPData()
    {
        // Reals are written with FormatReal here, while the base uses FormatDouble. The enumeration is wrapped by
        // lookups 5656 and 2932, which stand in for the usual separator on both sides.
        string[] temp_array = new string[13] {
                                    base.STPData(),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(Primary),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(Secondary),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatReal(Luminance),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatReal(Flux),
                                    ResourceStrings.LookupString(5656),
                                    EmissionSource.ToString(),
                                    ResourceStrings.LookupString(2932),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(Distribution)};
        return String.Concat(temp_array);
    }
    /// <summary>
    /// Attribute: KeyWord
    /// </summary>
    internal static string PositionalLightSourceKeyword = ResourceStrings.LookupString(8940);
}
