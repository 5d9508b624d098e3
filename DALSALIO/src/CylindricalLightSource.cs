using System;

internal class CylindricalLightSource : LightSourceBase
{
    internal int Index5 = 0;
    internal double Intensity = 0;
    internal double Spread = 0;
    /// <summary>
    /// Attribute: KeyWord
    /// </summary>
    internal static string CylindricalLightSourceKeyword = ResourceStrings.LookupString(8865);
    /// <summary>
    /// Attribute Override: KeyWord
    /// </summary>
    public override string KeyWord
    {
        get
        {
            return CylindricalLightSourceKeyword;
        }
    }
    /// <summary>
    /// Belongs to the serialized attribute set; keep its place in ReadFields and STPData in step.
    /// </summary>
    internal double Attenuation = 0;
    internal CylindricalLightSource() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    internal CylindricalLightSource(CylindricalLightSource other) : base(other)
    {
        Index5 = other.Index5;
        Intensity = other.Intensity;
        Spread = other.Spread;
        Attenuation = other.Attenuation;
    }
    /// <summary>
    /// Parse a string that specifies an instance of this ifc type, which is found in a Part 21 data section.
    /// </summary>
    internal static CylindricalLightSource Parse(string strDef)
    {
        CylindricalLightSource ent = new CylindricalLightSource();
        int i = 0;
        ReadFields(ent, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref i);
        return ent;
    }
    internal static void ReadFields(CylindricalLightSource entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        LightSourceBase.ReadFields(entity, fields, ref index);
        // Four fields follow the base ones: an integer, then three reals, in the order STPData
        // writes them.
        entity.Index5 = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
        entity.Intensity = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
        entity.Spread = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
        entity.Attenuation = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
    }
    /// <summary>
    /// Gets the list of attributes that have been explicitly declared by this class i.e. 
    /// not included in the parent class.
    /// </summary>
    internal override string STPData()
    {
        // Attenuation is declared after the keyword members, yet it is written last, matching the
        // read order.
        string[] temp_array = new string[9] {
                                    base.STPData(),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(Index5),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatReal(Intensity),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatReal(Spread),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatReal(Attenuation)};
        return String.Concat(temp_array);
    }
}
