/*
 * Models a T-shaped section with nine numeric values: four required dimensions and five optional
 * ones. ParseFields reads them from a STEP line after the inherited fields, and STPData writes
 * them back in the same order. When the export flag is 0, reading skips one trailing field and
 * writing adds a placeholder for it. getPolyline draws the outline as a closed polyline symmetric
 * about the vertical axis, with a stem along the bottom and a flange across the top, and
 * getOuterProfileCurve wraps it; GetBoundingBox uses only the outer Width by Depth rectangle.
 */
using DALSALIO;
using DALSALIO.IFC;
using Rhino.Collections;
using Rhino.Geometry;
using System.Collections.Generic;

internal class IfcTShapeProfileDef : IfcParameterizedProfileDef
{
    /// <summary>
    /// ParseFields and the copy constructor set these backing fields directly; the properties below
    /// only wrap them.
    /// </summary>
    internal double DepthValue;
    internal double WidthValue;
    internal double FlangeWidthValue;
    internal double FlangeThicknessValue;
    internal double WebOffsetValue;
    internal double FilletRadiusValue;
    internal double FlangeSlopeValue;
    internal double LipLengthValue;
    internal double LipAngleValue;
   
    public override string KeyWord
    {
        get
        {
            return KeyWordText;
        }
    }

    internal double Depth
    {
        get { return DepthValue; }
        set { DepthValue = value; }
    }

    internal double Width
    {
        get { return WidthValue; }
        set { WidthValue = value; }
    }

    internal double FlangeWidth
    {
        get { return FlangeWidthValue; }
        set { FlangeWidthValue = value; }
    }

    internal double FlangeThickness
    {
        get { return FlangeThicknessValue; }
        set { FlangeThicknessValue = value; }
    }

    internal double WebOffset
    {
        get { return WebOffsetValue; }
        set { WebOffsetValue = value; }
    }

    // The nine values are IFC's T-shape attributes in record order (depth, flange width, web
    // thickness, flange thickness, fillet radius, flange edge radius, web edge radius, web slope,
    // flange slope); these properties give the last five their IFC names.
    internal double FilletRadius
    {
        // FilletRadius reads and writes WebOffsetValue, so it and WebOffset are one value.
        get { return WebOffsetValue; }
        set { WebOffsetValue = value; }
    }

    internal double FlangeEdgeRadius
    {
        // FlangeEdgeRadius is backed by FilletRadiusValue.
        get { return FilletRadiusValue; }
        set { FilletRadiusValue = value; }
    }

    internal double WebEdgeRadius
    {
        // WebEdgeRadius is backed by FlangeSlopeValue.
        get { return FlangeSlopeValue; }
        set { FlangeSlopeValue = value; }
    }

    internal double WebSlope
    {
        // WebSlope shares LipLengthValue with LipLength, so setting either changes both.
        get { return LipLengthValue; }
        set { LipLengthValue = value; }
    }

    internal double FlangeSlope
    {
        // FlangeSlope shares LipAngleValue with LipAngle, so setting either changes both.
        get { return LipAngleValue; }
        set { LipAngleValue = value; }
    }

    internal double LipLength
    {
        get { return LipLengthValue; }
        set { LipLengthValue = value; }
    }

    internal double LipAngle
    {
        get { return LipAngleValue; }
        set { LipAngleValue = value; }
    }

    internal IfcTShapeProfileDef() : base() { }

    internal IfcTShapeProfileDef(IfcTShapeProfileDef a) : base(a)
    {
        DepthValue = a.DepthValue;
        WidthValue = a.WidthValue;
        FlangeWidthValue = a.FlangeWidthValue;
        FlangeThicknessValue = a.FlangeThicknessValue;
        WebOffsetValue = a.WebOffsetValue;
        FilletRadiusValue = a.FilletRadiusValue;
        FlangeSlopeValue = a.FlangeSlopeValue;
        LipLengthValue = a.LipLengthValue;
        LipAngleValue = a.LipAngleValue;


    }

    /// <summary>
    /// Only the four required dimensions are set; the five optional values stay at 0 until
    /// assigned.
    /// </summary>
    internal IfcTShapeProfileDef(STPModelData a, string name, double v, double w, double x, double y, List<int> curves) : base(a, name, curves)
    {
        DepthValue = v;
        WidthValue = w;
        FlangeWidthValue = x;
        FlangeThicknessValue = y;



    }

    internal static void ParseFields(IfcTShapeProfileDef instance, List<string> fields, ref int fieldIndex)
    {
        // The four required values use double.Parse, which throws if a field is not a number; the
        // five optional ones go through doubleOptional, and all nine positions must exist or
        // indexing throws.
        IfcParameterizedProfileDef.parseFields(instance, fields, ref fieldIndex);
        instance.DepthValue = double.Parse(fields[fieldIndex++], ggBasic.NumberInfo);
        instance.WidthValue = double.Parse(fields[fieldIndex++], ggBasic.NumberInfo);
        instance.FlangeWidthValue = double.Parse(fields[fieldIndex++], ggBasic.NumberInfo);
        instance.FlangeThicknessValue = double.Parse(fields[fieldIndex++], ggBasic.NumberInfo);
        instance.WebOffsetValue = UtilityIFC.Options.doubleOptional(fields[fieldIndex++]);
        instance.FilletRadiusValue = UtilityIFC.Options.doubleOptional(fields[fieldIndex++]);
        instance.FlangeSlopeValue = UtilityIFC.Options.doubleOptional(fields[fieldIndex++]);
        instance.LipLengthValue = UtilityIFC.Options.doubleOptional(fields[fieldIndex++]);
        instance.LipAngleValue = UtilityIFC.Options.doubleOptional(fields[fieldIndex++]);
        // Under export flag 0 one more field is skipped unread, matching the ",$" that STPData
        // appends; this check reads UtilityIFC.ModelData.ExportFlag while STPData reads
        // ModelContext.ExportFlag.
        if (UtilityIFC.ModelData.ExportFlag == 0)
            fieldIndex++;

    }

    /// <summary>
    /// Parsing a line from a STEP Physical File to construct an <seealso cref="IfcTShapeProfileDef"/>.
    /// </summary>
    /// <param name="strDef"> String defining the <seealso cref="IfcTShapeProfileDef"/> segment from STEP Physical File</param>
    /// <returns> The <seealso cref="IfcTShapeProfileDef"/> corresponding to <c>strDef</c></returns>
    internal static IfcTShapeProfileDef Parse(string strDef)
    {

        IfcTShapeProfileDef aTrapeziumProfile = new IfcTShapeProfileDef();
        int mFieldIndex = 0;


        {
            List<string> fields = UtilityIFC.Options.parseIFCline(strDef);
            ParseFields(aTrapeziumProfile, fields, ref mFieldIndex);
        }

        return aTrapeziumProfile;
    }

    internal override string STPData()
    {

        // Values are written in the order ParseFields reads them, required ones through double_str
        // and optional ones through doubleOptional_str.
        string Result =
                   base.STPData()          // inherited fields
                   +
                   "," +
                   UtilityIFC.Options.double_str(DepthValue)
            + "," +
            UtilityIFC.Options.double_str(WidthValue)
            + "," +
            UtilityIFC.Options.double_str(FlangeWidthValue)
            + "," +
            UtilityIFC.Options.double_str(FlangeThicknessValue)
            + "," +
            UtilityIFC.Options.doubleOptional_str(WebOffsetValue)
            + "," +
            UtilityIFC.Options.doubleOptional_str(FilletRadiusValue)
            + "," +
            UtilityIFC.Options.doubleOptional_str(FlangeSlopeValue)
            + "," +
            UtilityIFC.Options.doubleOptional_str(LipLengthValue)
            + "," +
            UtilityIFC.Options.doubleOptional_str(LipAngleValue)
            + (ModelContext.ExportFlag == 0 ? ",$" : "")
    ;

        return Result;

    }

    /// <summary>
    /// Only the outer Width by Depth rectangle is used, so flange, web offset and lip detail cannot
    /// reach past it. All four corners are mapped through the caller's transform combined
    /// with the profile's own one before being added.
    /// </summary>
    internal override BoundingBox GetBoundingBox(bool accurate, Transform tr)
    {
        // Width 200 and Depth 300 give half extents 100 and 150, i.e. corners at (±100, ±150)
        // before transforming.
        return GetCornerBox(WidthValue / 2, DepthValue / 2, tr);
    }

    internal override Curve getOuterProfileCurve(bool precise)
    {
        // The precise flag is not passed on; the polyline is always built with accurate set to
        // false.
        Polyline p = getPolyline(false);

        return new PolylineCurve(p);
    }
    internal override Polyline getPolyline(bool accurate)
    {
        // FlangeWidthValue sets the full stem width and WidthValue the full top width; both are
        // halved so the shape is centred on x = 0, and Depth spans -height to +height.
        double width = FlangeWidthValue / 2;
        {
            double outerWidth = WidthValue / 2;
            double height = DepthValue / 2;
            {
                Polyline p = new Polyline();
                // Depth 300, Width 200, FlangeWidth 20, FlangeThickness 15, WebOffset 10 give
                // (10,-150), (10,125), (20,135), (100,135), (100,150), (-100,150), (-100,135),
                // (-20,135), (-10,125), (-10,-150) and back to (10,-150).
                p.Add(new Point3d(width, -height, 0.0));
                p.Add(new Point3d(width, height - FlangeThicknessValue - WebOffsetValue, 0.0));
                // A positive WebOffset cuts a 45-degree chamfer of that size where the stem meets
                // the flange underside; at 0 the previous point already lies on the underside, so
                // no extra vertex is added.
                if (WebOffsetValue > 0.0)
                    p.Add(new Point3d(width + WebOffsetValue, height - FlangeThicknessValue, 0.0));
                p.Add(new Point3d(outerWidth, height - FlangeThicknessValue, 0.0));
                p.Add(new Point3d(outerWidth, height, 0.0));
                p.Add(new Point3d(-outerWidth, height, 0.0));
                p.Add(new Point3d(-outerWidth, height - FlangeThicknessValue, 0.0));
                // Added on both branches; with WebOffset 0 it is (-width, height -
                // FlangeThickness), the left stem's top corner.
                p.Add(new Point3d(-width - WebOffsetValue, height - FlangeThicknessValue, 0.0));
                if (WebOffsetValue > 0.0)
                    p.Add(new Point3d(-width, height - FlangeThicknessValue - WebOffsetValue, 0.0));
                p.Add(new Point3d(-width, -height, 0.0));
                // Repeating the first point closes the polyline.
                p.Add(new Point3d(width, -height, 0.0));
                return p;
            }
        }
    }

    /// <summary>
    /// Resolved once when the class initializes, from the resource table; KeyWord returns it.
    /// </summary>
    internal static string KeyWordText = ResourceStrings.LookupString(21457);
}
