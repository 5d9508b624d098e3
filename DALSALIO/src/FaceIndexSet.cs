/*
 * Holds a set index and a list of face indices under the IFCTOPOLOGYREPRESENTATION keyword.
 * ReadFields and STPData handle both after the base item fields, and getGeom supplies no geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.Forms;

internal class FaceIndexSet : IfcGeometricRepresentationItem
{
    internal new static string TypeKeyword = "IFCTOPOLOGYREPRESENTATION";

    public override string KeyWord { get { return TypeKeyword; } }

    internal int SetIndex;
    internal List<int> FaceIndices = new List<int>();

    internal FaceIndexSet(FaceIndexSet a) : base((IfcGeometricRepresentationItem)a)
    {
        SetIndex = a.SetIndex;
        // Copies the list, so the copy and the source can change their indices independently.
        FaceIndices = new List<int>(a.FaceIndices.ToArray());
    }
    internal FaceIndexSet() : base() { }

    internal static void ReadFields(FaceIndexSet a, List<string> b, ref int c)
    {
        IfcGeometricRepresentationItem.parseFields(a, b, ref c);
        a.SetIndex = UtilityIFC.Options.ParseRefValue(b[c++]);
        string indices = b[c++];
        // A "$" field leaves FaceIndices as the empty list it started with.
        if (indices != "$")
           a.FaceIndices = UtilityIFC.Options.ParseRefs(indices);
    }
    internal static FaceIndexSet Parse(string strDef)
    {
        FaceIndexSet myPlacement = new FaceIndexSet();
        int ipos = 0;
        ReadFields(myPlacement, UtilityIFC.Options.Split(strDef), ref ipos);
        return myPlacement;
    }

    internal override string STPData()
    {
        string str = base.STPData();
        str += "," + UtilityIFC.Options.FormatRefValue(SetIndex);
        // An empty list writes "$". Indices {3, 7} write ",(", then FormatRefValue(3), ",",
        // FormatRefValue(7) and ")".
        if (FaceIndices.Count <= 0)
            return str + ",$";

        str += ",(" + UtilityIFC.Options.FormatRefValue(FaceIndices[0]);
        for (int i = 1; i < FaceIndices.Count; i++)
            str += "," + UtilityIFC.Options.FormatRefValue(FaceIndices[i]);
        return str + ")";
    }

    public override GeometryBase getGeom(bool precise)
    {
        return null;
    }
}
