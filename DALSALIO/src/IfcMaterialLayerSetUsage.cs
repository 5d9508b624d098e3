/*
 * Reads, holds and writes the usage record that ties a material layer set, by id, to a layer
 * direction, a direction sense, an offset from the reference line and, outside IFC2x3, a trailing
 * number. MaterialLayerSetUsage.Parse and STPData use the same field order, so a written record
 * parses back into the same fields. Thickness and material are not stored on the usage; they are
 * looked up through the model from the referenced set. DirectedMaterialLayerSet instead extends
 * the layer set itself, appending a direction and a 2D width after the set's own fields.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Collections;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.Forms;

// IfcMaterialLayerSetUsage
//   IfcMaterialLayerSet
//     IfcMaterialLayer[]
//       IfcMaterial
internal class MaterialLayerSetUsage : IfcMaterialUsageDefinition
{
    /// <summary>
    /// thicknessi holds the offset from the reference line, and scaleFactor is exposed as Offset.
    /// </summary>
    private int materialLayerSetId;
    /// <summary>
    /// IfcMaterialLayerSet.FindOrAddUsage treats two usages as equal when Direction and Sense match
    /// and Depth lies within model.Tolerance.
    /// </summary>
    private IfcLayerSetDirectionEnum directionSetting;
    private IfcDirectionSenseEnum directionSense;
    private double thicknessi;
    /// <summary>
    /// Only parsing and the copy constructor set this; the building constructor leaves it at 0, and
    /// STPData writes that 0 outside IFC2x3.
    /// </summary>
    private double scaleFactor;

    internal MaterialLayerSetUsage() : base() { }

    internal MaterialLayerSetUsage(MaterialLayerSetUsage other) : base(other)
    {
        // Only the id is copied, so the copy and the original refer to the same layer set entity.
        materialLayerSetId = other.materialLayerSetId;
        directionSetting = other.directionSetting;
        directionSense = other.directionSense;
        thicknessi = other.thicknessi;
        scaleFactor = other.scaleFactor;
    }

    internal MaterialLayerSetUsage(STPModelData m, IfcMaterialLayerSet materialLayerSet, IfcLayerSetDirectionEnum directionSetting,
        IfcDirectionSenseEnum directionSense, double offsetFromReferenceLine, List<int> genData) :
        base(m, genData)
    {
        // The set is kept by id alone; adding this usage to the set's own list is done by
        // FindOrAddUsage, not here.
        this.materialLayerSetId = materialLayerSet.id;
        this.directionSetting = directionSetting;
        this.directionSense = directionSense;
        this.thicknessi = offsetFromReferenceLine;
    }

    internal static MaterialLayerSetUsage Parse(string strDef)
    {
        MaterialLayerSetUsage ms = new MaterialLayerSetUsage();
        // Fields start at 0, and ParseUsageFields leaves pos just after the last field it read.
        int pos = 0;
        ParseUsageFields(ms, UtilityIFC.Options.parseFields(strDef), ref pos);
        return ms;
    }

    /// <summary>
    /// The direction and sense enum values are written with surrounding points in the file, so the
    /// points are stripped before Enum.Parse. An unknown name throws.
    /// </summary>
    internal static void ParseUsageFields(MaterialLayerSetUsage m, List<string> arrFields, ref int ipos)
    {
        // The base fields come first, in the same order STPData writes them.
        IfcMaterialUsageDefinition.parseFields(m, arrFields, ref ipos);
        m.materialLayerSetId = UtilityIFC.Options.parseId(arrFields[ipos++]);
        m.directionSetting = (IfcLayerSetDirectionEnum)Enum.Parse(typeof(IfcLayerSetDirectionEnum), arrFields[ipos++].Replace(Constants.Point,""));
        m.directionSense = (IfcDirectionSenseEnum)Enum.Parse(typeof(IfcDirectionSenseEnum), arrFields[ipos++].Replace(Constants.Point, ""));
        m.thicknessi = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        try
        {
            // The trailing field is read only outside IFC2x3, and only when the field is
            // present. A parse failure leaves it at 0.
            if (UtilityIFC.ModelData.Schema != Schema.IFC2x3 && ipos < arrFields.Count)
                m.scaleFactor = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        }
        catch (Exception) { }
    }

    internal override string STPData()
    {
        // The layout is: base fields, set id, the direction and the sense each between points, the
        // offset as a length, then the scale factor only outside IFC2x3.
        string[] s = { base.STPData(),
            Constants.Comma,
            UtilityIFC.Options.formatId( materialLayerSetId ),
            Constants.Comma,
            Constants.Point + directionSetting.ToString() + Constants.Point,
            Constants.Comma,
            Constants.Point + directionSense.ToString() + Constants.Point,
            Constants.Comma,
            UtilityIFC.Options.formatLength( thicknessi ),
            (model.Schema == Schema.IFC2x3) ? "" : Constants.Comma + UtilityIFC.Options.formatNumber( scaleFactor )
        };
        return string.Concat(s);
    }

    /// <summary>
    /// Returns 0 when the id does not refer to a layer set.
    /// </summary>
    internal double ComputeThickness()
    {
        // A set whose cached total is above zero returns it unchanged, so layer edits after that
        // are not reflected here.
        IfcMaterialLayerSet mls = model[materialLayerSetId] as IfcMaterialLayerSet;
        return mls != null ? mls.RecalculateThickness() : 0;
    }

    public override IfcMaterial Material
    {
        get
        {
            // Throws when materialLayerSetId does not refer to a layer set, because LayerSet is
            // then null.
            return LayerSet.Material;
        }
    }

    internal IfcMaterialLayerSet LayerSet
    {
        // Null when the id refers to an entity of another type.
        get { return model[materialLayerSetId] as IfcMaterialLayerSet; }
        // Only the id is stored, so a null value throws.
        set { materialLayerSetId = value.id; }
    }
    internal IfcLayerSetDirectionEnum Direction
    {
        get { return directionSetting; }
    }
    internal IfcDirectionSenseEnum Sense
    {
        get { return directionSense; }
    }
    internal double Depth
    {
        get { return thicknessi; }
        set { thicknessi = value; }
    }
    internal double Offset
    {
        get { return scaleFactor; }
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        // A usage that references a set (id above zero) is always expanded.
        base.RequestRootNode(node, expand || materialLayerSetId > 0);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);
        // The layer set is shown as its own root node under this usage.
        if (materialLayerSetId > 0)
            model[materialLayerSetId].RequestRootNode(node, false);
    }

    public override string KeyWord { get { return KeyWordValue; } }
    internal static string KeyWordValue = "IFCMATERIALLAYERSETUSAGE";

}

/// <summary>
/// A layer set carrying a direction and a 2D offset. It writes the keyword
/// IFCMATERIALLAYERSETUSAGE.
/// </summary>
internal class DirectedMaterialLayerSet : IfcMaterialLayerSet
{
    /// <summary>
    /// Both values are written after all the layer set fields.
    /// </summary>
    internal IfcLayerSetDirectionEnum Direction;
    internal Vector2d Offset = new Vector2d();

    internal DirectedMaterialLayerSet() : base() { }

    internal DirectedMaterialLayerSet(DirectedMaterialLayerSet other) : base(other)
    {
        Direction = other.Direction;
        // Vector2d is a struct, so the copy has its own Offset.
        Offset = other.Offset;
    }

    /// <summary>
    /// Built from one layer; the base constructor starts the cached total from that layer's
    /// thickness.
    /// </summary>
    internal DirectedMaterialLayerSet(IfcMaterialLayer layer, string name, string desc,
        IfcLayerSetDirectionEnum directionSetting, Vector2d width, List<int> genData) :
        base(layer, name, desc, genData)
    {
        this.Direction = directionSetting;
        this.Offset = width;
    }

    internal DirectedMaterialLayerSet(STPModelData m, List<IfcMaterialLayer> layers, string name, string desc,
        IfcLayerSetDirectionEnum directionSetting, Vector2d width, List<int> genData) :
        base(layers, name, desc, genData)
    {
        // As in the base constructor, layers must not be empty.
        this.Direction = directionSetting;
        this.Offset = width;
    }

    internal static DirectedMaterialLayerSet Parse(string strDef)
    {
        DirectedMaterialLayerSet ms = new DirectedMaterialLayerSet();
        int pos = 0;
        ParseDirectedFields(ms, UtilityIFC.Options.parseFields(strDef), ref pos);
        return ms;
    }

    internal static void ParseDirectedFields(DirectedMaterialLayerSet m, List<string> arrFields, ref int ipos)
    {
        // The layer set fields are read first, so ipos then points at the direction.
        IfcMaterialLayerSet.ParseLayerSetFields(m, arrFields, ref ipos);
        m.Direction = (IfcLayerSetDirectionEnum)Enum.Parse(typeof(IfcLayerSetDirectionEnum), arrFields[ipos++].Replace(Constants.Point, ""));
        string sWidth = arrFields[ipos++];
        // The width field is a bracketed list: the first and last characters are removed and the
        // rest is split on commas. A single value leaves Y at 0, so "(0.5)" gives (0.5, 0).
        string[] w = sWidth.Substring(1, sWidth.Length - 2).Split(Constants.Comma.ToCharArray());
        m.Offset = new Vector2d(double.Parse(w[0]), w.Length > 1 ? double.Parse(w[1]) : 0);
    }

    internal override string STPData()
    {
        // The direction is written by name alone, and the width as a bracketed list. Y is appended
        // only when its magnitude exceeds model.Tolerance, so (0.5, 0) writes as (0.5), which
        // ParseDirectedFields reads back as the same vector.
        object[] s = { base.STPData(),
            Constants.Comma,
            Direction.ToString(),
            Constants.Comma,
            Constants.BeginListArray,
            Offset.X,
            Math.Abs(Offset.Y) > model.Tolerance ? Constants.Comma + Offset.Y.ToString() : "",
            Constants.EndListArray
        };
        return string.Concat(s);
    }

    public override string KeyWord { get { return KeyWordValue2; } }

    /// <summary>
    /// This is the same keyword that MaterialLayerSetUsage writes.
    /// </summary>
    internal static string KeyWordValue2 = "IFCMATERIALLAYERSETUSAGE";
}
