/*
 * Defines a procedure type object that adds one predefined procedure type, defaulting to
 * NOTDEFINED, to the IfcTypeProcess attributes. ReadAttributes reads that value after the base
 * fields. STPData writes it back between fixed lookup strings, or writes nothing at all when
 * ModelContext.ExportFlag is 0.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;
using DALSALIO.IFC;
using Rhino.Geometry;
using Rhino.DocObjects;
using DALSALIO.DALSALIORhino;

internal class ProcedureType : IfcTypeProcess
{
    internal static string ProcedureTypeKeyWord = ResourceStrings.LookupString(23194);
    public override string KeyWord
    {
        get { return ProcedureTypeKeyWord; }
    }
    /// <summary>
    /// Reads and writes the same storage as PredefinedTypeValue, which the constructors, parsing
    /// and output use directly.
    /// </summary>
    internal IfcProcedureTypeEnum PredefinedType
    {
        get { return this.PredefinedTypeValue; }
        set { this.PredefinedTypeValue = value; }
    }
    internal IfcProcedureTypeEnum PredefinedTypeValue
         = IfcProcedureTypeEnum.NOTDEFINED;

    internal ProcedureType() { }
    internal ProcedureType(ProcedureType other) : base((IfcTypeProcess)other) { this.PredefinedTypeValue = other.PredefinedTypeValue; }
    internal ProcedureType(STPModelData model, string name, IfcProcedureTypeEnum predefinedType, List<int> entityId) : base(model, name, entityId) { this.PredefinedTypeValue = predefinedType; }

    /// <summary>
    /// Strips the lookup-8080 string, the one STPData writes after the value, before parsing; a
    /// name that matches no enum value throws from Enum.Parse.
    /// </summary>
    internal static void ReadAttributes(ProcedureType procedureType, List<string> fields, ref int index)
    {
        IfcTypeProcess.ParseAttributes(procedureType, fields, ref index);
        procedureType.PredefinedTypeValue
            = ((IfcProcedureTypeEnum)(Enum.Parse(typeof(IfcProcedureTypeEnum),
                    fields[index++].Replace(ResourceStrings.LookupString(8080), ""))));
    }

    internal static ProcedureType Parse(string strDef)
    {
        ProcedureType res = new ProcedureType();
        int index = 0;
        {
            ReadAttributes(res, UtilityIFC.Helper.Split(strDef), ref index);
            return res;
        }
    }

    internal override string STPData()
    {
        // With a non-zero export flag, appends lookup 5656, the enum name and lookup 8080 to the
        // base data; for example, NOTDEFINED is written between those two strings.
        return (((ModelContext.ExportFlag != 0)) ? ((base.STPData() + (ResourceStrings.LookupString(5656) + (this.PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080)))))
                    : "");
    }
}
