/*
 * Geometric representation item that carries a reference index and label, two further indices and
 * a magnitude after the inherited fields. It is written under the keyword held in
 * GeometricItemKeyWord. Parse splits the entity text, and ParseFields reads the values in the same
 * fixed order in which STPData writes them.
 */
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using DALSALIO.IFC;

#region Geometric Representation Item (IFC4)

internal class GeometricItemRecord : IfcGeometricRepresentationItem
{
    internal int ReferenceIndex;
    internal string ReferenceLabel;
    internal int FirstIndex;
    internal int SecondIndex;
    internal double Magnitude;

    public override string KeyWord => GeometricItemKeyWord;
    internal static string GeometricItemKeyWord = "IFCCARTESIANTRANSFORMATIONOPERATOR2D";

    /// <summary>
    /// no impl ctor
    /// </summary>
    internal GeometricItemRecord() : base() { }

    /// <summary>
    /// copy ctor
    /// </summary>
    /// <param name="a"></param>
    internal GeometricItemRecord(GeometricItemRecord a) : base(a)
    {
        ReferenceIndex = a.ReferenceIndex;
        ReferenceLabel = a.ReferenceLabel;
        FirstIndex = a.FirstIndex;
        SecondIndex = a.SecondIndex;
        Magnitude = a.Magnitude;
    }

    internal override string STPData()
    {
        // ReferenceLabel is written exactly as stored, and ParseFields stores the raw field text,
        // so a parsed label goes back out unchanged. The numbers pass through int2str and
        // double2str.
        return base.STPData()
            + "," + UtilityIFC.Options.int2str(ReferenceIndex)
            + "," + ReferenceLabel
            + "," + UtilityIFC.Options.int2str(FirstIndex)
            + "," + UtilityIFC.Options.int2str(SecondIndex)
            + "," + UtilityIFC.Options.double2str(Magnitude);
    }

    internal static void ParseFields(GeometricItemRecord c, List<string> arrFields, ref int ipos)
    {
        IfcGeometricRepresentationItem.parseFields(c, arrFields, ref ipos);
        // The order must match STPData: reference index, label, first index, second index,
        // magnitude. Each read advances ipos by one.
        c.ReferenceIndex = UtilityIFC.Options.str2int(arrFields[ipos++]);
        c.ReferenceLabel = arrFields[ipos++];
        c.FirstIndex = UtilityIFC.Options.str2int(arrFields[ipos++]);
        c.SecondIndex = UtilityIFC.Options.str2int(arrFields[ipos++]);
        c.Magnitude = UtilityIFC.Options.str2double(arrFields[ipos++]);
    }

    internal static GeometricItemRecord Parse(string strDef)
    {
        GeometricItemRecord cons = new GeometricItemRecord();
        int ipos = 0;
        ParseFields(cons, UtilityIFC.Options.breakLimbs(strDef), ref ipos);
        return cons;
    }
}
#endregion Geometric Representation Item (IFC4)
