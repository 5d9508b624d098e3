/*
 * Extends a material layer with a layer-set direction and a list of direction sense values, read
 * and written after the base layer fields.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class DirectedMaterialLayer : IfcMaterialLayer
{
    public override string KeyWord { get { return DirectedMaterialLayer.LayerKeyWord; } }

    internal IfcLayerSetDirectionEnum Direction;
    /// <summary>
    /// STPData writes the first value and, when present, the second, so at most two values are
    /// written.
    /// </summary>
    internal List<double> Dimensions = new List<double>(2);

    internal DirectedMaterialLayer() { }
    /// <summary>
    /// The dimension list is copied into a new list, so the copy does not share it with the source.
    /// </summary>
    internal DirectedMaterialLayer(DirectedMaterialLayer l) : base(l) { this.Direction = l.Direction; this.Dimensions = new List<double>(l.Dimensions); }
    internal DirectedMaterialLayer(STPModelData m, IfcMaterial mat, double thickness, bool isVentilated, string name, string description, string category, double priority, IfcLayerSetDirectionEnum direction, List<double> directionSense, List<int> lstData) :
        base(m, mat, thickness, isVentilated, name, description, category, priority, lstData)
    {
        this.Direction = direction;
        this.Dimensions = new List<double>(directionSense);
    }
    internal static DirectedMaterialLayer Parse(string strDef) { DirectedMaterialLayer l = new DirectedMaterialLayer(); int ipos = 0; ParseLayerFields(l, UtilityIFC.Options.Split(strDef), ref ipos); return l; }
    internal static void ParseLayerFields(DirectedMaterialLayer l, List<string> arrFields, ref int ipos)
    {
        IfcMaterialLayer.ParseLayerFields(l, arrFields, ref ipos);
        // The LookupString(8080) token is stripped before the enum name is parsed. An unrecognised
        // name makes Enum.Parse throw.
        l.Direction = (IfcLayerSetDirectionEnum)Enum.Parse(typeof(IfcLayerSetDirectionEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
        // The field's first and last characters are dropped before the inner list is split. ipos -
        // 1 refers to the field just consumed by ipos++.
        List<string> directionSense = UtilityIFC.Options.Split(arrFields[ipos++].Substring(1, arrFields[ipos - 1].Length - 2));
        for (int i = 0; i < directionSense.Count; i++) l.Dimensions.Add(UtilityIFC.Options.ParseReal(directionSense[i]));
    }
    internal override string STPData()
    {
        // Dimensions[0] must exist, and values beyond the second are not written.
        return base.STPData() + ResourceStrings.LookupString(5656) + Direction.ToString() + ResourceStrings.LookupString(9406) + UtilityIFC.Options.FormatReal(Dimensions[0]) + (Dimensions.Count > 1 ? (ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(Dimensions[1])) : "") + ResourceStrings.LookupString(5920);
    }
    internal static string LayerKeyWord = ResourceStrings.LookupString(9378);
}
