using System;

internal class IfcLightFixture : DALSALIO.IFC.IfcFlowTerminal
{
    /// <summary>
    /// Attribute: PredefinedType
    /// </summary>
    internal DALSALIO.IFC.IfcLightFixtureTypeEnum LightFixtureKind = DALSALIO.IFC.IfcLightFixtureTypeEnum.NOTDEFINED;
    internal IfcLightFixture() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    internal IfcLightFixture(IfcLightFixture other) : base(other)
    {
        LightFixtureKind = other.LightFixtureKind;
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    internal IfcLightFixture(DALSALIO.IFC.IfcProduct container, IfcLightFixtureType type, DALSALIO.IFC.IfcRepresentationItem representation, DALSALIO.IFC.IfcDistributionSystem system, System.Collections.Generic.List<int> genData) : base(container, type, representation, system, genData)
    {
    }
    internal static void ReadFields(IfcLightFixture entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        // Inherited terminal fields are read first so the index lands on the kind field.
        DALSALIO.IFC.IfcFlowTerminal.ReadTerminalFields(entity, fields, ref index);
        string value = fields[index++];
        // Only an enumeration token beginning with '.' is parsed; the first and last characters
        // are cut off, so ".X." gives "X". Any other token, such as an unset marker, leaves the
        // kind as NOTDEFINED.
        if (value[0].Equals('.'))
        {
            // Enum.Parse throws on a name that is not a member of the enum, which aborts reading
            // of the entity.
            entity.LightFixtureKind = (DALSALIO.IFC.IfcLightFixtureTypeEnum)Enum.Parse(typeof(DALSALIO.IFC.IfcLightFixtureTypeEnum), value.Substring(1, value.Length - 2));
        }
    }
    /// <summary>
    /// Parse a string that specifies an instance of this ifc type, which is found in a Part 21 data section.
    /// </summary>
    internal static IfcLightFixture Parse(string strDef)
    {
        IfcLightFixture ent = new IfcLightFixture();
        int i = 0;
        ReadFields(ent, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref i);
        return ent;
    }
    /// <summary>
    /// Gets the list of attributes that have been explicitly declared by this class i.e. 
    /// not included in the parent class.
    /// </summary>
    internal override string STPData()
    {
        // When ExportFlag is zero the kind attribute is left out entirely, matching the
        // flow-terminal keyword that KeyWord returns in that mode. NOTDEFINED is written with the
        // placeholder from lookup 6051.
        return base.STPData() + ((int)ModelContext.ExportFlag == 0 ? "" : (LightFixtureKind == DALSALIO.IFC.IfcLightFixtureTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + LightFixtureKind.ToString() + ResourceStrings.LookupString(8080)));
    }
    /// <summary>
    /// Attribute: KeyWord
    /// </summary>
    internal static string LightFixtureKeyword = ResourceStrings.LookupString(8760);
    /// <summary>
    /// Attribute Override: KeyWord
    /// </summary>
    public override string KeyWord
    {
        get
        {
            // Keyword and attribute list have to switch together; a light fixture written in this
            // mode is read back as a plain flow terminal.
            if ((int)ModelContext.ExportFlag == 0)
            {
                return DALSALIO.IFC.IfcFlowTerminal.FlowTerminalKeyWord;
            }
            return LightFixtureKeyword;
        }
    }
    public DALSALIO.IFC.IfcLightFixtureTypeEnum PredefinedType
    {
        get
        {
            return LightFixtureKind;
        }
        set
        {
            LightFixtureKind = value;
        }
    }
}
