/*
 * Reads and writes the STEP record of a reinforcing mesh on top of the inherited
 * reinforcing-element fields. Parse splits the record text and hands the argument list to
 * ParseOwnFields, which consumes the base fields first and then eight real values in a fixed
 * order, followed by an optional predefined type. STPData writes the same values back in the same
 * order, so the two methods must be changed together or records written by one will no longer be
 * read correctly by the other.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

using Rh = Rhino;
using rc = Rhino.Collections;
using aab = DALSALIO.IFC.UtilityIFC;

internal class ReinforcingMesh : IfcReinforcingElement
{
    #region Members
    #endregion

    #region Properties
    /// <summary>
    /// Every instance reports the single shared TypeKeyWord, so all meshes carry the same entity
    /// keyword.
    /// </summary>
    public override string KeyWord => TypeKeyWord;
    public IfcReinforcingMeshTypeEnum PredefinedType
    {
        get { return PredefinedTypeValue; }
        set { PredefinedTypeValue = value; }
    }

    /// <summary>
    /// Stays NOTDEFINED unless a copy, a parse of a dotted enumeration token or the PredefinedType
    /// setter changes it.
    /// </summary>
    internal IfcReinforcingMeshTypeEnum PredefinedTypeValue = IfcReinforcingMeshTypeEnum.NOTDEFINED;
    #endregion

    #region Constructors
    internal ReinforcingMesh()
    {
    }
    /// <summary>
    /// Copies all eight numeric fields and the predefined type after the base copy; a field added
    /// later must also be added here or copies will silently lose it.
    /// </summary>
    internal ReinforcingMesh(ReinforcingMesh a)
     : base(a)
    {
        MeshLength = a.MeshLength;    // MeshLength
        MeshWidth = a.MeshWidth;    // MeshWidth
        LongitudinalBarDiameter = a.LongitudinalBarDiameter;    // LongitudinalBarNominalDiameter
        TransverseBarDiameter = a.TransverseBarDiameter;    // TransverseBarNominalDiameter
        LongitudinalBarArea = a.LongitudinalBarArea;    // LongitudinalBarCrossSectionArea
        TransverseBarArea = a.TransverseBarArea;    // TransverseBarCrossSectionArea
        LongitudinalBarSpacing = a.LongitudinalBarSpacing;    // LongitudinalBarSpacing
        TransverseBarSpacing = a.TransverseBarSpacing;    // TransverseBarSpacing
        PredefinedTypeValue = a.PredefinedTypeValue;    // PredefinedType
    }
    /// <summary>
    /// Sets none of the mesh fields, so they keep their defaults of 0.0 and the predefined type
    /// stays NOTDEFINED until assigned afterwards.
    /// </summary>
    internal ReinforcingMesh(IfcProduct hostProduct, IfcRepresentationItem representationItem, List<int> auxInfo)
     : base(hostProduct, representationItem, auxInfo)
    {
        // :IFCREINFORCINGELEMENT(<IfcRoot>, <IfcObjectDefinition>, <IfcObject>)
        // MeshLength
        // MeshWidth
        // LongitudinalBarNominalDiameter
        // TransverseBarNominalDiameter
        // LongitudinalBarCrossSectionArea
        // TransverseBarCrossSectionArea
        // LongitudinalBarSpacing
        // TransverseBarSpacing
    }
    #endregion

    #region Methods
    internal static ReinforcingMesh Parse(string strDef)
    {
        // :IFCREINFORCINGELEMENT(<IfcRoot>, <IfcObjectDefinition>, <IfcObject>)
        // MeshLength
        // MeshWidth
        // LongitudinalBarNominalDiameter
        // TransverseBarNominalDiameter
        // LongitudinalBarCrossSectionArea
        // TransverseBarCrossSectionArea
        // LongitudinalBarSpacing
        // TransverseBarSpacing
        ReinforcingMesh result = new ReinforcingMesh();
        // Parsing starts at the first argument; ParseOwnFields advances pos past every field it
        // reads.
        int pos = 0;

        ParseOwnFields(result, UtilityIFC.Options.Split(strDef), ref pos);
        
        return result;
    }
    /// <summary>
    /// The base fields must be consumed first, because pos is shared and each later read takes
    /// args[pos] and then advances it by one.
    /// </summary>
    internal static void ParseOwnFields(ReinforcingMesh me, List<string> args, ref int pos)
    {
        // :IFCREINFORCINGELEMENT(<IfcRoot>, <IfcObjectDefinition>, <IfcObject>)
        // MeshLength
        // MeshWidth
        // LongitudinalBarNominalDiameter
        // TransverseBarNominalDiameter
        // LongitudinalBarCrossSectionArea
        // TransverseBarCrossSectionArea
        // LongitudinalBarSpacing
        // TransverseBarSpacing
        IfcReinforcingElement.parseFields(me, args, ref pos);
        me.MeshLength = UtilityIFC.Options.ParseReal(args[pos++]);    //           double   MeshLength
        me.MeshWidth = UtilityIFC.Options.ParseReal(args[pos++]);    // Real   double   MeshWidth
        me.LongitudinalBarDiameter = UtilityIFC.Options.ParseReal(args[pos++]);    // Positive_Length   double   LongitudinalBarNominalDiameter
        me.TransverseBarDiameter = UtilityIFC.Options.ParseReal(args[pos++]);    // Positive_Length   double   TransverseBarNominalDiameter
        me.LongitudinalBarArea = UtilityIFC.Options.ParseReal(args[pos++]);    // Area   double   LongitudinalBarCrossSectionArea
        me.TransverseBarArea = UtilityIFC.Options.ParseReal(args[pos++]);    // Area   double   TransverseBarCrossSectionArea
        me.LongitudinalBarSpacing = UtilityIFC.Options.ParseReal(args[pos++]);    // Positive_Length   double   LongitudinalBarSpacing
        me.TransverseBarSpacing = UtilityIFC.Options.ParseReal(args[pos++]);    // Positive_Length   double   TransverseBarSpacing

        // The shape of the reinforcing mesh.
        if (UtilityIFC.ModelData.ExportFlag != 0)
        {
            // The predefined-type field is read only when the export flag held by
            // UtilityIFC.ModelData is nonzero; otherwise pos is not advanced and no argument is
            // consumed for it.
            string pdstr = args[pos++];
            // Only a token whose first character is a dot is treated as an enumeration value; any
            // other token, such as an unset marker, leaves NOTDEFINED in place, and a dotted name
            // that is not an enum member makes Enum.Parse throw.
            if (pdstr[0] == '.') me.PredefinedTypeValue = (IfcReinforcingMeshTypeEnum)Enum.Parse(typeof(IfcReinforcingMeshTypeEnum), pdstr.Replace(ResourceStrings.LookupString(8080), ""));    // OPTIONAL   IfcReinforcingMeshTypeEnum   PredefinedType
        }
    }
    /// <summary>
    /// No separator is written before the predefined-type field, so that field depends entirely on
    /// the looked-up strings it is built from.
    /// </summary>
    internal override string STPData()
    {
        // :IFCREINFORCINGELEMENT(<IfcRoot>, <IfcObjectDefinition>, <IfcObject>)
        // MeshLength
        // MeshWidth
        // LongitudinalBarNominalDiameter
        // TransverseBarNominalDiameter
        // LongitudinalBarCrossSectionArea
        // TransverseBarCrossSectionArea
        // LongitudinalBarSpacing
        // TransverseBarSpacing
        return string.Concat(
            base.STPData(),
            ",",
            UtilityIFC.Options.FormatDouble(MeshLength),    // double   MeshLength
            ",",
            UtilityIFC.Options.FormatDouble(MeshWidth),    // Real   double   MeshWidth
            ",",
            UtilityIFC.Options.FormatReal(LongitudinalBarDiameter),    // Positive_Length   double   LongitudinalBarNominalDiameter
            ",",
            UtilityIFC.Options.FormatReal(TransverseBarDiameter),    // Positive_Length   double   TransverseBarNominalDiameter
            ",",
            UtilityIFC.Options.FormatReal(LongitudinalBarArea),    // Area   double   LongitudinalBarCrossSectionArea
            ",",
            UtilityIFC.Options.FormatReal(TransverseBarArea),    // Area   double   TransverseBarCrossSectionArea
            ",",
            UtilityIFC.Options.FormatReal(LongitudinalBarSpacing),    // Positive_Length   double   LongitudinalBarSpacing
            ",",
            UtilityIFC.Options.FormatReal(TransverseBarSpacing),    // Positive_Length   double   TransverseBarSpacing

            // The shape of the reinforcing mesh.
            mModel.ExportFlag == 0 ? "" : PredefinedTypeValue == IfcReinforcingMeshTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + PredefinedTypeValue + ResourceStrings.LookupString(8080)    // OPTIONAL   IfcReinforcingMeshTypeEnum   PredefinedType
            );
    }
    #endregion

    #region Private
    internal static string TypeKeyWord = ResourceStrings.LookupString(22495);

    /// <summary>
    /// The eight values below are written with no range check and default to 0.0; MeshLength and
    /// MeshWidth are formatted with FormatDouble, while the other six use FormatReal.
    /// </summary>
    internal double MeshLength;
    internal double MeshWidth;
    internal double LongitudinalBarDiameter;
    internal double TransverseBarDiameter;
    internal double LongitudinalBarArea;
    internal double TransverseBarArea;
    internal double LongitudinalBarSpacing;
    internal double TransverseBarSpacing;
    #endregion
}
