/*
 * A concrete structural connection adds no fields of its own. Parsing delegates to the connection
 * field reader, and the keyword text comes from the resource table.
 */
using DALSALIO.Forms;
using DALSALIO.IFC;
using System.Collections.Generic;

internal class StructuralNodeConnection : IfcStructuralConnection
{
    public override string KeyWord { get { return KeyWordText6; } }


    internal StructuralNodeConnection() { }

    internal StructuralNodeConnection(StructuralNodeConnection orig)
        : base(orig)
    {
    }

    internal static StructuralNodeConnection Parse(string strDef)
    {
        StructuralNodeConnection pt = new StructuralNodeConnection();
        int pos = 0;
        ParseNodeFields(pt, UtilityIFC.Options.parseLstFields(strDef), ref pos);
        return pt;
    }

    /// <summary>
    /// The fields are exactly the structural connection fields, ending with the boundary-condition
    /// reference.
    /// </summary>
    internal static void ParseNodeFields(StructuralNodeConnection pt, List<string> arrFields, ref int ipos)
    {
        IfcStructuralConnection.parseFields(pt, arrFields, ref ipos);
    }

    internal static string KeyWordText6 = ResourceStrings.LookupString(17235);
}
