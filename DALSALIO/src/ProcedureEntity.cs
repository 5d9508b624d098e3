/*
 * Defines a procedure process entity that stores a name, a procedure type and a second long
 * description. Parse and ReadAttributes fill these from split text. STPData appends them to the
 * base output, each preceded by a fixed lookup string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.Forms;
using DALSALIO.DALSALIORhino;
using DALSALIO.IFC;
using Rhino.DocObjects;
using Rhino.Geometry;

/// <summary>
/// Procedure entity; its three own attributes follow the IfcProcess attributes in both the read and
/// write order.
/// </summary>
internal class ProcedureEntity : IfcProcess
{
    internal static string ProcedureKeyWord = ResourceStrings.LookupString(23279);
    public override string KeyWord
    {
        get { return ProcedureKeyWord; }
    }
    internal string ProcedureName;
    internal IfcProcedureTypeEnum ProcedureType;
    /// <summary>
    /// Starts at the unset marker; ProcedureName has no initializer and stays null until it is read
    /// or copied.
    /// </summary>
    internal string LongDescription2 = ResourceStrings.LookupString(6139);
    internal ProcedureEntity() { }
    internal ProcedureEntity(ProcedureEntity other) : base((IfcProcess)other) { ProcedureName = other.ProcedureName; ProcedureType = other.ProcedureType; LongDescription2 = other.LongDescription2; }

    internal static ProcedureEntity Parse(string strDef)
    {
        ProcedureEntity res = new ProcedureEntity();
        int index = 0;
        {
            ReadAttributes(res, UtilityIFC.Helper.Split(strDef), ref index);
            return res;
        }
    }

    /// <summary>
    /// The type field has the lookup-8080 string removed before Enum.Parse, which throws on text
    /// that names no IfcProcedureTypeEnum value. The name and second description are stored exactly
    /// as read.
    /// </summary>
    internal static void ReadAttributes(ProcedureEntity procedure, List<string> fields, ref int index)
    {
        IfcProcess.ParseFields(procedure, fields, ref index);
        procedure.ProcedureName = fields[index++];
        procedure.ProcedureType = ((IfcProcedureTypeEnum)(Enum.Parse(typeof(IfcProcedureTypeEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""))));
        procedure.LongDescription2 = fields[index++];
    }
    internal override string STPData()
    {
        // Lookups 5752, 5656 and 2932 precede the three values in turn; a null ProcedureName adds
        // nothing because string.Concat treats null as empty.
        string[] parts = {ResourceStrings.LookupString(5752), this.ProcedureName, ResourceStrings.LookupString(5656), this.ProcedureType.ToString(), ResourceStrings.LookupString(2932), this.LongDescription2};
        return (base.STPData() + string.Concat(parts));
    }
}
