using System;

internal abstract class LightSourceBase : DALSALIO.IFC.IfcGeometricRepresentationItem
{
    internal string Name = ResourceStrings.LookupString(6139);

    internal int Sequence = 0;

    internal double Magnitude = 0;

    internal double Offset = 0;
    protected LightSourceBase() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    protected LightSourceBase(LightSourceBase other) : base(other)
    {
        Name = other.Name;
        Sequence = other.Sequence;
        Magnitude = other.Magnitude;
        Offset = other.Offset;
    }
    protected static void ReadFields(LightSourceBase entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        DALSALIO.IFC.IfcGeometricRepresentationItem.parseFields(entity, fields, ref index);
        // The order must be name, sequence, magnitude, offset, matching STPData; subclasses then
        // carry on from the advanced index.
        entity.Name = fields[index++];
        entity.Sequence = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
        // Real-valued fields go through ParseReal while integers go through ParseRefValue; swapping the two would
        // misparse the values.
        entity.Magnitude = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
        entity.Offset = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
    }
    /// <summary>
    /// Gets the list of attributes that have been explicitly declared by this class i.e. 
    /// not included in the parent class.
    /// </summary>
    internal override string STPData()
    {
        // Each attribute is preceded by the separator from lookup 5752. Name is written raw,
        // without the sentinel check the reference entities use.
        string[] temp_array = new string[9] {
                                    base.STPData(),
                                    ResourceStrings.LookupString(5752),
                                    Name,
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(Sequence),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatDouble(Magnitude),
                                    ResourceStrings.LookupString(5752),
                                    DALSALIO.IFC.UtilityIFC.Options.FormatDouble(Offset)};
        return String.Concat(temp_array);
    }
}
