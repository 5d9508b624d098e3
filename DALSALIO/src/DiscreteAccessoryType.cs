/*
 * Describes a discrete accessory type and creates discrete accessory occurrences from it. Its
 * predefined type is read and written the same way as on the occurrence class: skipped entirely
 * for IFC2x3, and written as $ when NOTDEFINED. genMappedItemElement places the type's first
 * representation map into a container at a plane, producing a new DiscreteAccessory.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
internal class IfcDiscreteAccessoryType : IfcElementComponentType
{
    public override string KeyWord
    {
        get
        {
            return DiscreteAccessoryTypeKeyWord;
        }
    }

    public IfcDiscreteAccessoryTypeEnum PredefinedType
    {
        get
        {
            return PredefinedTypeValue;
        }
        set
        {
            PredefinedTypeValue = value;
        }
    }

    internal IfcDiscreteAccessoryTypeEnum PredefinedTypeValue = IfcDiscreteAccessoryTypeEnum.NOTDEFINED;

    // ---------------------------------------------------------------------------------------------------

    internal IfcDiscreteAccessoryType()
    {
    }

    internal IfcDiscreteAccessoryType(IfcDiscreteAccessoryType p) : base(p)
    {
        PredefinedTypeValue = p.PredefinedTypeValue;
    }

    /// <summary>
    /// Stores the given predefined type after the base constructor has set up the model and name.
    /// </summary>
    internal IfcDiscreteAccessoryType(STPModelData m, string name, IfcDiscreteAccessoryTypeEnum predefinedType, List<int> genData) : base(m, name, genData)
    {
        this.PredefinedTypeValue = predefinedType;
    }

    // ---------------------------------------------------------------------------------------------------
    // ---------------------------------------------------------------------------------------------------

    internal static IfcDiscreteAccessoryType Parse(string strDef)
    {
        IfcDiscreteAccessoryType ent = new IfcDiscreteAccessoryType();
        int ipos = 0;
        ParseAttributes(ent, UtilityIFC.Options.STPFieldSplitter(strDef), ref ipos);
        return ent;
    }

    internal static void ParseAttributes(IfcDiscreteAccessoryType p, List<string> arrFields, ref int ipos)
    {
        IfcElementComponentType.parseFields(p, arrFields, ref ipos);
        // The schema is taken from UtilityIFC.ModelData, not from p. For IFC2x3 the predefined
        // type field is not read.
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // Indexing s[0] requires a non-empty field, and only a field starting with a dot is
        // parsed; $ leaves NOTDEFINED.
        if (s[0] == '.')
            p.PredefinedTypeValue = (IfcDiscreteAccessoryTypeEnum)Enum.Parse(typeof(IfcDiscreteAccessoryTypeEnum), s.Replace(".", ""));
    }

    internal override string STPData()
    {
        // Uses the same encoding as DiscreteAccessory: ",$" for NOTDEFINED, ",.NAME." otherwise,
        // and nothing for IFC2x3.
        return base.STPData() +
            (Model.ExportFlag == Schema.IFC2x3 ? "" : (PredefinedTypeValue == IfcDiscreteAccessoryTypeEnum.NOTDEFINED ? ",$" : (",." + PredefinedTypeValue.ToString() + ".")));
    }

    internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData)
    {
        // Requires at least one entry in RepresentationMaps. The first entry is mapped through a
        // 3D transformation built from pln, which places the geometry at that plane, and the
        // accessory is created under container with this type.
        return new DiscreteAccessory(container, this, new IfcMappedItem(RepresentationMaps[0], new IfcCartesianTransformationOperator3D(Model, pln, genData), genData), genData);
    }

    internal static string DiscreteAccessoryTypeKeyWord = ResourceStrings.LookupString(10528);
}
}
