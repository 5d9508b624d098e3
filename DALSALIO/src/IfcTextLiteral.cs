/*
 * Represents IFC text literals, optionally with an extent, as entities that parse from and write
 * back to STEP field lists and can place text in the active Rhino document. The placement and
 * extent are stored as step ids and looked up in ModelContext.Entities only when needed. The
 * extended type reads the base text fields first and then its own two, and writes them in that
 * same order.
 */
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class TextLiteral : IfcGeometricRepresentationItem
{
    public override string KeyWord { get { return TextKeyword; } }
    internal string Text;
    internal int PlacementId;
    /// <summary>
    /// Looked up again on every access. It gives null when the entity at PlacementId is not an
    /// IfcAxis2Placement, and GetPlane relies on it being non-null.
    /// </summary>
    internal IfcAxis2Placement Placement
    {
        get
        {
            return ModelContext.Entities[PlacementId] as IfcAxis2Placement;
        }
    }
    internal IfcTextPath Path;

    internal TextLiteral() { }
    internal TextLiteral(TextLiteral i) : base(i) { Text = i.Text; PlacementId = i.PlacementId; Path = i.Path; }
    internal TextLiteral(STPModelData m, string s, Plane pl, IfcTextPath e, List<int> grp)
        : base(m, grp)
    {
        Text = s;
        // Creates a new 3D placement entity from the plane and keeps only its step id.
        PlacementId = new IfcAxis2Placement3D(m, pl, grp).StepId;
        Path = e;
    }

    internal static TextLiteral Parse(string strDef)
    {
        TextLiteral itl = new TextLiteral();
        int i = 0;
        ReadTextFields(itl, UtilityIFC.Options.Split(strDef), ref i);
        return itl;
    }

    internal static void ReadTextFields(TextLiteral i, List<string> arrFields, ref int ipos)
    {
        IfcGeometricRepresentationItem.parseFields(i, arrFields, ref ipos);
        // Stored as the raw field and written back unchanged by STPData.
        i.Text = arrFields[ipos++];
        i.PlacementId = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
        // Strips the STEP enumeration dots before Enum.Parse, so ".X." parses as member X; a name
        // with no matching member throws.
        i.Path = (IfcTextPath)System.Enum.Parse(typeof(IfcTextPath), arrFields[ipos++].Replace(".", ""));
    }

    internal override string STPData()
    {
        // Writes the path name back between dots, the inverse of the parsing in ReadTextFields.
        return base.STPData() + "," + Text + "," + UtilityIFC.Options.FormatRefValue(PlacementId) + ",." + this.Path.ToString() + ".";
    }

    internal Plane GetPlane()
    {
        return Placement.Plane;
    }

    internal static string TextKeyword = "IFCTEXTLITERAL";
}

internal class TextLiteralWithExtent : TextLiteral
{
    public override string KeyWord { get { return ExtendedKeyword; } }
    internal int ExtentId;
    internal string BoxAlignment;

    internal TextLiteralWithExtent() { }
    internal TextLiteralWithExtent(TextLiteralWithExtent i) : base(i) { this.ExtentId = i.ExtentId; this.BoxAlignment = i.BoxAlignment; }
    internal TextLiteralWithExtent(STPModelData m, string s, Plane pl, IfcTextPath e, EllipseCurve ex, string a, List<int> grp)
            : base(m, s, pl, e, grp) { this.ExtentId = ex.StepId; BoxAlignment = a; }

    internal static TextLiteralWithExtent Parse(string strDef)
    {
        TextLiteralWithExtent itl = new TextLiteralWithExtent();
        int i = 0;
        ReadExtentFields(itl, UtilityIFC.Options.Split(strDef), ref i);
        return itl;
    }

    /// <summary>
    /// After the base text fields come the extent reference and then the box alignment, matching
    /// the order in STPData.
    /// </summary>
    internal static void ReadExtentFields(TextLiteralWithExtent i, List<string> arrFields, ref int ipos)
    {
        TextLiteral.ReadTextFields(i, arrFields, ref ipos);
        i.ExtentId = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
        i.BoxAlignment = arrFields[ipos++];
    }

    internal override string STPData()
    {
        return base.STPData() + "," + UtilityIFC.Options.FormatRefValue(ExtentId) + "," + BoxAlignment;
    }

    /// <summary>
    /// Text height is the extent entity's SecondRadius multiplied by scale. The plane is
    /// transformed first and then scaled about the origin, so its origin is moved by both. Only a
    /// non-empty object id is returned, so a failed add yields an empty list.
    /// </summary>
    internal override List<System.Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
    {
        EllipseCurve extent = ModelContext.Entities[this.ExtentId] as EllipseCurve;
        var retArray = new List<System.Guid>();

        Plane textPlane = GetPlane();
        textPlane.Transform(tr);
        textPlane.Transform(Transform.Scale(Point3d.Origin, scale));
        // A looked-up substring is removed from the text before it is added.
        System.Guid rhionObject = RhinoDoc.ActiveDoc.Objects.AddText(Text.Replace(ResourceStrings.LookupString(6137), ""), textPlane, extent.SecondRadius * scale,
            "", false, false);
        if (rhionObject != System.Guid.Empty)
        { retArray.Add(rhionObject); }

        return retArray;
    }
    internal override List<System.Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
    {
        return AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);
    }

    internal static string ExtendedKeyword = ResourceStrings.LookupString(12383);
}
