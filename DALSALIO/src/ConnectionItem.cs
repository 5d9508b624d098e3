/*
 * Gives the base structural connection record its own keyword. Parse splits a definition string
 * into fields and starts a read position at zero. It then passes the fields to the base field
 * parser, so the base class reads every field.
 */
using System.Collections.Generic;
using Rhino.Geometry;

using DALSALIO.IFC;
using System.Windows.Forms;

internal class ConnectionItem : IfcStructuralConnection
{
    /// <summary>
    /// Looked up once when the class is first used and shared by all instances.
    /// </summary>
    internal static string ConnectionKeyword = ResourceStrings.LookupString(17500);
    public override string KeyWord { get { return ConnectionKeyword; } }

    internal ConnectionItem()
    {
    }
    internal ConnectionItem(ConnectionItem c)
        : base(c)
    {
    }
    internal ConnectionItem(IfcStructuralAnalysisModel model, IfcFaceSurface face, BoundaryFaceCondition condition, List<int> genData)
        : base(model, face, condition, 0, genData)
    {
    }
    internal static ConnectionItem Parse(string strDef)
    {
        ConnectionItem c = new ConnectionItem();
        int ipos = 0;
        ReadFields(c, UtilityIFC.Options.Split(strDef), ref ipos);
        return c;
    }
    internal static void ReadFields(ConnectionItem c, List<string> arrFields, ref int ipos)
    {
        IfcStructuralConnection.parseFields(c, arrFields, ref ipos);
    }
}
