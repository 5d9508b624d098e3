/*
 * Space heater type with a predefined type. It is parsed after the distribution flow element type
 * fields and written only in schemas after IFC2x3.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class SpaceHeaterType : IfcFlowTerminalType
{
    /// <summary>
    /// Unlike SpaceHeaterTerminal, the keyword does not depend on the schema.
    /// </summary>
    public override string KeyWord { get { return StpKeyWord; } }

    internal IfcSpaceHeaterTypeEnum PredefinedTypeValue = IfcSpaceHeaterTypeEnum.NOTDEFINED;
    public IfcSpaceHeaterTypeEnum PredefinedType { get { return PredefinedTypeValue; } set { PredefinedTypeValue = value; } }

    internal new static string StpKeyWord = "IFCSPACEHEATERTYPE";
    internal SpaceHeaterType() : base() { }
    internal SpaceHeaterType(SpaceHeaterType s) : base(s) { PredefinedTypeValue = s.PredefinedTypeValue; }
    internal SpaceHeaterType(STPModelData m, string name, List<int> genData) : base(m, name, genData) { }
    internal static void ParseFields(SpaceHeaterType s, List<string> arrFields, ref int ipos)
    {
        IfcDistributionFlowElementType.parseFields(s, arrFields, ref ipos);
        // Enum.Parse throws if the field is "$". Quotes and dots are the only
        // characters removed.
        s.PredefinedTypeValue = (IfcSpaceHeaterTypeEnum)Enum.Parse(typeof(IfcSpaceHeaterTypeEnum), arrFields[ipos++].Replace("\'", "").Replace(".", ""));
    }
    internal static SpaceHeaterType Parse(string strDef)
    {
        SpaceHeaterType s = new SpaceHeaterType();
        int ipos=0;
		ParseFields(s, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return s;
    }
	/// <summary>
	/// Three cases: under IFC2x3 nothing is added; NOTDEFINED writes IFC.NOTDEF; any other value is
	/// written between dots.
	/// </summary>
	internal override string STPData()
	{
		return base.STPData() + (Model.mSchema == Schema.IFC2x3 ? "" : (PredefinedTypeValue == IfcSpaceHeaterTypeEnum.NOTDEFINED ? IFC.NOTDEF : ",." + PredefinedTypeValue.ToString() + "."));
	}
}
