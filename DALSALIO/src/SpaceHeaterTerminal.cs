/*
 * Space heater as a flow terminal. In schemas after IFC2x3 it uses its own keyword and writes a
 * predefined type after the terminal fields; under IFC2x3 it falls back to the base keyword and
 * fields.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class SpaceHeaterTerminal : IfcFlowTerminal
{
    /// <summary>
    /// Under IFC2x3 the base flow terminal keyword is written instead of IFCSPACEHEATER.
    /// </summary>
    public override string KeyWord
    {
        get
        {
            if (Model.mSchema != Schema.IFC2x3)
                return StpKeyWord;
            return base.KeyWord;
        }
    }

    internal IfcSpaceHeaterTypeEnum PredefinedTypeValue = IfcSpaceHeaterTypeEnum.NOTDEFINED;
    public IfcSpaceHeaterTypeEnum PredefinedType { get { return PredefinedTypeValue; } set { PredefinedTypeValue = value; } }

    internal new static string StpKeyWord = "IFCSPACEHEATER";
    internal SpaceHeaterTerminal(SpaceHeaterTerminal m) : base(m) { PredefinedTypeValue = m.PredefinedTypeValue; }
    internal SpaceHeaterTerminal() : base() { }
    /// <summary>
    /// Substring drops the first and last characters, so ".NOTDEFINED." becomes "NOTDEFINED". A
    /// field without a leading '.' leaves the type at NOTDEFINED.
    /// </summary>
    internal static void ParseFields(SpaceHeaterTerminal s, List<string> arrFields, ref int ipos)
    {
        IfcFlowTerminal.ReadTerminalFields(s, arrFields, ref ipos);
        string t = arrFields[ipos++];
        if (t[0] == '.')
            s.PredefinedTypeValue = (IfcSpaceHeaterTypeEnum)Enum.Parse(typeof(IfcSpaceHeaterTypeEnum), t.Substring(1, t.Length - 2));
    }

    internal static SpaceHeaterTerminal Parse(string strDef)
    {
        SpaceHeaterTerminal s = new SpaceHeaterTerminal();
        int ipos=0;
		ParseFields(s, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return s;
    }

	/// <summary>
	/// Under IFC2x3 the predefined type is left out and the record ends after the base fields.
	/// </summary>
	internal override string STPData()
	{
		return base.STPData() + (Model.mSchema == Schema.IFC2x3 ? "" : ",." + PredefinedTypeValue.ToString() + ".");
	}
}
