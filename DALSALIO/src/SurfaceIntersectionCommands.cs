/*
 * Provides Rhino commands and geometry helpers that intersect breps, replace one edge of a single
 * planar face with a picked curve, and recognise solids that can be stored as Extrusion objects.
 * Each command prompts through GetObject, reads tolerances from RhinoDoc.ActiveDoc and writes its
 * results back to that document by selecting, adding, hiding or replacing objects.
 * TryCreateExtrusion and TryGetExtrusionProfiles run the same search for a pair of parallel cap
 * faces with matching boundary loops. TryCreateExtrusion builds an Extrusion from the pair, and
 * TryGetExtrusionProfiles only reports the loops and the offset between the caps.
 * ConvertBrepsToExtrusions instead rebuilds each candidate through ExtrudeProfiles and keeps an
 * Extrusion only when the rebuilt solid matches the original. ExtrudeFaces and ExtrudeAlongNormal
 * reuse ExtrudeProfiles to sweep face boundaries along a vector.
 */
using DALSALIO;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using Rhino.Input;
using Rhino.Input.Custom;
using System;
using System.Collections.Generic;

/// <summary>
/// Every member is static and works on RhinoDoc.ActiveDoc directly rather than on a document passed
/// in, so each command acts on whichever document is active when it runs.
/// </summary>
internal static class SurfaceIntersectionCommands
{
    /// <summary>
    /// Asks for the objects to test and then for one reference surface or brep. It selects tested
    /// objects according to the toggle. With the toggle on, which is the default, it selects
    /// objects whose brep meets the reference in at least one curve or point. With the toggle off,
    /// it selects objects for which BrepBrep succeeds but returns neither curves nor points.
    /// Returns Failure when the reference yields no brep.
    /// </summary>
    internal static Rhino.Commands.Result SelectIntersectingBreps()
    {
        Rhino.Input.Custom.GetObject getObject = new Rhino.Input.Custom.GetObject();
        getObject.SetCommandPrompt(ResourceStrings.LookupString(117587));
        getObject.GeometryFilter = ObjectType.Surface | ObjectType.Brep;
        // GetMultiple(1, 0) needs at least one object and sets no upper limit.
        getObject.GetMultiple(1, 0);
        if (getObject.CommandResult() != Result.Success)
        {
            return getObject.CommandResult();
        }
        GetObject getObject2 = new GetObject();
        // With pre-selection disabled, the reference must be picked at this prompt rather than
        // taken from objects that are already selected.
        getObject2.DisablePreSelect();
        getObject2.GeometryFilter = ObjectType.Surface | ObjectType.Brep;
        OptionToggle optionToggle = new OptionToggle(true, ResourceStrings.LookupString(117628), ResourceStrings.LookupString(117606));
        getObject2.AddOptionToggle(ResourceStrings.LookupString(117524), ref optionToggle);
        // Picking the option returns GetResult.Option and updates optionToggle through the ref
        // binding made above. The loop prompts again until an object is picked or the prompt ends
        // some other way.
        GetResult get = getObject2.Get();
        while (get == GetResult.Option)
        {
            get = getObject2.Get();
        }
        if (getObject2.CommandResult() != Result.Success)
        {
            return getObject.CommandResult();
        }
        Brep brep = getObject2.Object(0).Brep();
        if (brep == null)
        {
            ggBasic.printMessage(ResourceStrings.LookupString(117533));
            return Result.Failure;
        }
        // The document's absolute tolerance is used for every BrepBrep call below.
        double modelAbsoluteTolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
        Curve[] curveArray = new Curve[0];
        Point3d[] point3dArray = new Point3d[0];
        List<RhinoObject> rhinoObjects = new List<RhinoObject>();
        // Clearing the selection first means that afterwards the only selected objects are the
        // ones the loops below select.
        RhinoDoc.ActiveDoc.Objects.UnselectAll();
        if (!optionToggle.CurrentValue)
        {
            // Toggle off: this loop keeps only objects that the reference does not touch.
            for (int i = 0; i < getObject.ObjectCount; i++)
            {
                RhinoObject rhinoObject = getObject.Object(i).Object();
                Brep brep1 = getObject.Object(i).Brep();
                // An object that yields no Brep cannot be intersected. It is selected anyway and
                // collected, so that a single message can be printed after the loop.
                if (brep1 == null)
                {
                    rhinoObjects.Add(rhinoObject);
                    rhinoObject.Select(true);
                }
                else if (Rhino.Geometry.Intersect.Intersection.BrepBrep(brep, brep1, modelAbsoluteTolerance, out curveArray, out point3dArray) && curveArray.Length <= 0 && point3dArray.Length <= 0)
                {
                    // Reached only when BrepBrep succeeds and both result arrays are empty. When
                    // the intersection call fails, the object stays unselected in this branch.
                    rhinoObject.Select(true);
                }
            }
        }
        else
        {
            // Toggle on: the same loop, but it keeps objects that meet the reference.
            for (int j = 0; j < getObject.ObjectCount; j++)
            {
                RhinoObject rhinoObject1 = getObject.Object(j).Object();
                Brep brep2 = getObject.Object(j).Brep();
                if (brep2 == null)
                {
                    rhinoObjects.Add(rhinoObject1);
                    rhinoObject1.Select(true);
                }
                else if (Rhino.Geometry.Intersect.Intersection.BrepBrep(brep, brep2, modelAbsoluteTolerance, out curveArray, out point3dArray) && (curveArray.Length > 0 || point3dArray.Length > 0))
                {
                    // At least one intersection curve or one isolated point counts as meeting, so
                    // an object that only touches the reference at a point is selected too.
                    rhinoObject1.Select(true);
                }
            }
        }
        // One message covers any number of objects that had no brep.
        if (rhinoObjects.Count > 0)
        {
            ggBasic.printMessage(ResourceStrings.LookupString(117551));
        }
        // The views are redrawn so the new selection becomes visible.
        RhinoDoc.ActiveDoc.Views.Redraw();
        return Result.Success;
    }

    /// <summary>
    /// Asks for objects and one reference. It adds the intersection of each object with the
    /// reference to the document as curves and points, then hides each tested object. The toggle,
    /// off by default, chooses between adding the intersection curves themselves and adding
    /// straight lines between each curve's end points.
    /// </summary>
    internal static Rhino.Commands.Result IntersectBreps()
    {
        Rhino.Input.Custom.GetObject getObject = new Rhino.Input.Custom.GetObject();
        getObject.SetCommandPrompt(ResourceStrings.LookupString(117587));
        getObject.GeometryFilter = ObjectType.Surface | ObjectType.Brep;
        getObject.GetMultiple(1, 0);
        if (getObject.CommandResult() != Result.Success)
        {
            return getObject.CommandResult();
        }
        GetObject getObject2 = new GetObject();
        getObject2.DisablePreSelect();
        getObject2.GeometryFilter = ObjectType.Surface | ObjectType.Brep;
        OptionToggle optionToggle = new OptionToggle(false, ResourceStrings.LookupString(16316), ResourceStrings.LookupString(117739));
        getObject2.AddOptionToggle(ResourceStrings.LookupString(117742), ref optionToggle);
        GetResult get = getObject2.Get();
        while (get == GetResult.Option)
        {
            get = getObject2.Get();
        }
        if (getObject2.CommandResult() != Result.Success)
        {
            return getObject.CommandResult();
        }
        Brep brep = getObject2.Object(0).Brep();
        if (brep == null)
        {
            ggBasic.printMessage(ResourceStrings.LookupString(117533));
            return Result.Failure;
        }
        double modelAbsoluteTolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
        Curve[] curveArray = new Curve[0];
        Point3d[] point3dArray = new Point3d[0];
        List<RhinoObject> rhinoObjects = new List<RhinoObject>();
        RhinoDoc.ActiveDoc.Objects.UnselectAll();
        // Each object is selected and the views are redrawn before its intersection is computed,
        // so the object in progress shows as selected during the loop.
        for (int i = 0; i < getObject.ObjectCount; i++)
        {
            RhinoObject rhinoObject = getObject.Object(i).Object();
            rhinoObject.Select(true);
            RhinoDoc.ActiveDoc.Views.Redraw();
            Brep brep1 = getObject.Object(i).Brep();
            // Objects without a brep stay selected and visible, and are collected for the message
            // after the loop.
            if (brep1 == null)
            {
                rhinoObject.Select(true);
                rhinoObjects.Add(rhinoObject);
            }
            else
            {
                // When BrepBrep fails, nothing is added for this object, but it is still hidden
                // further down.
                if (Rhino.Geometry.Intersect.Intersection.BrepBrep(brep, brep1, modelAbsoluteTolerance, out curveArray, out point3dArray))
                {
                    if (!optionToggle.CurrentValue)
                    {
                        for (int j = 0; j < curveArray.Length; j++)
                        {
                            // A PolyCurve result is split so that each of its segments becomes a
                            // separate document curve. Any other curve type is added whole.
                            PolyCurve polyCurve = curveArray[j] as PolyCurve;
                            if (polyCurve == null)
                            {
                                RhinoDoc.ActiveDoc.Objects.AddCurve(curveArray[j]);
                            }
                            else
                            {
                                for (int k = 0; k < polyCurve.SegmentCount; k++)
                                {
                                    RhinoDoc.ActiveDoc.Objects.AddCurve(polyCurve.SegmentCurve(k));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Toggle on: every result curve, or every segment of a PolyCurve, is
                        // replaced by a LineCurve from its start to its end. For example, a
                        // quarter-arc segment from (1,0,0) to (0,1,0) becomes the straight chord
                        // between those two points.
                        for (int l = 0; l < curveArray.Length; l++)
                        {
                            Curve curve = curveArray[l];
                            PolyCurve polyCurve1 = curve as PolyCurve;
                            if (polyCurve1 == null)
                            {
                                RhinoDoc.ActiveDoc.Objects.AddCurve(new LineCurve(curve.PointAtStart, curve.PointAtEnd));
                            }
                            else
                            {
                                for (int m = 0; m < polyCurve1.SegmentCount; m++)
                                {
                                    // curve is reassigned to each segment so the same chord
                                    // construction applies to segments and to whole curves.
                                    curve = polyCurve1.SegmentCurve(m);
                                    RhinoDoc.ActiveDoc.Objects.AddCurve(new LineCurve(curve.PointAtStart, curve.PointAtEnd));
                                }
                            }
                        }
                    }
                    // Intersection points are added in both modes.
                    for (int n = 0; n < point3dArray.Length; n++)
                    {
                        RhinoDoc.ActiveDoc.Objects.AddPoint(point3dArray[n]);
                    }
                }
                // The tested object is hidden whether or not the intersection produced anything,
                // which leaves the new curves and points visible in its place.
                RhinoDoc.ActiveDoc.Objects.Hide(rhinoObject, true);
            }
        }
        if (rhinoObjects.Count > 0)
        {
            ggBasic.printMessage(ResourceStrings.LookupString(117659));
        }
        RhinoDoc.ActiveDoc.Views.Redraw();
        return Result.Success;
    }

    /// <summary>
    /// Replaces one edge of a single-face planar brep with a picked curve. The curve is oriented,
    /// flattened onto the face plane when it is a line or an arc, and extended. It is then trimmed
    /// against the two boundary pieces that meet the edge's ends. The whole boundary is joined into
    /// a new planar brep that takes the original object's place. Any step that cannot complete
    /// returns Failure, sometimes without a message.
    /// </summary>
    internal static Rhino.Commands.Result ReplaceEdgeWithCurve()
    {
        Rhino.Input.Custom.GetObject getObject = new Rhino.Input.Custom.GetObject();
        getObject.SetCommandPrompt(ResourceStrings.LookupString(117331));
        // EdgeFilter lets the first prompt pick a brep edge as a sub-object.
        getObject.GeometryFilter = ObjectType.EdgeFilter;
        getObject.Get();
        if (getObject.CommandResult() != Result.Success)
        {
            return getObject.CommandResult();
        }
        GetObject getObject2 = new GetObject();
        getObject2.DisablePreSelect();
        getObject2.GeometryFilter = ObjectType.Curve;
        GetResult get = getObject2.Get();
        while (get == GetResult.Option)
        {
            get = getObject2.Get();
        }
        if (getObject2.CommandResult() != Result.Success)
        {
            return getObject.CommandResult();
        }
        BrepEdge brepEdge = getObject.Object(0).Edge();
        // Breps with more than one face are refused with a message. The rebuild further down makes
        // one planar brep from every edge of the brep, which only fits a single planar face.
        if (brepEdge.Brep.Faces.Count > 1)
        {
            ggBasic.printMessage(ResourceStrings.LookupString(117361));
            return Result.Failure;
        }
        // curve, num and flag describe the boundary piece touching the edge's start; curve1, num1
        // and flag1 describe the piece touching its end; num2 is the index of the piece that
        // coincides with the edge. Each flag is set when that neighbour meets the edge with its
        // other end than the default one.
        Curve curve = null;
        Curve curve1 = null;
        int num = 0;
        int num1 = 0;
        int num2 = 0;
        bool flag = false;
        bool flag1 = false;
        // Every edge of the brep is broken into single pieces. PolyCurves are exploded, a polyline
        // edge with four points becomes three LineCurves, and any other edge is kept whole. The
        // result is a pieces list whose end points can be matched against the chosen edge.
        Curve[] curveArray = brepEdge.Brep.DuplicateEdgeCurves();
        List<Curve> curves1 = new List<Curve>();
        Curve curve2 = null;
        int num4 = 0;
        for (int i = 0; i < curveArray.Length; i++)
        {
            curve2 = curveArray[i];
            PolyCurve polyCurve = curve2 as PolyCurve;
            if (polyCurve != null)
            {
                curves1.AddRange(polyCurve.Explode());
            }
            else
            {
                Polyline polyline = new Polyline();
                if (curve2.TryGetPolyline(out polyline))
                {
                    for (num4 = 1; num4 < polyline.Count; num4++)
                    {
                        curves1.Add(new LineCurve(polyline[num4 - 1], polyline[num4]));
                    }
                }
                else
                {
                    curves1.Add(curve2);
                }
            }
        }
        // Both curves are duplicates, so reversing, trimming and extending them leaves the
        // document objects untouched.
        Curve curve3 = brepEdge.DuplicateCurve();
        Curve curve4 = getObject2.Object(0).Curve().DuplicateCurve();
        // num5 sums the distances for a crossed pairing of end points and num6 for a
        // same-direction pairing. Example: edge from (0,0) to (10,0) and picked curve from (10,1)
        // to (0,1). Then num5 = 1 + 1 = 2 and num6 is about 20.1, so the curve is reversed to run
        // the same way as the edge. The trims further down rely on this orientation.
        double num5 = curve4.PointAtEnd.DistanceTo(curve3.PointAtStart) + curve4.PointAtStart.DistanceTo(curve3.PointAtEnd);
        double num6 = curve4.PointAtEnd.DistanceTo(curve3.PointAtEnd) + curve4.PointAtStart.DistanceTo(curve3.PointAtStart);
        if (num5 < num6)
        {
            curve4.Reverse();
        }
        // A closed edge has no separate ends for the neighbour search. It is narrowed to the
        // PolyCurve segment or polyline span whose end points lie closest to the picked curve's
        // end points, in either direction. A closed edge that is neither of these is left whole.
        if (brepEdge.IsClosed)
        {
            PolyCurve polyCurve1 = curve3 as PolyCurve;
            if (polyCurve1 == null)
            {
                Polyline polyline1 = new Polyline();
                if (curve3.TryGetPolyline(out polyline1))
                {
                    curve3 = new LineCurve(polyline1[0], polyline1[1]);
                    // Each span is scored by the smaller of its two end-pairing sums, so direction
                    // does not matter. Example: span (0,0)-(10,0) against curve ends (0,1) and
                    // (10,1) scores min(2, about 20.1) = 2.
                    double num7 = Math.Min(polyline1[0].DistanceTo(curve4.PointAtStart) + polyline1[1].DistanceTo(curve4.PointAtEnd), polyline1[0].DistanceTo(curve4.PointAtEnd) + polyline1[1].DistanceTo(curve4.PointAtStart));
                    for (int j = 2; j < polyline1.Count; j++)
                    {
                        double num8 = Math.Min(polyline1[j - 1].DistanceTo(curve4.PointAtStart) + polyline1[j].DistanceTo(curve4.PointAtEnd), polyline1[j - 1].DistanceTo(curve4.PointAtEnd) + polyline1[j].DistanceTo(curve4.PointAtStart));
                        if (num8 < num7)
                        {
                            num7 = num8;
                            curve3 = new LineCurve(polyline1[j - 1], polyline1[j]);
                        }
                    }
                }
            }
            else
            {
                // Same scoring as the polyline branch, applied to the PolyCurve segments in order;
                // a later segment replaces the current one only if its score is strictly lower.
                curve3 = polyCurve1.SegmentCurve(0);
                double num9 = Math.Min(curve3.PointAtStart.DistanceTo(curve4.PointAtStart) + curve3.PointAtEnd.DistanceTo(curve4.PointAtEnd), curve3.PointAtStart.DistanceTo(curve4.PointAtEnd) + curve3.PointAtEnd.DistanceTo(curve4.PointAtStart));
                for (int k = 1; k < polyCurve1.SegmentCount; k++)
                {
                    Curve curve5 = polyCurve1.SegmentCurve(k);
                    double num10 = Math.Min(curve5.PointAtStart.DistanceTo(curve4.PointAtStart) + curve5.PointAtEnd.DistanceTo(curve4.PointAtEnd), curve5.PointAtStart.DistanceTo(curve4.PointAtEnd) + curve5.PointAtEnd.DistanceTo(curve4.PointAtStart));
                    if (num10 < num9)
                    {
                        curve3 = curve5;
                        num9 = num10;
                    }
                }
            }
        }
        double modelAbsoluteTolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
        // Each piece is classified against curve3's end points within tolerance. The coinciding
        // piece is tested first. Then pieces touching the edge's end are tested before pieces
        // touching its start, so a piece touching both ends is taken as the end neighbour. When
        // several pieces qualify for the same role, the last one in the list wins.
        for (int l = 0; l < curves1.Count; l++)
        {
            Curve item = curves1[l];
            if (item.PointAtStart.DistanceTo(curve3.PointAtStart) < modelAbsoluteTolerance && item.PointAtEnd.DistanceTo(curve3.PointAtEnd) < modelAbsoluteTolerance || item.PointAtEnd.DistanceTo(curve3.PointAtStart) < modelAbsoluteTolerance && item.PointAtStart.DistanceTo(curve3.PointAtEnd) < modelAbsoluteTolerance)
            {
                num2 = l;
            }
            else if (item.PointAtStart.DistanceTo(curve3.PointAtEnd) < modelAbsoluteTolerance)
            {
                curve1 = item;
                num1 = l;
            }
            else if (item.PointAtEnd.DistanceTo(curve3.PointAtEnd) < modelAbsoluteTolerance)
            {
                curve1 = item;
                num1 = l;
                flag1 = true;
            }
            else if (item.PointAtEnd.DistanceTo(curve3.PointAtStart) < modelAbsoluteTolerance)
            {
                curve = item;
                num = l;
            }
            else if (item.PointAtStart.DistanceTo(curve3.PointAtStart) < modelAbsoluteTolerance)
            {
                curve = item;
                num = l;
                flag = true;
            }
        }
        // Without a neighbour at both ends the new curve cannot be spliced in, so the command
        // fails without a message.
        if (curve == null || curve1 == null)
        {
            return Result.Failure;
        }
        Plane plane = Plane.WorldXY;
        // Only face 0 is examined, and the check above guarantees it is the brep's only face. It
        // must be planar within tolerance, otherwise a message is shown.
        if (!brepEdge.Brep.Faces[0].TryGetPlane(out plane, modelAbsoluteTolerance))
        {
            ggBasic.printMessage(ResourceStrings.LookupString(117250));
            return Result.Failure;
        }
        List<GeometryBase> geometryBases = new List<GeometryBase>();
        BoundingBox boundingBox = brepEdge.Brep.GetBoundingBox(true);
        Arc arc = Arc.Unset;
        // A straight curve is rebuilt as a line between its end points projected onto the face
        // plane. An arc is rebuilt as a three-point arc through its projected start, its
        // mid-domain point and its end. Any other curve is kept exactly as picked and is not
        // projected.
        if (!curve4.IsLinear(modelAbsoluteTolerance))
        {
            if (curve4.TryGetArc(out arc, modelAbsoluteTolerance))
            {
                curve4 = new ArcCurve(new Arc(plane.ClosestPoint(curve4.PointAtStart), plane.ClosestPoint(curve4.PointAt(curve4.Domain.Mid)), plane.ClosestPoint(curve4.PointAtEnd)));
            }
        }
        else
        {
            curve4 = new LineCurve(plane.ClosestPoint(curve4.PointAtStart), plane.ClosestPoint(curve4.PointAtEnd));
        }
        // The box around the brep and the new curve is grown by its own diagonal on every side.
        // For example, a diagonal of 10 moves each side out by 10. This gives a target far outside
        // the brep for the smooth extension of both ends of curve4.
        boundingBox.Union(curve4.GetBoundingBox(true));
        double diagonal = boundingBox.Diagonal.Length;
        boundingBox.Inflate(diagonal, diagonal, diagonal);
        geometryBases.Add(boundingBox.ToBrep());
        // Extend returns null when it cannot reach the box, and that ends the command.
        curve4 = curve4.Extend(CurveEnd.Both, CurveExtensionStyle.Smooth, geometryBases);
        if (curve4 == null)
        {
            return Result.Failure;
        }
        geometryBases.Clear();
        geometryBases.Add(curve4);
        // Each neighbour is extended only at the end that touches the edge. curve is extended at
        // its End unless flag says its Start touches. curve1 is extended at its Start unless flag1
        // says its End touches. The extension target is the long new curve.
        Curve curve6 = curve.Extend((!flag ? CurveEnd.End : CurveEnd.Start), CurveExtensionStyle.Smooth, geometryBases);
        Curve curve7 = curve1.Extend((!flag1 ? CurveEnd.Start : CurveEnd.End), CurveExtensionStyle.Smooth, geometryBases);
        // A neighbour that cannot be extended is used unchanged, which still works when it already
        // crosses the new curve.
        if (curve6 == null)
        {
            curve6 = curve;
        }
        if (curve7 == null)
        {
            curve7 = curve1;
        }
        // Tolerance is passed for both the intersection and the overlap settings. With several
        // crossings, the one whose point on the neighbour lies nearest the edge's start is used.
        CurveIntersections curveIntersections = Rhino.Geometry.Intersect.Intersection.CurveCurve(curve6, curve4, modelAbsoluteTolerance, modelAbsoluteTolerance);
        if (curveIntersections == null || curveIntersections.Count == 0)
        {
            return Result.Failure;
        }
        IntersectionEvent item1 = curveIntersections[0];
        if (curveIntersections.Count > 1)
        {
            Point3d pointAtStart = brepEdge.PointAtStart;
            double num11 = curveIntersections[0].PointA.DistanceTo(pointAtStart);
            for (int m = 1; m < curveIntersections.Count; m++)
            {
                if (curveIntersections[m].PointA.DistanceTo(pointAtStart) < num11)
                {
                    num11 = curveIntersections[m].PointA.DistanceTo(pointAtStart);
                    item1 = curveIntersections[m];
                }
            }
        }
        // The start neighbour keeps the part from its far end up to the crossing. The new curve
        // keeps the part from the crossing onward. Because curve4 was oriented to run from the
        // edge's start toward its end, that is the correct side.
        curve6 = curve6.Trim((!flag ? new Interval(curve6.Domain.Min, item1.ParameterA) : new Interval(item1.ParameterA, curve6.Domain.Max)));
        curve4 = curve4.Trim(new Interval(item1.ParameterB, curve4.Domain.Max));
        // Here curve4 is argument A and curve7 is argument B, which is why ParameterA trims curve4
        // and ParameterB trims curve7 below. The crossing nearest the edge's end point is chosen.
        curveIntersections = Rhino.Geometry.Intersect.Intersection.CurveCurve(curve4, curve7, modelAbsoluteTolerance, modelAbsoluteTolerance);
        if (curveIntersections == null || curveIntersections.Count == 0)
        {
            return Result.Failure;
        }
        item1 = curveIntersections[0];
        if (curveIntersections.Count > 1)
        {
            Point3d pointAtEnd = brepEdge.PointAtEnd;
            double num12 = curveIntersections[0].PointA.DistanceTo(pointAtEnd);
            for (int n = 1; n < curveIntersections.Count; n++)
            {
                if (curveIntersections[n].PointA.DistanceTo(pointAtEnd) < num12)
                {
                    num12 = curveIntersections[n].PointA.DistanceTo(pointAtEnd);
                    item1 = curveIntersections[n];
                }
            }
        }
        // The end neighbour keeps the part away from the edge. curve4 is cut at the crossing, so
        // it now runs from the start crossing to the end crossing.
        curve7 = curve7.Trim((!flag1 ? new Interval(item1.ParameterB, curve7.Domain.Max) : new Interval(curve7.Domain.Min, item1.ParameterB)));
        curve4 = curve4.Trim(new Interval(curve4.Domain.Min, item1.ParameterA));
        // The coinciding piece and both neighbours are replaced in place, and all other pieces
        // keep their shape. Joining them must give loops from which CreatePlanarBreps builds
        // exactly one brep; otherwise the command fails.
        curves1[num2] = curve4;
        curves1[num] = curve6;
        curves1[num1] = curve7;
        Brep[] brepArray = Brep.CreatePlanarBreps(Curve.JoinCurves(curves1));
        if (brepArray == null || brepArray.Length != 1)
        {
            return Result.Failure;
        }
        // The picked object is looked up by the id from the edge reference, and its geometry is
        // replaced under that same id.
        RhinoObject rhinoObject = RhinoDoc.ActiveDoc.Objects.Find(getObject.Object(0).ObjectId);
        RhinoDoc.ActiveDoc.Objects.Replace(rhinoObject.Id, brepArray[0]);
        RhinoDoc.ActiveDoc.Views.Redraw();
        return Result.Success;
    }

    /// <summary>
    /// Writes a NurbsSurface as text: the two degrees, then the control points, then the U knots,
    /// then the V knots. The string looked up as 6385 follows every single value, and the string
    /// looked up as 24285 closes each group. A reader of this text has to split on those same
    /// looked-up strings.
    /// </summary>
    internal static string NurbsSurfaceToString(NurbsSurface nurbsSurface)
    {
        object[] objArray = new object[4];
        objArray[0] = nurbsSurface.Degree(0);
        objArray[1] = ResourceStrings.LookupString(6385);
        objArray[2] = nurbsSurface.Degree(1);
        objArray[3] = ResourceStrings.LookupString(24285);
        // Concat on the object array calls ToString on the two integer degrees.
        string str2 = string.Concat(objArray);
        // The outer loop runs over U and the inner loop over V, so each U row lists its points
        // with V increasing. Each point is written as its location followed by its weight.
        for (int i = 0; i < nurbsSurface.Points.CountU; i++)
        {
            for (int j = 0; j < nurbsSurface.Points.CountV; j++)
            {
                ControlPoint controlPoint = nurbsSurface.Points.GetControlPoint(i, j);
                str2 = str2 + controlPoint.Location.ToString() + ResourceStrings.LookupString(6385) + controlPoint.Weight.ToString() + ResourceStrings.LookupString(6385);
            }
            // Each U row is closed by its own terminator.
            str2 = string.Concat(str2, ResourceStrings.LookupString(24285));
        }
        // A further terminator ends the control point block, so two of them appear in a row after
        // the last row.
        str2 = string.Concat(str2, ResourceStrings.LookupString(24285));
        for (int k = 0; k < nurbsSurface.KnotsU.Count; k++)
        {
            str2 = string.Concat(str2, nurbsSurface.KnotsU[k], ResourceStrings.LookupString(6385));
        }
        str2 = string.Concat(str2, ResourceStrings.LookupString(24285));
        for (int l = 0; l < nurbsSurface.KnotsV.Count; l++)
        {
            str2 = string.Concat(str2, nurbsSurface.KnotsV[l], ResourceStrings.LookupString(6385));
        }
        return string.Concat(str2, ResourceStrings.LookupString(24285));
    }

    /// <summary>
    /// Forwards its arguments unchanged to TryCreateExtrusion, as convertBrepToExtrusion,
    /// makeNTextrusions and CreateExtrusion below also do.
    /// </summary>
    internal static Rhino.Geometry.Extrusion FromBrepMassComputation(Brep brep, double tolerance, bool flatInX)
    {
        return TryCreateExtrusion(brep, tolerance, flatInX);
    }

    internal static Rhino.Geometry.Extrusion convertBrepToExtrusion(Brep brep, double tolerance, bool flatInX)
    {
        return TryCreateExtrusion(brep, tolerance, flatInX);
    }

    internal static Rhino.Geometry.Extrusion makeNTextrusions(Brep brep, double tolerance, bool flatInX)
    {
        return TryCreateExtrusion(brep, tolerance, flatInX);
    }

    internal static Rhino.Geometry.Extrusion CreateExtrusion(Brep brep, double tolerance, bool flatInX)
    {
        return TryCreateExtrusion(brep, tolerance, flatInX);
    }

    /// <summary>
    /// Forwards its arguments unchanged to TryGetExtrusionProfiles.
    /// </summary>
    internal static bool getOuterWire(Brep brep, ref Curve topCurve, List<Curve> profiles, ref Vector3d extrusionPathTan, double tolerance)
    {
        return TryGetExtrusionProfiles(brep, ref topCurve, profiles, ref extrusionPathTan, tolerance);
    }

    /// <summary>
    /// Tries two readings of a valid, solid brep as an extrusion. First, a cap face and a parallel
    /// opposite face whose boundary loops match after one shared offset. Second, for breps with
    /// more than three faces, a straight sweep between two planar end faces that may be tilted,
    /// which produces mitered ends. Returns the first extrusion found, or null.
    /// </summary>
    internal static Rhino.Geometry.Extrusion TryCreateExtrusion(Brep brep, double tolerance, bool flatInX)
    {
        if (!brep.IsValid)
        {
            return null;
        }
        if (!brep.IsSolid)
        {
            return null;
        }
        Curve curve = null;
        double tolerance1 = 0;
        Vector3d vector3d = Vector3d.Unset;
        List<Curve> curves = new List<Curve>();
        Plane worldXY = Plane.WorldXY;
        // A fixed angle tolerance of about 0.01 degree in radians, independent of the document's
        // setting.
        double angleToleranceRadians = 0.00017453292519943294;
        List<double> doubles = new List<double>();
        List<BrepFace> brepFaces = new List<BrepFace>();
        List<Plane> planes = new List<Plane>();
        List<Plane> planes1 = new List<Plane>();
        int num1 = 0;
        // ShrinkFaces works on the brep passed in, so the caller's brep is changed as well.
        brep.Faces.ShrinkFaces();
        // Planar faces are kept in three parallel lists sorted by area, largest first. For
        // example, areas arriving as 5, 9, 7 end up ordered 9, 7, 5. planes1 is indexed by face
        // and holds each face's plane, or Plane.Unset for a non-planar face.
        while (num1 < brep.Faces.Count)
        {
            BrepFace item = brep.Faces[num1];
            AreaMassProperties areaMassProperty = AreaMassProperties.Compute(item);
            if (areaMassProperty != null)
            {
                if (item.TryGetPlane(out worldXY, tolerance))
                {
                    int item2 = 0;
                    while (item2 < doubles.Count && areaMassProperty.Area < doubles[item2])
                    {
                        item2++;
                    }
                    doubles.Insert(item2, areaMassProperty.Area);
                    brepFaces.Insert(item2, item);
                    planes.Insert(item2, worldXY);
                    planes1.Add(worldXY);
                }
                else
                {
                    planes1.Add(Plane.Unset);
                }
            }
            num1++;
        }
        // At least two planar faces are needed to have two caps.
        if (brepFaces.Count < 2)
        {
            return null;
        }
        Plane item1 = planes[0];
        List<BrepFace> brepFaces1 = new List<BrepFace>();
        List<Plane> planes2 = new List<Plane>();
        for (int i = 0; i < brepFaces.Count; i++)
        {
            BrepFace brepFace1 = brepFaces[i];
            Plane plane = planes[i];
            int[] numArray = brepFace1.AdjacentEdges();
            List<int> nums = new List<int>(brepFace1.AdjacentFaces());
            // A cap candidate must border every face except itself and one other. In a box with 6
            // faces, each face borders 4 = 6 - 2, and the face it does not border is the opposite
            // one. Candidates that pass this test are also saved for the second pass below.
            if (nums.Count != brep.Faces.Count - 2)
            {
                continue;
            }
            brepFaces1.Add(brepFace1);
            planes2.Add(plane);
            for (int j = 0; j < brep.Faces.Count; j++)
            {
                // Only the face that neither is the cap nor borders it can be the opposite cap.
                if (j != brepFace1.FaceIndex && !nums.Contains(j))
                {
                    if (planes1[j].IsValid)
                    {
                        // IsParallelTo returns 1 for parallel, -1 for antiparallel and 0
                        // otherwise, so opposite faces whose normals point either way are
                        // accepted.
                        if (planes1[j].ZAxis.IsParallelTo(plane.ZAxis, angleToleranceRadians) != 0)
                        {
                            item1 = plane;
                            bool flag = true;
                            // Every face next to the cap must be usable as a side face. Beside a
                            // straight edge it must be bilinear or planar. Beside a curved edge it
                            // must have degree 1 in at least one direction. One unsuitable face
                            // rejects this pair.
                            foreach (int edgeIndex in numArray)
                            {
                                BrepEdge item3 = brep.Edges[edgeIndex];
                                int[] numArray2 = item3.AdjacentFaces();
                                foreach (int num5 in numArray2)
                                {
                                    if (num5 != brepFace1.FaceIndex)
                                    {
                                        BrepFace brepFace2 = brep.Faces[num5];
                                        if (item3.IsLinear(tolerance))
                                        {
                                            if (brepFace2.Degree(0) != 1 || brepFace2.Degree(1) != 1)
                                            {
                                                if (!brepFace2.TryGetPlane(out worldXY, tolerance))
                                                {
                                                    flag = false;
                                                }
                                            }
                                        }
                                        else if (brepFace2.Degree(0) != 1 && brepFace2.Degree(1) != 1)
                                        {
                                            flag = false;
                                        }
                                    }
                                }
                            }
                            if (flag)
                            {
                                BrepFace brepFace3 = brep.Faces[j];
                                // The cap's edges are joined into boundary loops in two stages, a
                                // default join and then a tolerant one. The opposite face's loops
                                // come from a single tolerant join.
                                Curve[] curveArray = Curve.JoinCurves(brepFace1.DuplicateFace(false).DuplicateEdgeCurves());
                                curveArray = Curve.JoinCurves(curveArray, tolerance);

                                if (curveArray != null && curveArray.Length > 0)
                                {
                                    Curve[] curveArray1 = Curve.JoinCurves(brepFace3.DuplicateFace(false).DuplicateEdgeCurves(), tolerance);

                                    // Both caps must have the same number of loops, for example an
                                    // outer loop and one hole each, before loops can be paired.
                                    if (curveArray.Length == curveArray1.Length)
                                    {
                                        // The loops of each cap are sorted by length, shortest
                                        // first, so the i-th loop of one cap is paired with the
                                        // i-th loop of the other. While the cap's loops are
                                        // sorted, curve ends up as the loop with the largest
                                        // bounding-box diagonal, and that loop becomes the outer
                                        // profile.
                                        List<Curve> curves1 = new List<Curve>();
                                        List<Curve> curves2 = new List<Curve>();
                                        curve = curveArray[0];
                                        BoundingBox boundingBox = curve.GetBoundingBox(true);
                                        double diagonal = boundingBox.Diagonal.Length;
                                        Curve[] curveArray2 = curveArray;
                                        for (int k = 0; k < curveArray2.Length; k++)
                                        {
                                            Curve curve1 = curveArray2[k];
                                            int num6 = 0;
                                            double length = curve1.GetLength();
                                            boundingBox = curve1.GetBoundingBox(true);
                                            if (boundingBox.Diagonal.Length > diagonal)
                                            {
                                                diagonal = boundingBox.Diagonal.Length;
                                                curve = curve1;
                                            }
                                            // The scan moves past loops of equal length, so loops
                                            // with the same length keep their original order.
                                            while (num6 < curves1.Count && curves1[num6].GetLength() <= length)
                                            {
                                                num6++;
                                            }
                                            curves1.Insert(num6, curve1);
                                        }
                                        boundingBox = curve.GetBoundingBox(true);
                                        diagonal = boundingBox.Diagonal.Length;
                                        Curve[] curveArray3 = curveArray1;
                                        for (int l = 0; l < curveArray3.Length; l++)
                                        {
                                            Curve curve2 = curveArray3[l];
                                            int num7 = 0;
                                            double length1 = curve2.GetLength();
                                            boundingBox = curve2.GetBoundingBox(true);
                                            if (boundingBox.Diagonal.Length > diagonal)
                                            {
                                                diagonal = boundingBox.Diagonal.Length;
                                            }
                                            while (num7 < curves2.Count && curves2[num7].GetLength() <= length1)
                                            {
                                                num7++;
                                            }
                                            curves2.Insert(num7, curve2);
                                        }
                                        bool flag1 = true;
                                        // For each pair, the offset from the cap loop's start to
                                        // the closest point on the paired loop is measured. The
                                        // paired loop is moved back by that offset and must then
                                        // lie within tolerance of the cap loop. Example: a square
                                        // at z=0 starting at (0,0,0) paired with the same square
                                        // at z=5 gives an offset of (0,0,5). An offset shorter
                                        // than tolerance skips the distance test. vector3d keeps
                                        // the last pair's offset and becomes the path.
                                        for (int m = 0; m < curves1.Count; m++)
                                        {
                                            Curve nurbsCurve = curves1[m].DuplicateCurve();
                                            Curve curve3 = curves2[m].DuplicateCurve();
                                            curve3.ClosestPoint(nurbsCurve.PointAtStart, out tolerance1);
                                            Point3d pointAt = curve3.PointAt(tolerance1);
                                            vector3d = pointAt - nurbsCurve.PointAtStart;
                                            if (!(vector3d.Length < tolerance))
                                            {
                                                curve3.Translate(-vector3d);
                                                double num9 = CurveUtilities.GetMinimumCurveDistance(nurbsCurve, curve3, tolerance);
                                                if (num9 > tolerance)
                                                {
                                                    flag1 = false;
                                                }
                                            }
                                        }
                                        if (flag1)
                                        {
                                            // The outer loop is removed, and the remaining cap
                                            // loops go into curves as holes.
                                            curves1.Remove(curve);
                                            curves.AddRange(curves1);
                                            Rhino.Geometry.Extrusion extrusion = new Rhino.Geometry.Extrusion();
                                            // The local frame sits on the cap plane at the point
                                            // nearest the outer loop's start and keeps the cap's X
                                            // axis. Its Y axis is the cap's Y axis times the
                                            // parallel test of the cap normal against the path: +1
                                            // when the path follows the normal, -1 when it runs
                                            // against it. Since Z is X cross Y, this makes the
                                            // frame's Z follow the path.
                                            plane = new Plane(plane.ClosestPoint(curve.PointAtStart), plane.XAxis, (double)item1.ZAxis.IsParallelTo(vector3d, angleToleranceRadians) * item1.YAxis);
                                            extrusion.SetPathAndUp(plane.Origin, plane.Origin + vector3d, plane.YAxis);
                                            // ChangeBasis from the frame to WorldXY rewrites the
                                            // loops in the frame's local coordinates, which
                                            // matches the path start and up vector set just above.
                                            Transform transform = Transform.ChangeBasis(Plane.WorldXY, plane);
                                            curve.Transform(transform);
                                            extrusion.SetOuterProfile(curve, true);
                                            for (int n = 0; n < curves.Count; n++)
                                            {
                                                curves[n].Transform(transform);
                                                // The hole loops are passed through
                                                // CurveUtilities.FlattenCurveToXY after the
                                                // transform, and the outer loop is not.
                                                extrusion.AddInnerProfile(CurveUtilities.FlattenCurveToXY(curves[n], tolerance));
                                            }
                                            // An invalid result does not end the search; the loops
                                            // go on to the next candidate pair.
                                            if (extrusion.IsValid)
                                            {
                                                return extrusion;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Only for more than three faces, the saved cap candidates are tried again as the start of
        // a straight sweep whose other end face may be tilted.
        if (brep.Faces.Count > 3)
        {
            for (int o = 0; o < planes2.Count; o++)
            {
                BrepFace item4 = brepFaces1[o];
                Plane plane1 = planes2[o];
                List<int> nums1 = new List<int>(item4.AdjacentEdges());
                List<int> nums2 = new List<int>(item4.AdjacentFaces());
                for (int num10 = 0; num10 < brep.Faces.Count; num10++)
                {
                    if (num10 == item4.FaceIndex || nums2.Contains(num10))
                    {
                        continue;
                    }
                    Plane valueOrDefault = planes1[num10];
                    // A non-planar opposite face stops the checks for this cap candidate, and the
                    // search moves on to the next candidate.
                    if (!valueOrDefault.IsValid)
                    {
                        break;
                    }
                    // The two planes are made to face the same way along the sweep. Negating the Y
                    // axis flips a plane's normal, because Z is X cross Y. Example: cap z=0 with
                    // normal +Z and opposite face z=10 with normal -Z. The cap origin sits at
                    // Z=+10 in the opposite plane, so the opposite plane is flipped to +Z. The
                    // opposite origin then sits at Z=+10 in the cap plane, so the cap plane is
                    // kept.
                    Point3d unset = Point3d.Unset;
                    valueOrDefault.RemapToPlaneSpace(plane1.Origin, out unset);
                    if (unset.Z > 0)
                    {
                        valueOrDefault = new Plane(valueOrDefault.Origin, valueOrDefault.XAxis, -valueOrDefault.YAxis);
                    }
                    plane1.RemapToPlaneSpace(valueOrDefault.Origin, out unset);
                    if (unset.Z < 0)
                    {
                        plane1 = new Plane(plane1.Origin, plane1.XAxis, -plane1.YAxis);
                    }
                    // Side edges are the edges that touch neither the cap nor the opposite face.
                    List<int> nums3 = new List<int>(brep.Faces[num10].AdjacentEdges());
                    bool flag2 = true;
                    Vector3d unset1 = Vector3d.Unset;
                    Line line = Line.Unset;
                    for (int num11 = 0; num11 < brep.Edges.Count; num11++)
                    {
                        if (nums1.Contains(num11) || nums3.Contains(num11))
                        {
                            continue;
                        }
                        BrepEdge brepEdge = brep.Edges[num11];
                        // Every side edge must be straight and parallel, in either direction, to
                        // the first side edge within the fixed angle tolerance. The first side
                        // edge is stretched to run from the cap plane to the end plane, and that
                        // line is the sweep path.
                        if (!brepEdge.IsLinear(tolerance))
                        {
                            flag2 = false;
                            break;
                        }
                        Vector3d pointAtEnd = brepEdge.PointAtEnd - brepEdge.PointAtStart;
                        if (unset1.IsValid)
                        {
                            if (pointAtEnd.IsParallelTo(unset1, angleToleranceRadians) != 0)
                            {
                                continue;
                            }
                            flag2 = false;
                            break;
                        }
                        line = new Line(brepEdge.PointAtStart, brepEdge.PointAtEnd);
                        double tValue = 0;
                        double num12 = 0;
                        // LinePlane gives the line parameter where the line meets each plane.
                        // Example: edge (0,0,1)-(0,0,5) with planes z=0 and z=6 gives t = -0.25
                        // and 1.25, and the line becomes (0,0,0)-(0,0,6).
                        global::Rhino.Geometry.Intersect.Intersection.LinePlane(line, plane1, out tValue);
                        global::Rhino.Geometry.Intersect.Intersection.LinePlane(line, valueOrDefault, out num12);
                        line = new Line(line.PointAt(tValue), line.PointAt(num12));
                        unset1 = line.To - line.From;
                    }
                    if (flag2)
                    {
                        // plane2 lies at the path start with the path as its normal.
                        Plane plane2 = new Plane(line.From, unset1);
                        // The cap loops are first projected flat onto plane2, which gives the
                        // section across the parallel side edges even when the cap is tilted. They
                        // are then written in plane2's local coordinates.
                        Transform transform1 = Transform.PlanarProjection(plane2);
                        Curve[] curveArray4 = Curve.JoinCurves(item4.DuplicateFace(false).DuplicateEdgeCurves());
                        curveArray4 = Curve.JoinCurves(curveArray4, tolerance);
                        List<Curve> curves3 = new List<Curve>();
                        Transform transform2 = Transform.ChangeBasis(Plane.WorldXY, plane2);
                        // The loop with the largest bounding-box diagonal after projection becomes
                        // the outer profile and every other loop becomes a hole; curveArray4[0] is
                        // only the starting guess.
                        curve = curveArray4[0];
                        curve.Transform(transform1);
                        curve.Transform(transform2);
                        BoundingBox boundingBox1 = curve.GetBoundingBox(true);
                        double diagonal1 = boundingBox1.Diagonal.Length;
                        for (int p = 1; p < curveArray4.Length; p++)
                        {
                            Curve curve4 = curveArray4[p];
                            curve4.Transform(transform1);
                            curve4.Transform(transform2);
                            boundingBox1 = curve4.GetBoundingBox(true);
                            if (boundingBox1.Diagonal.Length <= diagonal1)
                            {
                                curves3.Add(curve4);
                            }
                            else
                            {
                                curves3.Add(curve);
                                diagonal1 = boundingBox1.Diagonal.Length;
                                curve = curve4;
                            }
                        }
                        Rhino.Geometry.Extrusion extrusion1 = new Rhino.Geometry.Extrusion();
                        extrusion1.SetPathAndUp(line.From, line.To, plane2.YAxis);
                        extrusion1.SetOuterProfile(CurveUtilities.FlattenCurveToXY(curve, tolerance), true);
                        for (int q = 0; q < curves3.Count; q++)
                        {
                            extrusion1.AddInnerProfile(CurveUtilities.FlattenCurveToXY(curves3[q], tolerance));
                        }
                        // Each miter normal is an end face's normal written in plane2's local
                        // frame. Remapping origin plus normal gives that direction as a point, and
                        // the sign is chosen so its Z is not negative. A cap square to the path
                        // yields (0,0,1).
                        Point3d point3d1 = Point3d.Unset;
                        plane2.RemapToPlaneSpace(plane2.Origin + plane1.ZAxis, out point3d1);
                        extrusion1.MiterPlaneNormalAtStart = (point3d1.Z >= 0 ? 1.0 : -1.0) * new Vector3d(point3d1.X, point3d1.Y, point3d1.Z);
                        // Moving plane2's origin to line.To keeps the second remap relative to
                        // that point while the axes stay the same.
                        plane2.Origin = line.To;
                        plane2.RemapToPlaneSpace(line.To + valueOrDefault.ZAxis, out point3d1);
                        extrusion1.MiterPlaneNormalAtEnd = (point3d1.Z >= 0 ? 1.0 : -1.0) * new Vector3d(point3d1.X, point3d1.Y, point3d1.Z);
                        return extrusion1;
                    }
                }
            }
        }
        // Null when neither reading fits the brep.
        return null;
    }

    /// <summary>
    /// Runs the same cap search as the first reading in TryCreateExtrusion, with the document's
    /// angle tolerance, and reports the result instead of building an Extrusion. topCurve is the
    /// cap loop with the largest bounding-box diagonal, profiles receives the other cap loops, and
    /// extrusionPathTan is the offset to the opposite face. Returns true for the first matching
    /// pair.
    /// </summary>
    internal static bool TryGetExtrusionProfiles(Brep brep, ref Curve topCurve, List<Curve> profiles, ref Vector3d extrusionPathTan, double tolerance)
    {
        if (profiles == null)
        {
            profiles = new List<Curve>();
        }
        Plane worldXY = Plane.WorldXY;
        double modelAngleToleranceRadians = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
        List<double> doubles = new List<double>();
        List<BrepFace> brepFaces = new List<BrepFace>();
        List<Plane> planes = new List<Plane>();
        List<Plane> planes1 = new List<Plane>();
        int num1 = 0;
        // ShrinkFaces changes the brep passed in.
        brep.Faces.ShrinkFaces();
        while (num1 < brep.Faces.Count)
        {
            BrepFace item = brep.Faces[num1];
            AreaMassProperties areaMassProperty = AreaMassProperties.Compute(item);
            if (areaMassProperty != null)
            {
                if (item.TryGetPlane(out worldXY, tolerance))
                {
                    int item1 = 0;
                    while (item1 < doubles.Count && areaMassProperty.Area < doubles[item1])
                    {
                        item1++;
                    }
                    doubles.Insert(item1, areaMassProperty.Area);
                    brepFaces.Insert(item1, item);
                    planes.Insert(item1, worldXY);
                    planes1.Add(worldXY);
                }
                else
                {
                    planes1.Add(Plane.Unset);
                }
            }
            num1++;
        }
        if (brepFaces.Count < 2)
        {
            return false;
        }
        // Same candidate rules as in TryCreateExtrusion: a cap must border all faces but one, and
        // that one must be planar and parallel to it.
        for (int i = 0; i < brepFaces.Count; i++)
        {
            BrepFace brepFace1 = brepFaces[i];
            Plane plane = planes[i];
            int[] numArray = brepFace1.AdjacentEdges();
            List<int> nums = new List<int>(brepFace1.AdjacentFaces());
            if (nums.Count != brep.Faces.Count - 2)
            {
                continue;
            }
            for (int j = 0; j < brep.Faces.Count; j++)
            {
                if (j != brepFace1.FaceIndex && !nums.Contains(j))
                {
                    if (planes1[j].IsValid)
                    {
                        if (planes1[j].ZAxis.IsParallelTo(plane.ZAxis, modelAngleToleranceRadians) != 0)
                        {
                            bool flag = true;
                            foreach (int edgeIndex in numArray)
                            {
                                BrepEdge brepEdge = brep.Edges[edgeIndex];
                                int[] numArray2 = brepEdge.AdjacentFaces();
                                foreach (int num4 in numArray2)
                                {
                                    if (num4 != brepFace1.FaceIndex)
                                    {
                                        BrepFace brepFace2 = brep.Faces[num4];
                                        if (brepEdge.IsLinear(tolerance))
                                        {
                                            if (brepFace2.Degree(0) != 1 || brepFace2.Degree(1) != 1)
                                            {
                                                if (!brepFace2.TryGetPlane(out worldXY, tolerance))
                                                {
                                                    flag = false;
                                                }
                                            }
                                        }
                                        else if (brepFace2.Degree(0) != 1 && brepFace2.Degree(1) != 1)
                                        {
                                            flag = false;
                                        }
                                    }
                                }
                            }
                            if (flag)
                            {
                                BrepFace brepFace3 = brep.Faces[j];
                                Curve[] curveArray = Curve.JoinCurves(brepFace1.DuplicateFace(false).DuplicateEdgeCurves());
                                curveArray = Curve.JoinCurves(curveArray, tolerance);
                                if (curveArray != null && curveArray.Length > 0)
                                {
                                    Curve[] curveArray1 = Curve.JoinCurves(brepFace3.DuplicateFace(false).DuplicateEdgeCurves(), tolerance);
                                    if (curveArray.Length == curveArray1.Length)
                                    {
                                        List<Curve> curves = new List<Curve>();
                                        List<Curve> curves1 = new List<Curve>();
                                        // topCurve and extrusionPathTan are written while
                                        // candidates are checked, so after a false return they may
                                        // hold values from a rejected pair.
                                        topCurve = curveArray[0];
                                        BoundingBox boundingBox = topCurve.GetBoundingBox(true);
                                        double diagonal = boundingBox.Diagonal.Length;
                                        Curve[] curveArray2 = curveArray;
                                        for (int k = 0; k < curveArray2.Length; k++)
                                        {
                                            Curve curve = curveArray2[k];
                                            int num5 = 0;
                                            double length = curve.GetLength();
                                            boundingBox = curve.GetBoundingBox(true);
                                            if (boundingBox.Diagonal.Length > diagonal)
                                            {
                                                diagonal = boundingBox.Diagonal.Length;
                                                topCurve = curve;
                                            }
                                            while (num5 < curves.Count && curves[num5].GetLength() <= length)
                                            {
                                                num5++;
                                            }
                                            curves.Insert(num5, curve);
                                        }
                                        // The opposite face's loops are sorted by length only, so
                                        // they pair with the cap loops by rank.
                                        for (int l = 0; l < curveArray1.Length; l++)
                                        {
                                            Curve curve1 = curveArray1[l];
                                            int num6 = 0;
                                            double length1 = curve1.GetLength();
                                            while (num6 < curves1.Count && curves1[num6].GetLength() <= length1)
                                            {
                                                num6++;
                                            }
                                            curves1.Insert(num6, curve1);
                                        }
                                        bool flag1 = true;
                                        for (int m = 0; m < curves.Count; m++)
                                        {
                                            // Only the opposite loop is duplicated, because it is
                                            // the one translated back for the distance test.
                                            Curve nurbsCurve = curves[m];
                                            Curve curve2 = curves1[m].DuplicateCurve();
                                            double num7 = 0;
                                            curve2.ClosestPoint(nurbsCurve.PointAtStart, out num7);
                                            Point3d pointAt = curve2.PointAt(num7);
                                            extrusionPathTan = pointAt - nurbsCurve.PointAtStart;
                                            if (!(extrusionPathTan.Length < tolerance))
                                            {
                                                curve2.Translate(-extrusionPathTan);
                                                double num8 = CurveUtilities.GetMinimumCurveDistance(nurbsCurve, curve2, tolerance);
                                                if (num8 > tolerance)
                                                {
                                                    flag1 = false;
                                                }
                                            }
                                        }
                                        if (flag1)
                                        {
                                            // profiles receives loops only when a pair matches.
                                            curves.Remove(topCurve);
                                            profiles.AddRange(curves);
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Lets the user pick breps and replaces each solid that matches an extrusion between two
    /// parallel planar faces with an Extrusion object. Returns the number converted. A candidate is
    /// accepted only when ExtrudeProfiles rebuilds it with the same bounding box and centroid
    /// within the absolute tolerance, and with a volume within the option value.
    /// </summary>
    internal static int ConvertBrepsToExtrusions()
    {
        Rhino.Input.Custom.GetObject getObject = new Rhino.Input.Custom.GetObject();
        getObject.SetCommandPrompt(ResourceStrings.LookupString(117306));
        getObject.GeometryFilter = ObjectType.Brep;
        getObject.SubObjectSelect = true;
        double modelAbsoluteTolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
        // Faces count as parallel within twice the document's angle tolerance.
        double modelAngleToleranceRadians = 2 * RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
        // The option defaults to twice the absolute tolerance. It is compared against a difference
        // in volume, so it is read in volume units.
        OptionDouble optionDouble = new OptionDouble(2 * modelAbsoluteTolerance);
        getObject.AddOptionDouble(ResourceStrings.LookupString(117443), ref optionDouble);
        GetResult multiple = getObject.GetMultiple(1, 0);
        // Choosing the option updates optionDouble and the selection prompt is shown again.
        while (multiple == GetResult.Option)
        {
            multiple = getObject.GetMultiple(1, 0);
        }
        if (getObject.CommandResult() != Result.Success)
        {
            // A cancelled prompt counts as zero conversions.
            return 0;
        }
        int num1 = 0;
        RhinoDoc.ActiveDoc.Objects.UnselectAll();
        double currentValue = optionDouble.CurrentValue;
        for (int i = 0; i < getObject.ObjectCount; i++)
        {
            ObjRef objRef = getObject.Object(i);
            // The work happens on a duplicate, so ShrinkFaces and the trials leave the document
            // object alone until Replace.
            Brep brep = objRef.Brep().DuplicateBrep();
            if (brep != null)
            {
                brep.Faces.ShrinkFaces();
                if (brep.IsSolid)
                {
                    // Any exception while one object is tested is caught and ignored, leaving that
                    // object unchanged; the loop goes on with the next object.
                    try
                    {
                        // planes and nums are parallel lists holding each planar face's plane and
                        // its face index.
                        List<Plane> planes = new List<Plane>(brep.Faces.Count);
                        List<int> nums = new List<int>(brep.Faces.Count);
                        for (int j = 0; j < brep.Faces.Count; j++)
                        {
                            Plane unset = Plane.Unset;
                            if (brep.Faces[j].TryGetPlane(out unset, modelAbsoluteTolerance))
                            {
                                planes.Add(unset);
                                nums.Add(j);
                            }
                        }
                        if (planes.Count > 1)
                        {
                            bool flag = false;
                            int num2 = planes.Count - 1;
                            // Each unordered pair is tried once. For example, three planar faces
                            // give the pairs (0,1), (0,2) and (1,2).
                            for (int k = 0; k < num2; k++)
                            {
                                // After a conversion, flag ends the outer loop as well.
                                if (flag)
                                {
                                    break;
                                }
                                Plane plane = planes[k];
                                Vector3d zAxis = plane.ZAxis;
                                zAxis.Unitize();
                                for (int l = k + 1; l < planes.Count; l++)
                                {
                                    Plane plane1 = planes[l];
                                    Vector3d zAxis1 = plane1.ZAxis;
                                    zAxis1.Unitize();
                                    if (zAxis.IsParallelTo(zAxis1, modelAngleToleranceRadians) != 0)
                                    {
                                        BrepFace item = brep.Faces[nums[k]];
                                        // Face k's edges are joined into the profile loops.
                                        int[] numArray = item.AdjacentEdges();
                                        List<Curve> curves = new List<Curve>(numArray.Length);
                                        for (int m = 0; m < numArray.Length; m++)
                                        {
                                            curves.Add(brep.Edges[numArray[m]].DuplicateCurve());
                                        }
                                        Curve[] curveArray = Curve.JoinCurves(curves);
                                        if (curveArray != null && curveArray.Length > 0)
                                        {
                                            Plane plane2 = planes[k];
                                            Plane plane3 = planes[l];
                                            // The path runs from plane l's origin projected onto
                                            // plane k to plane l's origin. Example: plane k at z=0
                                            // and plane l origin (3,4,10) give point3d (3,4,0) and
                                            // the path (0,0,10).
                                            Point3d point3d = plane2.ClosestPoint(plane3.Origin);
                                            Plane plane4 = planes[l];
                                            Vector3d origin = plane4.Origin - point3d;
                                            Brep brep1 = ExtrudeProfiles(curveArray, origin, modelAbsoluteTolerance);

                                            if (brep1 != null)
                                            {
                                                BoundingBox boundingBox = brep.GetBoundingBox(true);
                                                BoundingBox boundingBox1 = brep1.GetBoundingBox(true);

                                                // The min and max corners of both boxes must each
                                                // agree within tolerance.
                                                if (boundingBox.Min.DistanceTo(boundingBox1.Min) < modelAbsoluteTolerance && boundingBox.Max.DistanceTo(boundingBox1.Max) < modelAbsoluteTolerance)
                                                {

                                                    VolumeMassProperties volumeMassPropertyClass = VolumeMassProperties.Compute(brep);
                                                    VolumeMassProperties volumeMassPropertyClass1 = VolumeMassProperties.Compute(brep1);
                                                    Point3d centroid = volumeMassPropertyClass.Centroid;
                                                    // The centroid must agree within the absolute
                                                    // tolerance and the volume within the option value.
                                                    if (centroid.DistanceTo(volumeMassPropertyClass1.Centroid) < modelAbsoluteTolerance && Math.Abs(volumeMassPropertyClass.Volume - volumeMassPropertyClass1.Volume) < currentValue)
                                                    {
                                                        Rhino.Geometry.Extrusion extrusion = new Rhino.Geometry.Extrusion();
                                                        // The frame's X axis is plane k's Y crossed with the
                                                        // path, and its Y axis is plane k's Y. Its Z is
                                                        // therefore X cross Y, which lies along the path,
                                                        // because the path is normal to plane k.
                                                        Transform transform = Transform.ChangeBasis(Plane.WorldXY, new Plane(point3d, Vector3d.CrossProduct(planes[k].YAxis, origin), planes[k].YAxis));
                                                        // curves counts edges, not loops. With one edge
                                                        // there is one loop; otherwise the longest loop is
                                                        // the outer profile and the other loops are holes.
                                                        if (curves.Count <= 1)
                                                        {

                                                            Curve curve = curveArray[0].DuplicateCurve();
                                                            curve.Transform(transform);
                                                            extrusion.SetOuterProfile(curve, true);
                                                        }
                                                        else
                                                        {
                                                            double length = curveArray[0].GetLength();
                                                            int num3 = 0;
                                                            for (int n = 1; n < curveArray.Length; n++)
                                                            {
                                                                double num4 = curveArray[n].GetLength();
                                                                if (num4 > length)
                                                                {
                                                                    length = num4;
                                                                    num3 = n;
                                                                }
                                                            }
                                                            Curve curve1 = curveArray[num3].DuplicateCurve();
                                                            curve1.Transform(transform);
                                                            extrusion.SetOuterProfile(curve1, true);
                                                            for (int o = 0; o < curveArray.Length; o++)
                                                            {
                                                                if (o != num3)
                                                                {
                                                                    Curve curve2 = curveArray[o].DuplicateCurve();
                                                                    curve2.Transform(transform);
                                                                    extrusion.AddInnerProfile(curve2);
                                                                }
                                                            }
                                                        }
                                                        // The path starts at point3d, so the profiles were remapped
                                                        // to the plane there, with the path as Z and this up as Y.
                                                        extrusion.SetPathAndUp(point3d, point3d + origin, planes[k].YAxis);
                                                        num1++;
                                                        // Replace keeps the object's id. Casting to Surface
                                                        // chooses the Replace overload for surfaces, which
                                                        // applies because Extrusion derives from Surface.
                                                        RhinoDoc.ActiveDoc.Objects.Replace(objRef.ObjectId, (Surface)extrusion);
                                                        flag = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Non-solid breps are reported and skipped.
                    ggBasic.printMessage(ResourceStrings.LookupString(117453));
                }
                // Each processed object is selected again afterwards, whether or not it was
                // converted.
                RhinoDoc.ActiveDoc.Objects.Select(objRef);
            }
        }
        // Reports the number converted out of the number picked.
        ggBasic.printMessage(num1.ToString() + ResourceStrings.LookupString(117428) + getObject.ObjectCount.ToString() + ResourceStrings.LookupString(117435));
        return num1;
    }

    /// <summary>
    /// Builds a closed brep by sweeping profiles along pathVec. It makes one side surface per
    /// profile, plus the planar regions bounded by the profiles at the start and a translated copy
    /// of them at the end, and joins all pieces. The simplified profiles are written back into
    /// profileCurves, so the caller's array changes.
    /// </summary>
    internal static Brep ExtrudeProfiles(Curve[] profileCurves, Vector3d pathVec, double tolerance)
    {
        List<Brep> breps = new List<Brep>(profileCurves.Length + 2);

        for (int i = 0; i < profileCurves.Length; i++)
        {
            Curve curve = profileCurves[i];
            // Simplify returns null when it cannot simplify, and the original curve is used in
            // that case.
            Curve curve1 = curve.Simplify(CurveSimplifyOptions.Merge, tolerance, RhinoDoc.ActiveDoc.ModelAngleToleranceDegrees);
            Curve curve2 = curve1 ?? curve;
            profileCurves[i] = curve2;
            // A straight extrusion of the profile along pathVec forms one side wall.
            Surface surface = Surface.CreateExtrusion(curve2, pathVec);
            if (surface != null)
            {
                Brep brep = surface.ToBrep();
                if (brep != null)
                {
                    breps.Add(brep);
                }
            }
        }
        // Nested loops become holes in one planar region. For example, a rectangle with a circle
        // inside gives one face with a hole, so the join receives two side walls plus a start cap
        // and an end cap.
        Brep[] brepArray = Brep.CreatePlanarBreps(profileCurves);
        if (brepArray != null && brepArray.Length > 0)
        {
            for (int j = 0; j < brepArray.Length; j++)
            {
                Brep brep1 = brepArray[j];
                breps.Add(brep1);
                brep1 = brep1.DuplicateBrep();
                brep1.Transform(Rhino.Geometry.Transform.Translation(pathVec));
                breps.Add(brep1);
            }
        }
        // A single joined brep is returned directly. Several joined pieces are merged into one
        // brep without joining their edges.
        Brep[] brepArray1 = Brep.JoinBreps(breps, tolerance);
        if (brepArray1 == null)
        {
            return null;
        }
        if (brepArray1.Length == 1)
        {
            return brepArray1[0];
        }
        return Brep.MergeBreps(brepArray1, tolerance);
    }

    /// <summary>
    /// Uses the normal of face 0 at the midpoint of its parameter domain, scaled to length
    /// heightDist. Example: height 5 with normal (0,0,1) gives the path (0,0,5). It passes true for
    /// brpBoth.
    /// </summary>
    internal static Brep ExtrudeAlongNormal(Brep brep, double heightDist, double tolerance)
    {
        Vector3d vector3d = brep.Faces[0].NormalAt(brep.Faces[0].Domain(0).Mid, brep.Faces[0].Domain(1).Mid);
        vector3d.Unitize();
        return ExtrudeFaces(brep, heightDist * vector3d, true, tolerance);
    }

    /// <summary>
    /// Sweeps face boundaries along pathVector through ExtrudeProfiles. A single-face brep is
    /// handled as one set of loops. Otherwise each face is swept separately, optionally capped, and
    /// the results are merged.
    /// </summary>
    internal static Brep ExtrudeFaces(Brep brep, Vector3d pathVector, bool brpBoth, double tolerance)
    {
        // In the single-face case brpBoth is not consulted.
        if (brep.Faces.Count == 1)
        {
            int[] numArray = brep.Faces[0].AdjacentEdges();
            List<Curve> curves = new List<Curve>(numArray.Length);
            for (int i = 0; i < numArray.Length; i++)
            {
                curves.Add(brep.Edges[numArray[i]].DuplicateCurve());
            }
            Curve[] curveArray = Curve.JoinCurves(curves, tolerance);
            return ExtrudeProfiles(curveArray, pathVector, tolerance);
        }
        else
        {
            List<Brep> breps = new List<Brep>(brep.Faces.Count);
            for (int j = 0; j < brep.Faces.Count; j++)
            {
                // Every face's boundary edges are joined into its own loops and swept on their
                // own.
                int[] numArray1 = brep.Faces[j].AdjacentEdges();
                List<Curve> curves1 = new List<Curve>(numArray1.Length);
                for (int k = 0; k < numArray1.Length; k++)
                {
                    curves1.Add(brep.Edges[numArray1[k]].DuplicateCurve());
                }
                Curve[] curveArray1 = Curve.JoinCurves(curves1, tolerance);
                Brep brep2 = ExtrudeProfiles(curveArray1, pathVector, tolerance);
                if (brep2 != null)
                {
                    // When brpBoth is set, CapPlanarHoles returns a capped copy or null. A capped
                    // solid that faces inward is flipped so its normals point out; if capping
                    // fails, the uncapped sweep is kept.
                    if (brpBoth)
                    {
                        Brep brep3 = brep2.CapPlanarHoles(tolerance);
                        if (brep3 != null)
                        {
                            if (brep3.SolidOrientation == BrepSolidOrientation.Inward)
                            {
                                brep3.Flip();
                            }
                            brep2 = brep3;
                        }
                    }
                    breps.Add(brep2);
                }
            }
            // Null is returned only when no face could be swept.
            if (breps.Count == 0)
            {
                return null;
            }
            // The per-face sweeps are merged into one brep without joining their edges.
            return Brep.MergeBreps(breps, tolerance);
        }
    }

    internal static int DefaultCount = 11;
}
