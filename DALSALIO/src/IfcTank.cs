/*
 * Tank and TankType read and write the tank and tank-type entities, each carrying an
 * IfcTankTypeEnum predefined type after the fields of its base class. For IFC2x3 exports, Tank
 * falls back to the base class keyword and drops its extra attribute. TankType always writes its
 * type.
 */
using DALSALIO.IFC;
using System;
using System.Collections.Generic;

internal class Tank : DistributionElement
{
    internal static string keyword = "IFCTANK";
    public override string KeyWord { get { return ModelContext.ExportFlag != Schema.IFC2_3 ? keyword : base.KeyWord; } }

	public IfcTankTypeEnum PredefinedType { get { return Preset; } set { Preset = value; } }
    internal IfcTankTypeEnum Preset = IfcTankTypeEnum.NOTDEFINED;

    internal Tank() { }

	// Copy constructor
	internal Tank(Tank c) : base(c) { Preset = c.Preset; }

    internal Tank(IfcProduct product, TankType type, IfcRepresentationItem rep, IfcDistributionSystem ds, List<int> guids) : base(product, type, rep, ds, guids) { }

    // IFC Constructors/Writers/Parsers
    static internal void parseFields(Tank entity, List<string> fields, ref int ptr)
    {
        IfcDistributionFlowElement.ReadFields(entity, fields, ref ptr);
        // The type is read only when the field starts with a dot, so ".STORAGE." becomes STORAGE
        // while "$" leaves NOTDEFINED.
        string prs = fields[ptr++]; if (prs[0] == '.') entity.Preset = (IfcTankTypeEnum)Enum.Parse(typeof(IfcTankTypeEnum), prs.Replace(".", ""));
    }
    internal static Tank Parse(string strDef)
    {
        Tank ent = new Tank(); int ipos = 0;
        parseFields(ent, UtilityIFC.SplitFields(strDef), ref ipos);
        return ent;
    }
    internal override string STPData()
    {
        // NOTDEFINED goes out as "$", so parsing it back keeps NOTDEFINED through the field's
        // default.
        return base.STPData() + (ModelContext.ExportFlag == Schema.IFC2_3 ? "" : (this.Preset == IfcTankTypeEnum.NOTDEFINED) ? ",$" : ",." + Preset.ToString() + ".");
    }
}

internal class TankType : DistributionSegment
{
    internal static string keyword = "IFCTANKTYPE";
    public override string KeyWord { get { return keyword; } }

    internal IfcTankTypeEnum Preset = IfcTankTypeEnum.NOTDEFINED;

    internal TankType() { }

	// Copy constructor
	internal TankType(TankType c) : base(c) { Preset = c.Preset; }

    // IFC Constructors/Writers/Parsers
    static internal void parseFields(TankType entity, List<string> fields, ref int ptr)
    {
        DistributionSegment.ReadTypeFields(entity, fields, ref ptr);
        // The field must hold a dotted enum name; Enum.Parse throws on anything else, including
        // "$".
        entity.Preset = (IfcTankTypeEnum)Enum.Parse(typeof(IfcTankTypeEnum), fields[ptr++].Replace(".", ""));
    }
    internal static TankType Parse(string strDef)
    {
        TankType ent = new TankType(); int ipos = 0;
        parseFields(ent, UtilityIFC.SplitFields(strDef), ref ipos);
        return ent;
    }
    internal override string STPData()
    {
        // NOTDEFINED is written here as ".NOTDEFINED.", unlike in Tank.
        return base.STPData() + ",." + Preset.ToString() + ".";
    }
}
