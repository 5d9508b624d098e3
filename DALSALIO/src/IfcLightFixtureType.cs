using System;

internal class IfcLightFixtureType : DALSALIO.IFC.IfcFlowTerminalType
{
    /// <summary>
    /// Attribute: PredefinedType
    /// </summary>
    internal DALSALIO.IFC.IfcLightFixtureTypeEnum LightFixtureKind = DALSALIO.IFC.IfcLightFixtureTypeEnum.NOTDEFINED;
    internal IfcLightFixtureType() : base()
    {
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    /// <param name="other"> An instance of this class will be initialized with the values of this ifc STEP entity.</param>
    internal IfcLightFixtureType(IfcLightFixtureType other) : base(other)
    {
        LightFixtureKind = other.LightFixtureKind;
    }
    /// <summary>
    /// Initializing Constructor.
    /// </summary>
    internal IfcLightFixtureType(DALSALIO.IFC.STPModelData model, string name, DALSALIO.IFC.IfcLightFixtureTypeEnum kind, System.Collections.Generic.List<int> genData) : base(model, name, genData)
    {
        LightFixtureKind = kind;
        // Every type built with this constructor is registered in the static Instances list, which
        // persists across models until it is cleared elsewhere.
        Instances.Add(this);
        return;
    }
    internal static void ReadFields(IfcLightFixtureType entity, System.Collections.Generic.List<string> fields, ref int index)
    {
        DALSALIO.IFC.IfcDistributionFlowElementType.parseFields(entity, fields, ref index);
        // The suffix from lookup 8080 is removed before parsing the name, but no leading character
        // is cut off. Enum.Parse throws on a token it does not recognise.
        entity.LightFixtureKind = (DALSALIO.IFC.IfcLightFixtureTypeEnum)Enum.Parse(typeof(DALSALIO.IFC.IfcLightFixtureTypeEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""));
    }
    /// <summary>
    /// Parse a string that specifies an instance of this ifc type, which is found in a Part 21 data section.
    /// </summary>
    internal static IfcLightFixtureType Parse(string strDef)
    {
        IfcLightFixtureType ent = new IfcLightFixtureType();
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
        // The kind is always written, even when it is NOTDEFINED, unlike IfcLightFixture.
        return base.STPData() + ResourceStrings.LookupString(5656) + LightFixtureKind.ToString() + ResourceStrings.LookupString(8080);
    }
    internal override DALSALIO.IFC.IfcElement genMappedItemElement(DALSALIO.IFC.IfcProduct container, Rhino.Geometry.Plane pln, System.Collections.Generic.List<int> genData)
    {
        // The plane becomes a transformation operator that places the shared representation map at
        // this position.
        DALSALIO.IFC.IfcCartesianTransformationOperator3D temp_op = new DALSALIO.IFC.IfcCartesianTransformationOperator3D(ModelContext, pln, genData);
        // Uses only the first representation map, so it throws if RepresentationMaps is empty. The
        // system argument is passed as null.
        return new IfcLightFixture(container, this, new DALSALIO.IFC.IfcMappedItem(RepresentationMaps[0], temp_op, genData), null, genData);
    }
    /// <summary>
    /// Static state is shared by every model handled in the same session.
    /// </summary>
    internal static System.Collections.Generic.List<IfcLightFixtureType> Instances = new System.Collections.Generic.List<IfcLightFixtureType>();
    /// <summary>
    /// Attribute: KeyWord
    /// </summary>
    internal static string LightFixtureTypeKeyword = ResourceStrings.LookupString(8744);
    /// <summary>
    /// Attribute Override: KeyWord
    /// </summary>
    public override string KeyWord
    {
        get
        {
            return LightFixtureTypeKeyword;
        }
    }
    internal DALSALIO.IFC.IfcLightFixtureTypeEnum PredefinedType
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
