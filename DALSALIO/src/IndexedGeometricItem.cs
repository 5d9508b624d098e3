/*
 * Adds one entity reference, GeometryIndex, to a geometric representation item and carries it
 * through copying, parsing and STEP writing. ParseFields reads the base fields and then this
 * reference, and STPData appends it after the base data in the same order. The keyword is the
 * fixed string in GeometricItemKeyWord.
 */
using System.Collections.Generic;

using DALSALIO.IFC;
using DALSALIO.Forms;

internal class IndexedGeometricItem : IfcGeometricRepresentationItem
{
    #region "Variables"
    internal int GeometryIndex;
    #endregion

    #region "Properties"
    public override string KeyWord
    {
        get { return GeometricItemKeyWord; }
    }
    #endregion

    #region "Constructors"
    internal IndexedGeometricItem() { }

    /// <summary>
    /// The copy keeps the same index, so both items refer to the same entity.
    /// </summary>
    internal IndexedGeometricItem(IndexedGeometricItem d) : base((IfcGeometricRepresentationItem)d) { GeometryIndex = d.GeometryIndex; }
    #endregion
    #region "STEP Functions"

    internal static void ParseFields(IndexedGeometricItem ifc, List<string> fields, ref int d)
    {
        // The reference is the field right after the base fields, and d moves past it.
        IfcGeometricRepresentationItem.parseFields(ifc, fields, ref d); ifc.GeometryIndex = UtilityIFC.Options.ParseRefValue(fields[d++]);
    }

    internal static IndexedGeometricItem Parse(string strDef)
    {
        IndexedGeometricItem ifc = new IndexedGeometricItem();
        int num = 0;
        IndexedGeometricItem.ParseFields(ifc, UtilityIFC.Options.Split(strDef), ref num);

        return ifc;
    }

    internal override string STPData()
    {
        // The index is written through FormatRefValue in the same form ParseRefValue reads it back.
        return base.STPData() + "," + UtilityIFC.Options.FormatRefValue(this.GeometryIndex);
    }
    #endregion

    #region "Data"
    internal static string GeometricItemKeyWord = "IFCCARTESIANTRANSFORMATIONOPERATOR";
    #endregion
}
