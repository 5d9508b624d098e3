/*
 * A distribution chamber element: a flow element with an optional predefined chamber type that
 * exists only in schemas other than IFC2x3. It reads and writes that type after the flow element
 * fields, using $ for NOTDEFINED. The constructor forwards container, type, representation and
 * system to the base flow element.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class DistributionChamberElement : IfcDistributionFlowElement
{

    /// <summary>
    /// Internal wrapper over PredefinedTypeValue, with both accessors using the same field.
    /// </summary>
    internal IfcDistributionChamberElementTypeEnum PredefinedType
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

    public override string KeyWord
    {
        get
        {
            return DistributionChamberKeyWord;
        }
    }

    internal IfcDistributionChamberElementTypeEnum PredefinedTypeValue = IfcDistributionChamberElementTypeEnum.NOTDEFINED;

    // ---------------------------------------------------------------------------------------------------

    internal DistributionChamberElement()
    {
    }

    /// <summary>
    /// The copy carries over the source's predefined type.
    /// </summary>
    internal DistributionChamberElement(DistributionChamberElement p) : base(p)
    {
        PredefinedTypeValue = p.PredefinedTypeValue;
    }

    /// <summary>
    /// The predefined type is not taken from type, so it stays NOTDEFINED here.
    /// </summary>
    internal DistributionChamberElement(IfcProduct container, DistributionChamberElementType type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData) : base(container, type, rep, system, genData)
    {
    }

    internal static void ParseAttributes(DistributionChamberElement p, List<string> arrFields, ref int ipos)
    {
        IfcDistributionFlowElement.ReadFields(p, arrFields, ref ipos);
        // The schema comes from UtilityIFC.ModelData, and for IFC2x3 parsing stops after the base
        // fields.
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string s = arrFields[ipos++];
        // Requires a non-empty field. A dotted enumeration like ".NOTDEFINED." is parsed after the
        // dots are removed, and any other field leaves NOTDEFINED.
        if (s[0] == '.')
            p.PredefinedTypeValue = (IfcDistributionChamberElementTypeEnum)Enum.Parse(typeof(IfcDistributionChamberElementTypeEnum), s.Replace(".", ""));
    }

    // ---------------------------------------------------------------------------------------------------
    // ---------------------------------------------------------------------------------------------------

    internal static DistributionChamberElement Parse(string strDef)
    {
        DistributionChamberElement ent = new DistributionChamberElement();
        int ipos = 0;
        ParseAttributes(ent, UtilityIFC.Options.STPFieldSplitter(strDef), ref ipos);
        return ent;
    }

    internal override string STPData()
    {
        // Writes ",$" for NOTDEFINED and ",.NAME." otherwise, or nothing for IFC2x3.
        return base.STPData() +
            (Model.ExportFlag == Schema.IFC2x3 ? "" : (this.PredefinedTypeValue == IfcDistributionChamberElementTypeEnum.NOTDEFINED ? ",$" : (",." + PredefinedTypeValue.ToString() + ".")));
    }

    internal static string DistributionChamberKeyWord = "IFCDISTRIBUTIONCHAMBERELEMENT";
}
