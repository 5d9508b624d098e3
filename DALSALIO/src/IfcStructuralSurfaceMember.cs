/*
 * Models a structural surface member: a face or a triangulated face set with a surface type and a
 * thickness. The thickness is either computed from a material layer set usage or passed in along
 * with a material. ReadFields reads the base member fields, then the type and thickness, and
 * STPData writes them back in the same order. When baked into Rhino, the member goes under nested
 * layers for the analysis model, the material and the thickness. ScalarListItem extends it with a
 * list of reals and a count written after the surface fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Rhino.DocObjects;
using System.Drawing;

using DALSALIO.IFC;
using System.Windows.Forms;

internal class IfcStructuralSurfaceMember : IfcStructuralMember
{
    internal static string SurfaceKeyword = ResourceStrings.LookupString(17509);
    public override string KeyWord { get { return SurfaceKeyword; } }
    /// <summary>
    /// The copy constructor does not carry this over, so a copy starts with an empty list.
    /// </summary>
    internal List<int> Indices = new List<int>();
    internal IfcStructuralSurfaceTypeEnum SurfaceType = IfcStructuralSurfaceTypeEnum.NOTDEFINED;
    internal double Thickness;

    internal IfcStructuralSurfaceMember()
    {
    }
    internal IfcStructuralSurfaceMember(IfcStructuralSurfaceMember s)
        : base(s)
    {
        SurfaceType = s.SurfaceType;
        Thickness = s.Thickness;
    }
    internal IfcStructuralSurfaceMember(IfcStructuralAnalysisModel model, IfcFace face, IfcStructuralSurfaceTypeEnum surfaceType, MaterialLayerSetUsage layerUsage, int index, List<int> genData)
        : base(model, new IfcTopologyRepresentation(face, ResourceStrings.LookupString(6171), genData), layerUsage, index, genData)
    {
        // The name is resource 17533 with the index appended, so index 4 gives that prefix
        // followed by 4.
        Name = ResourceStrings.LookupString(17533) + index;
        SurfaceType = surfaceType;
        // Thickness is derived from the layer set usage; the two overloads that take a material
        // take it as given instead.
        Thickness = layerUsage.ComputeThickness();
    }
    internal IfcStructuralSurfaceMember(IfcStructuralAnalysisModel model, IfcTriangulatedFaceSet faceSet, IfcStructuralSurfaceTypeEnum surfaceType, MaterialLayerSetUsage layerUsage, int index, List<int> genData)
        : base(model, new IfcShapeRepresentation(faceSet, genData), layerUsage, index, genData)
    {
        Name = ResourceStrings.LookupString(17533) + index;
        SurfaceType = surfaceType;
        Thickness = layerUsage.ComputeThickness();
    }
    internal IfcStructuralSurfaceMember(IfcStructuralAnalysisModel model, IfcFace face, IfcStructuralSurfaceTypeEnum surfaceType, double thickness, IfcMaterial material, int index, List<int> genData)
        : base(model, new IfcTopologyRepresentation(face, ResourceStrings.LookupString(6171), genData), material, index, genData)
    {
        Name = ResourceStrings.LookupString(17533) + index;
        SurfaceType = surfaceType;
        Thickness = thickness;
    }
    internal IfcStructuralSurfaceMember(IfcStructuralAnalysisModel model, IfcTriangulatedFaceSet faceSet, IfcStructuralSurfaceTypeEnum surfaceType, double thickness, IfcMaterial material, int index, List<int> genData)
        : base(model, new IfcShapeRepresentation(faceSet, genData), material, index, genData)
    {
        Name = ResourceStrings.LookupString(17533) + index;
        SurfaceType = surfaceType;
        Thickness = thickness;
    }
    internal static IfcStructuralSurfaceMember Parse(string strDef)
    {
        IfcStructuralSurfaceMember s = new IfcStructuralSurfaceMember();
        int ipos = 0;
        ReadFields(s, UtilityIFC.Options.Split(strDef), ref ipos);
        return s;
    }
    internal static void ReadFields(IfcStructuralSurfaceMember s, List<string> arrFields, ref int ipos)
    {
        IfcStructuralMember.ParseFieldsInto(s, arrFields, ref ipos);
        // Resource 8080 is stripped before Enum.Parse, which throws on a name that is not in
        // IfcStructuralSurfaceTypeEnum.
        s.SurfaceType = (IfcStructuralSurfaceTypeEnum)Enum.Parse(typeof(IfcStructuralSurfaceTypeEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
        s.Thickness = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
    }
    internal override string STPData()
    {
        // SurfaceType is written by its enum name, so ReadFields can parse it back.
        return base.STPData() + ResourceStrings.LookupString(5656) + SurfaceType.ToString() + ResourceStrings.LookupString(2932) + UtilityIFC.Options.FormatDouble(Thickness);
    }
    internal override List<Guid> BakeIntoDocument(double scale, Layer layer, bool flag, ref int errCount)
    {
        IfcStructuralAnalysisModel model = FindStructAnalysisModel(false);
        // Uses the analysis model's layer when a model with a layer is found, and the given layer
        // otherwise.
        Layer targetLayer = (model != null && model.ModelLayer != null) ? model.ModelLayer : layer;
        IfcMaterial material = MaterialSelect as IfcMaterial;
        // Members whose material is an IfcMaterial get an extra sub-layer named after the
        // material.
        if (material != null)
            targetLayer = DALSALIO.DALSALIORhino.GGRhino.CreateLayer(material.Name, targetLayer, Color.Empty);
        // Thicknesses above 1 are rounded to whole numbers and others to three decimals: 12.5
        // gives 12 under Math.Round's default round-to-even, 1.0 gives 1, and 0.20049 gives 0.2;
        // ToString follows the current culture.
        string thicknessName = Thickness > 1.0 ? Math.Round(Thickness, 0).ToString() : Math.Round(Thickness, 3).ToString();
        targetLayer = DALSALIO.DALSALIORhino.GGRhino.CreateLayer(thicknessName, targetLayer, Color.Empty);
        // The base bake receives the thickness layer as its target.
        return base.BakeIntoDocument(scale, targetLayer, flag, ref errCount);
    }
}

internal class ScalarListItem : IfcStructuralSurfaceMember
{
    /// <summary>
    /// Uses the same keyword as IfcStructuralSurfaceMember, so the two record types can't be told apart by
    /// keyword.
    /// </summary>
    internal static string ScalarListKeyword = ResourceStrings.LookupString(17509);
    public override string KeyWord { get { return ScalarListKeyword; } }
    internal List<double> Values = new List<double>();
    internal int Count;

    internal ScalarListItem()
    {
    }
    internal ScalarListItem(ScalarListItem s)
        : base(s)
    {
        // Values gets its own list, so edits to the copy do not reach the source.
        Values = new List<double>(s.Values.ToArray());
        Count = s.Count;
    }
    internal static ScalarListItem Parse(string strDef)
    {
        ScalarListItem s = new ScalarListItem();
        int ipos = 0;
        ReadFields(s, UtilityIFC.Options.Split(strDef), ref ipos);
        return s;
    }
    internal static void ReadFields(ScalarListItem s, List<string> arrFields, ref int ipos)
    {
        IfcStructuralSurfaceMember.ReadFields(s, arrFields, ref ipos);
        // All values share one field, which is split into sub-fields; each parsed value is
        // appended to whatever Values already holds.
        List<string> valueFields = UtilityIFC.Options.Split(arrFields[ipos++]);
        for (int i = 0; i < valueFields.Count; i++)
            s.Values.Add(UtilityIFC.Options.ParseReal(valueFields[i]));
        s.Count = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
    }
    internal override string STPData()
    {
        // The first value follows resource 2240 and later ones follow resource 5752; Count is
        // written after resource 3962 in reference format, in the reverse of how ReadFields reads
        // them.
        string data = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatReal(Values[0]);
        for (int i = 1; i < Values.Count; i++)
            data = data + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(Values[i]);
        return data + ResourceStrings.LookupString(3962) + UtilityIFC.Options.FormatRefValue(Count);
    }
}
