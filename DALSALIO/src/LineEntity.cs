/*
 * Represents an unbounded line as a point and a direction vector entity, both resolved by id
 * through the model. It turns that line into a Rhino LineCurve over a chosen parameter interval.
 * Parse and STPData use the same order: base fields, point reference, direction reference.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino.Geometry;
using DALSALIO;

/// <summary>
/// Infinite line stored as a point id and a direction id; both must be registered in mModel.Entities.
/// </summary>
internal class LineEntity : DALSALIO.IFC.IfcCurve
{
    static internal string LineKeyword = ResourceStrings.LookupString(14960); override public string KeyWord { get { return LineKeyword; } }

    internal int PointId; internal DALSALIO.IFC.IfcCartesianPoint Point { get { return mModel.Entities[PointId] as DALSALIO.IFC.IfcCartesianPoint; } }
    internal int DirectionId; internal DirectionVector Direction { get { return mModel.Entities[DirectionId] as DirectionVector; } }

    internal LineEntity() : base() { }
    internal LineEntity(LineEntity a) : base(a) { PointId = a.PointId; DirectionId = a.DirectionId; }
    /// <summary>
    /// The dir point is not stored itself; a new DirectionVector is built from it and the position,
    /// and only that vector's StepId is kept.
    /// </summary>
    internal LineEntity(DALSALIO.IFC.STPModelData model, DALSALIO.IFC.IfcCartesianPoint pts, DALSALIO.IFC.IfcCartesianPoint dir, List<int> ids)
        : base(model, ids) { PointId = pts.StepId; DirectionId = new DirectionVector(model, dir, pts, ids).StepId; }
    internal static LineEntity Parse(string strDef) { LineEntity res = new LineEntity(); int pos = 0; ParseFields(res, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref pos); return res; }
    internal static void ParseFields(LineEntity a, List<string> fields, ref int pos)
    {
        DALSALIO.IFC.IfcCurve.parseFields(a, fields, ref pos);
        // The point reference must precede the direction reference, matching the order STPData
        // writes.
        a.PointId = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[pos++]);
        a.DirectionId = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[pos++]);
    }

    internal override string STPData() { return base.STPData() + ResourceStrings.LookupString(5752) + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(PointId) + ResourceStrings.LookupString(5752) + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(DirectionId); }

    internal override Rhino.Geometry.Curve getCurve(Rhino.Geometry.Interval domain)
    {
        var orig = Point.Position3d; var vec = Direction;
        // Parameters scale the direction. With domain [0,2] the line runs from the point to the
        // point plus twice the scaled direction, and a negative T0 extends it backward.
        return new Rhino.Geometry.LineCurve(orig + vec.GetScaledDirection() * domain.T0, orig + vec.GetScaledDirection() * domain.T1);
    }
    internal override Curve getCurve()
    {
        var orig = (mModel.Entities[PointId] as DALSALIO.IFC.IfcCartesianPoint).Position3d; var vec = mModel.Entities[DirectionId] as DirectionVector;
        // Without a domain the curve covers parameters 0 to 1, exactly one scaled direction long.
        return new Rhino.Geometry.LineCurve(orig, orig + vec.GetScaledDirection());
    }
}
