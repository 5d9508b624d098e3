/*
 * Provides Rhino geometry helpers that turn border curves into planar outlines and solids, and
 * that clean, split, fit and orient curves and polylines. CurveBrepBuilder chains a closed
 * border's segments onto one best-fit plane and checks the enclosed area. It then offsets each
 * segment toward the centroid, joins neighbors by trimming or with fillet arcs, and trims the
 * final self-crossing. BuildSolidFromCurves can extrude that outline into a solid centered on its
 * plane. The outer methods are separate helpers that call one another, several of them
 * recursively. Most read tolerances from RhinoDoc.ActiveDoc or add objects to it, so an active
 * document must be open.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Collections;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino.Geometry.Intersect;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Runtime;
using System.Linq;
using DALSALIO;

/// <summary>
/// The only shared state is the two static fields of CurveBrepBuilder and the OneDegreeCosine
/// field; every other method works only on its arguments and the active document.
/// </summary>
internal static class CurveUtilities
{

    /// <summary>
    /// Has two entry points: CreateBrepFromCurve returns a brep and CloseCurve returns an outline
    /// curve. Both split the input with ExplodeToSegments and then rely on BuildTrimBorder.
    /// BuildTrimBorder in turn drives OffsetAndFilletCurves, FilletCurvePair and
    /// FilletSelfIntersection.
    /// </summary>
    internal class CurveBrepBuilder
    {
        internal static List<Curve> cachedCurves;

        internal static bool IsEnabled = false;

        /// <summary>
        /// The dist argument becomes the extrusion thickness, and zero gives a flat planar brep.
        /// gridRotation reaches BuildTrimBorder as its density argument, which replaces the minimum
        /// segment length whenever it is positive. Any failure further down comes back as null.
        /// </summary>
        internal static Brep CreateBrepFromCurve(Curve crv, double div, double blend, double dist, double gridRotation)
        {
            if (!crv.IsClosed) return null;

            // Curves that are neither polylines nor polycurves explode to an empty list.
            // BuildTrimBorder then returns null because it needs at least two segments.
            var border = ExplodeToSegments(crv);

            return BuildSolidFromCurves(border, div, blend, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, dist, gridRotation);
        }

        /// <summary>
        /// Works on a duplicate, so the caller's curve is never modified. It tries MakeClosed
        /// first; if that fails, it joins a straight closing line. The result is the offset and
        /// filleted outline curve, not a brep, or null when the curve cannot be closed or
        /// processed.
        /// </summary>
        internal static Curve CloseCurve(Curve crv, double div, double blend, double gridRotation)
        {

            var crv2 = crv.DuplicateCurve();

            if(!crv2.IsClosed)
            {
                if(!crv2.MakeClosed(RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                {
                    // The line runs from the end back to the start, so it continues the curve's
                    // direction and JoinCurves can chain the two.
                    var line = new LineCurve(crv2.PointAtEnd, crv2.PointAtStart);

                    var curves = Curve.JoinCurves(new Curve[] {crv2, line });
                    if (curves != null && curves.Length > 0)
                        crv2 = curves[0];
                }
            }

            // If the join produced nothing, crv2 is still the open duplicate and the method stops
            // here.
            if (!crv2.IsClosed) return null;

            var border = ExplodeToSegments(crv2);

            return BuildPlanarFace(border, div, blend, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, gridRotation);
        }

        /// <summary>
        /// A polyline gives one LineCurve per pair of consecutive vertices, so a closed five-vertex
        /// polyline whose last point repeats the first gives four lines. A polycurve gives its
        /// exploded segments. Any other curve type gives an empty list, and null input gives null.
        /// </summary>
        private static List<Curve> ExplodeToSegments(Curve crv)
        {
            if (crv == null) return null;

            var l = new List<Curve>();

            if(crv.IsPolyline())
            {
                Polyline pline = new Polyline();
                if (crv.TryGetPolyline(out pline))
                {
                    for (int i = 1; i < pline.Count; i++)
                    {
                        l.Add(new LineCurve(pline[i - 1], pline[i]));
                    }
                }
            }
            else if(crv is PolyCurve)
            {
                var plyc = crv as PolyCurve;
                if(plyc!=null)
                    l.AddRange(plyc.Explode());
            }

            return l;
        }

        /// <summary>
        /// Thin wrapper that discards the plane normal and centroid outputs of BuildTrimBorder.
        /// </summary>
        internal static Curve BuildPlanarFace(List<Curve> crvs, double div, double blend0, double tol, double gridrotation)
        {
            var dir = Vector3d.Unset;
            Point3d bp = Point3d.Unset;
            return BuildTrimBorder(crvs, div, blend0, tol, out dir, out bp, gridrotation);
        }

        /// <summary>
        /// Works in stages. It flattens the segments onto a plane fitted to their endpoints and
        /// chains them head to tail. When blend0 is positive it merges tangent-continuous
        /// neighbors, then builds a corner polyline to measure area and centroid, and finally
        /// offsets and fillets through OffsetAndFilletCurves. dirc receives the fitted plane's
        /// normal and basePoint the centroid. Every failure returns null.
        /// </summary>
        private static Curve BuildTrimBorder(List<Curve> crvs, double div, double blend0, double tol, out Vector3d dirc, out Point3d basePoint, double density)
        {
            dirc = Vector3d.Unset;
            basePoint = Point3d.Unset;

            int cnt = crvs.Count;
            if (cnt < 2) return null;

            Curve result = null;

            Curve child = null;
            Rhino.Geometry.Plane pln = default(Rhino.Geometry.Plane);

            // Holds two points per segment, its start and its end, as the sample for the plane
            // fit.
            List<Point3d> list = new List<Point3d>(crvs.Count * 2);
           
            for (int i = 0; i < crvs.Count; i++)
            {
                 list.Add(crvs[i].PointAtStart);
                 list.Add(crvs[i].PointAtEnd);
            }

            int cCnt = 0;

            double blend2 = blend0;
            
            // The fitted plane pl is the common target for every segment below, and its Z axis is
            // later handed out as dirc.
            Plane.FitPlaneToPoints(list, out Rhino.Geometry.Plane pl);

            // Projection onto pl is applied only to curved segments that do not already lie in pl;
            // linear segments are rebuilt from closest points instead.
            Transform fwdprm = Transform.PlanarProjection(pl);

            var crvs2 = new List<Curve>();

            // Segments of this length or less are dropped. For example, div 2 and blend0 0.3 give
            // min(0.5, 0.3) = 0.3. The first loop drops lengths up to and including minSize, while
            // the second loop keeps a segment of exactly minSize.
            double len = 0, minSize = Math.Min(div / 4, blend0);
            double cosTol = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;

            if (density > 0) minSize = density;

            // Finds the first segment longer than minSize, flattens it into crvs2 and breaks. When
            // no segment qualifies, crvs2 stays empty and cCnt ends at cnt, so the second loop
            // does not run.
            for (; cCnt < cnt; cCnt++)
            {
                child = crvs[cCnt].DuplicateCurve();
                len = child.GetLength();
                if (len <= minSize) continue;

                // A straight segment is replaced by a LineCurve between the closest points of its
                // ends on pl, which flattens it without MakeDeformable.
                if (child.IsLinear(tol))
                {
                    crvs2.Add(new LineCurve(pl.ClosestPoint(child.PointAtStart), pl.ClosestPoint(child.PointAtEnd)));
                }
                else 
                {
                    bool isProj = true;

                    // A planar curve is kept as is when its plane origin lies on pl within tol and
                    // its normal is parallel or antiparallel to pl's normal, because IsParallelTo
                    // returns a nonzero value in both cases.
                    if (child.TryGetPlane(out pln))
                    {
                        var ptc = pl.ClosestPoint(pln.Origin);
                        if (ptc.DistanceTo(pln.Origin)<tol)
                        {
                            if (pl.ZAxis.IsParallelTo(pln.ZAxis, cosTol) != 0)
                            {
                                crvs2.Add(child);
                                isProj = false;
                            }
                        }
                    }

                    if (isProj == true)
                    {
                        // Transform needs a deformable curve. When MakeDeformable fails, the
                        // segment falls back to a straight line between its projected endpoints.
                        if (!child.IsDeformable)
                        {
                            if (!child.MakeDeformable())
                            {
                                var pt1 = child.PointAtStart;
                                var pt2 = child.PointAtEnd;
                                pt1.Transform(fwdprm);
                                pt2.Transform(fwdprm);
                                child = new LineCurve(pt1, pt2);
                            }
                            else
                                child.Transform(fwdprm);

                        }
                        else
                            child.Transform(fwdprm);
                        crvs2.Add(child);
                    }
                }

                var pts2 = crvs2[0].PointAtStart;
                var pts3 = crvs2[0].PointAtEnd;
                // Looks ahead at the next input segment to orient the first kept segment. This
                // is skipped when cCnt is the last index.
                if (cCnt + 1 < cnt)
                {
                    var n0 = crvs[cCnt + 1].PointAtStart;
                    var n1 = crvs[cCnt + 1].PointAtEnd;

                    // Example: the first segment runs (0,0)→(1,0) and the next input runs
                    // (0,0)→(0,1). The start lies 0 away from the next segment and the end lies 1
                    // away, so the first segment is reversed to (1,0)→(0,0) and its end now meets
                    // the neighbor.
                    if (Math.Min(pts2.DistanceTo(n0), pts2.DistanceTo(n1)) <
                        Math.Min(pts3.DistanceTo(n0), pts3.DistanceTo(n1))) crvs2[0].Reverse();
                }

                break;
            }

            // bcnt indexes the last segment added to crvs2. It advances only when a segment is
            // kept, because skipped segments hit continue before the increment.
            int bcnt = 0;

            for (cCnt = cCnt + 1; cCnt < cnt; cCnt++)
            {
                child = crvs[cCnt].DuplicateCurve();
                len = child.GetLength();
                if (len < minSize) continue;//長さが最小値より大きければ処理開始。

                // Reverses the incoming segment when its end, rather than its start, is nearer the
                // end of the previous kept segment, so crvs2 always runs head to tail.
                if (child.PointAtEnd.DistanceTo(crvs2[bcnt].PointAtEnd) < child.PointAtStart.DistanceTo(crvs2[bcnt].PointAtEnd))
                    child.Reverse();

                if (child.IsLinear(tol))
                {
                    crvs2.Add(new LineCurve(pl.ClosestPoint(child.PointAtStart), pl.ClosestPoint(child.PointAtEnd)));
                }
                else
                {
                    bool isProj = true;

                    if (child.TryGetPlane(out pln))
                    {
                        var ptc = pl.ClosestPoint(pln.Origin);
                        if (ptc.DistanceTo(pln.Origin) < tol)
                        {
                            if (pl.ZAxis.IsParallelTo(pln.ZAxis, cosTol) != 0)
                            {
                                crvs2.Add( child);
                                isProj = false;
                            }
                        }
                    }

                    if (isProj == true)
                    {
                        if (!child.IsDeformable)
                        {
                            if (!child.MakeDeformable())
                            {
                                var pt1 = child.PointAtStart;
                                var pt2 = child.PointAtEnd;
                                pt1.Transform(fwdprm);
                                pt2.Transform(fwdprm);
                                child = new LineCurve(pt1, pt2);
                            }
                            else
                                child.Transform(fwdprm);
                        }
                        else
                            child.Transform(fwdprm);

                        crvs2.Add(child);
                    }
                }
                bcnt = bcnt + 1;
            }
            // The normal is taken from the fitted plane, not from any segment, so all later
            // offsets and the extrusion share one direction.
            dirc = pl.ZAxis;

            Brep[] planarBreps = null;

            // When div and blend0 are both zero, no offset or fillet is made: the flattened
            // segments are just joined and returned if closed. An empty join result returns
            // null.
            if (div <= 0 && blend0 == 0)
            {
                var jCrv = Curve.JoinCurves(crvs2, tol);
                if(jCrv.Length > 0 && jCrv[0].IsClosed)
                  return jCrv[0];
                return null;
            }

            // A polygon needs at least two flattened segments; short input may have been filtered
            // down to fewer.
            if (crvs2.Count < 2) return null;

            // Collects one corner point per merged segment. Closed up, these points form the
            // polyline whose planar face supplies area and centroid.
            List<Point3d> ptclst = new List<Point3d>();

            // Consecutive segments whose tangents continue each other are joined into one curve,
            // so every remaining junction in crvs2 is a corner that the fillet step can round.
            if (blend0 > 0)
            {
                var tmpCrv = crvs2;
                crvs2 = new List<Curve>();

                cCnt = tmpCrv.Count - 1;

                // cCnt becomes the last index of the unmerged list. The loop pairs tmpCrv[jj] with
                // tmpCrv[jj+1] and records the start of each merged curve as a corner.
                child = tmpCrv[0];
                Curve child2 = null;
                double cosTol2 = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
                Curve[] crvfil2 = new Curve[0];

                int jj = 0;
                for (; jj < cCnt; jj++)
                {
                    child = tmpCrv[jj];
                    child2 = tmpCrv[jj + 1];
                
                    while (child2.TangentAtStart.IsParallelTo(child.TangentAtEnd, cosTol2) != 0)
                    {
                        crvfil2 = Curve.JoinCurves(new CurveList(new Curve[] { child, child2 }), tol);
                        // An empty join ends merging for this pair, and the curve built so far is
                        // kept.
                        if (crvfil2.GetUpperBound(0) < 0) break;
                        child = crvfil2[0];
                        jj++;
                        if (jj >= cCnt)
                            break;
                        child2 = tmpCrv[jj + 1];
                    }

                    ptclst.Add(child.PointAtStart);
                    crvs2.Add(child);
                }

                // When the inner while consumed the last segment, the for step leaves jj at cCnt+1
                // and the last segment is not appended a second time.
                if (jj <= cCnt)
                {
                    crvs2.Add(tmpCrv[cCnt]);
                    ptclst.Add(tmpCrv[cCnt].PointAtStart);
                }

                cCnt = crvs2.Count - 1;
                child = crvs2[0];
                var child3 = crvs2[cCnt];
                // Handles the seam: when the last curve's end tangent continues the first curve's
                // start, the two are joined and replace the first entry. ptclst[0] then moves to
                // the joined curve's start so the seam is not treated as a corner.
                if (child3.TangentAtEnd.IsParallelTo(child.TangentAtStart) != 0)
                {
                    crvfil2 = Curve.JoinCurves(new CurveList(new Curve[] { child3, child }), tol);
                    if (crvfil2.Length > 0)
                    {
                        crvs2.RemoveAt(cCnt);

                        if (crvs2.Count == 0)
                            crvs2.Add(crvfil2[0]);
                        else
                            crvs2[0] = crvfil2[0];
                        
                        ptclst[0] = crvfil2[0].PointAtStart;
                    }
                }
                // Repeats the first corner so the point list closes for the polyline below.
                ptclst.Add(ptclst[0]);
            }
            else
            {
                // Without merging, the corners are the first start followed by each segment's end;
                // for a closed chain the last end lands near the first start.
                ptclst.Add(crvs2[0].PointAtStart);
                for (int i2 = 0; i2 < crvs2.Count; i2++)
                {
                    ptclst.Add(crvs2[i2].PointAtEnd);
                }
            }

            if (crvs2.Count < 2) return null;

            if (ptclst[0].DistanceTo(ptclst[ptclst.Count - 1]) > tol)
                ptclst.Add(ptclst[0]);

            var pline = new Polyline(ptclst);

            // This planar brep only measures the corner polygon. It is never returned; the
            // returned outline comes from OffsetAndFilletCurves.
            planarBreps = Brep.CreatePlanarBreps(new CurveList(new Curve[] { new PolylineCurve(pline) }));

            if (planarBreps == null) return null;

            if (planarBreps.GetUpperBound(0) < 0) return null;

            // The centroid becomes the inner point toward which every segment is offset. The area
            // is compared with circles of the fillet radius: blend0 1 gives π·1² ≈ 3.14, and
            // smaller outlines are rejected.
            var mp0 = AreaMassProperties.Compute(planarBreps[0]);
            basePoint = mp0.Centroid;
            var area0 = Math.Abs(mp0.Area);
            double smallArea = Math.PI * blend0 * blend0;

            // blend2 is never changed after being copied from blend0. A negative value selects the
            // interpolated outline in OffsetAndFilletCurves, and that path skips all area checks.
            if (blend2 < 0)
            {
                result = OffsetAndFilletCurves(crvs2, ptclst, div, blend2, mp0.Centroid, dirc, tol, pl, minSize);
            }
            else
            {
                smallArea = Math.PI * blend2 * blend2;

                // blend0 is zero here only with div positive, since both zero returned earlier.
                // The limit then uses the offset distance: div 0.5 needs an area of at least
                // π·0.25 ≈ 0.785.
                if (blend0 == 0)
                {
                    smallArea = Math.PI * div * div;

                    if (area0 < smallArea) return null;

                    smallArea = 0;
                    result = OffsetAndFilletCurves(crvs2, ptclst, div, 0, basePoint, dirc, tol, pl, minSize);

                }
                else
                {
                    if (area0 < smallArea) return null;

                    // For outlines between one and two fillet-circle areas, an unfilleted offset
                    // is tried first. If it already falls below the threshold, the filleted pass
                    // is skipped. A null probe result also rejects the outline.
                    if (area0 < 2 * smallArea)
                    {
                        result = OffsetAndFilletCurves(crvs2, ptclst, div, 0, basePoint, dirc, tol, pl, minSize);

                        if (result == null || !result.IsClosed) return null;

                        var mp1 = Rhino.Geometry.AreaMassProperties.Compute(result);
                        var area1 = Math.Abs(mp1.Area);
                        if (area1 < smallArea) return null;
                    }

                    result = OffsetAndFilletCurves(crvs2, ptclst, div, blend2, mp0.Centroid, dirc, tol, pl, minSize);
                }
            }
            if (result == null) return null;

            if (!result.IsClosed) return null;

            // The filleted result must still enclose at least one fillet circle's area, so a
            // rounded outline that shrank too far is discarded.
            if (blend2 > 0.0)
            {
                var mp = Rhino.Geometry.AreaMassProperties.Compute(result);
                if (mp == null)
                    return null;

                var area = Math.Abs(mp.Area);
                if (area < smallArea)
                    return null;
            }

            return result;
        }

        /// <summary>
        /// With thickness zero, the flat planar brep is returned. Otherwise the outline is extruded
        /// along the unit normal for the full thickness, capped, turned outward, and shifted back
        /// by half. For example, thickness 10 gives a solid spanning −5 to +5 about the outline's
        /// plane.
        /// </summary>
        internal static Brep BuildSolidFromCurves(List<Curve> crvs, double div, double blend0, double tol, double thickness, double gridrotation)
        {
            var dir = Vector3d.Unset;
            Point3d bp = Point3d.Unset;
            var crv = BuildTrimBorder(crvs, div, blend0, tol, out dir, out bp, gridrotation);
            if (crv == null) return null;

            // Only the zero-thickness branch returns this brep; the extrusion below is built from
            // the curve itself.
            var breps = Brep.CreatePlanarBreps(new CurveList(new Curve[] { crv }));

            if (breps == null) return null;

            if(thickness==0)
            return breps[0];

            var d = new Vector3d(dir.X, dir.Y, dir.Z);
            d.Unitize();
            d *= thickness;

            var srf = Surface.CreateExtrusion(crv, d);

            Brep brep = Brep.CreateFromSurface(srf);

            // CapPlanarHoles closes both open ends of the extruded side surface so the result is a
            // closed solid.
            brep = brep.CapPlanarHoles(RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);

            // Flipping makes the normals point outward when the capped brep came out
            // inward-facing.
            if (brep.SolidOrientation == BrepSolidOrientation.Inward) brep.Flip();

            d *= -0.5;
            var xform = Transform.Translation(d);

            brep.Transform(xform);

            return brep;
        }

        /// <summary>
        /// Offsets every segment by offsetDist toward innerpt (no offset when offsetDist is zero or
        /// less) and replaces near-straight or near-circular results with exact lines or arcs. A
        /// negative blend returns a smooth closed curve through the segment midpoints. Otherwise
        /// the outline grows pair by pair through FilletCurvePair, and its closing overlap is
        /// trimmed by FilletSelfIntersection. pts supplies the corner point used to choose among
        /// crossings for each segment index.
        /// </summary>
        private static Curve OffsetAndFilletCurves(List<Curve> crvs, List<Point3d> pts, double offsetDist, double blend, Point3d innerpt, Vector3d dir, double tol, Plane pl, double crossPlnMinDist)
        {
            int count = crvs.Count;

            int cc1 = 0;
            int cc2 = 0;

            var crvs2 = new List<Curve>();

            if (offsetDist <= 0)
            {
                crvs2.AddRange(crvs);
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    // Each segment is offset by offsetDist toward innerpt. A segment whose offset fails
                    // is dropped, so crvs2 can have fewer items than pts.
                    var ofcrvs = crvs[i].Offset(innerpt, dir, offsetDist, tol, CurveOffsetCornerStyle.None);

                    cc1 = ofcrvs == null ? -1 : ofcrvs.GetUpperBound(0);

                    if (cc1 >= 0)
                    {
                        var ofcrv = ofcrvs[0];
                        // A straight offset is rebuilt as a LineCurve between its ends. A circular
                        // one becomes a three-point arc through start, parameter midpoint and end.
                        if (ofcrv.IsLinear(tol))
                        {
                            crvs2.Add(new LineCurve(ofcrv.PointAtStart, ofcrv.PointAtEnd));
                        }
                        else if (ofcrv.IsArc(tol))
                        {
                            crvs2.Add(new ArcCurve(new Arc(ofcrv.PointAtStart, ofcrv.PointAt(ofcrv.Domain.Mid), ofcrv.PointAtEnd)));
                        }
                        else
                        {
                            // Tries the same three-point arc for any other curve and keeps it only
                            // when its length is within tol of the offset's length.
                            var arc = new ArcCurve(new Arc(ofcrv.PointAtStart, ofcrv.PointAt(ofcrv.Domain.Mid), ofcrv.PointAtEnd));

                            if (Math.Abs(ofcrv.GetLength() - arc.GetLength()) < tol)
                                crvs2.Add(arc);
                            else
                                crvs2.Add(ofcrv);
                        }
                    }
                }
            }

            Curve crvftr = null;

            if (blend < 0)
            {
                // The mid-tangent of the first segment is used as both end tangents, so the closed
                // interpolated curve has no kink at its seam.
                var cr = crvs2[0];
                var pt = cr.PointAt(cr.Domain.Mid);
                var tan = cr.TangentAt(cr.Domain.Mid);

                var pts2 = new List<Point3d>(crvs2.Count);

                pts2.Add(pt);

                // The loop runs over every offset segment in crvs2.
                for (cc1 = 1; cc1 < crvs2.Count; cc1++)
                {
                    cr = crvs2[cc1];
                    pt = cr.PointAt(cr.Domain.Mid);
                    pts2.Add(pt);
                }

                pts2.Add(pts2[0]);

                // Builds a degree-3 interpolation with chord-length knots through every midpoint,
                // repeating the first midpoint at the end to close it.
                return Curve.CreateInterpolatedCurve(pts2, 3, CurveKnotStyle.Chord, tan, tan);
            }

            // roopFlg records that some pair was successfully joined, which ends the search in the
            // outer loop.
            bool roopFlg = false;
            cc2 = 0;
            cc1 = 0;
            count = crvs2.Count;
            // Finds the first pair of segments that can be trimmed or filleted together, and
            // crvftr becomes the growing outline. Each candidate is extended by offsetDist so that
            // offset segments that no longer touch still meet.
            for (cc1 = 0; cc1 < count - 1; cc1++)
            {
                crvftr = crvs2[cc1];
                // Extends the end by offsetDist with smooth extension. Lines are rebuilt as exact
                // LineCurves because extension can return a general curve.
                crvftr = crvftr.Extend(CurveEnd.End, offsetDist, CurveExtensionStyle.Smooth);
                if (crvftr.IsLinear()) crvftr = new LineCurve(crvftr.PointAtStart, crvftr.PointAtEnd);

                cc2 = cc1 + 1;
                // The inner search stops before the last segment, which is left for the loop
                // below.
                for (; cc2 < count - 1; cc2++)
                {
                    var crv2 = crvs2[cc2];
                    crv2 = crv2.Extend(CurveEnd.Both, offsetDist, CurveExtensionStyle.Smooth);
                    if (crv2.IsLinear()) crv2 = new LineCurve(crv2.PointAtStart, crv2.PointAtEnd);

                    if (FilletCurvePair(ref crvftr, crv2, blend, pts[cc2], tol))
                    {
                        roopFlg = true;
                        break;
                    }
                }
                if (roopFlg == true) break;
            }
            // Folds each later segment into crvftr, whether or not the pairing succeeds. The loop
            // stops as soon as crvftr crosses itself, leaving that crossing for
            // FilletSelfIntersection.
            for (cc1 = cc2 + 1; cc1 < count; cc1++)
            {
                var crv2 = crvs2[cc1];
                crv2 = crv2.Extend(CurveEnd.Both, offsetDist, CurveExtensionStyle.Smooth);
                if (crv2.IsLinear()) crv2 = new LineCurve(crv2.PointAtStart, crv2.PointAtEnd);

                FilletCurvePair(ref crvftr, crv2, blend, pts[cc1], tol);

                CurveIntersections crossCrvSelf = Intersection.CurveSelf(crvftr, tol);

                if (crossCrvSelf.Count > 0) break;
            }

            if (offsetDist > 0.0)
            {
                // A final straight extension of the open end by offsetDist gives the tail room to
                // reach across the outline's start.
                var extended = crvftr.Extend(CurveEnd.End, offsetDist, CurveExtensionStyle.Line);
                if (extended != null)
                    crvftr = extended;
            }

            // The return value is ignored, but FilletSelfIntersection sets crvftr to null when
            // both fillet attempts fail; BuildTrimBorder rejects that null.
            FilletSelfIntersection(ref crvftr, blend, tol, innerpt, pl);

            return crvftr;
        }

        /// <summary>
        /// Joins crv2 onto the end of crv1 and writes the result back through crv1. With radius
        /// zero, both curves are trimmed at their crossing nearest nearPt and joined; with no
        /// crossing the method returns false. With a positive radius, a fillet arc of that radius
        /// is inserted. It returns false only in that no-crossing case or when GetFilletPoints
        /// fails.
        /// </summary>
        private static bool FilletCurvePair(ref Curve crv1, Curve crv2, double radius, Point3d nearPt, double tol)
        {
            Point3d crossPt = Point3d.Unset;
            double minDist = double.MaxValue;
            Plane filletPln = default(Plane);
            // Endpoints closer than 2.1·tol count as touching; tol 0.01 gives 0.021.
            double joinTol = 2.1 * tol;
            Point3d basePt = nearPt;
            double t1 = 0;
            double t2 = 0;

            var cis = Intersection.CurveCurve(crv1, crv2, tol, tol);

            if (cis.Count > 0)
            {
                // Keeps the crossing nearest nearPt. When its A and B points differ by more than
                // joinTol, as with an overlap, their midpoint is used instead. The first iteration
                // always sets crossPt because minDist starts at double.MaxValue.
                for (int i = 0; i < cis.Count; i++)
                {
                    var ptA = cis[i].PointA;
                    var ptB = cis[i].PointB;
                    if (ptA.DistanceTo(nearPt) < minDist)
                    {
                        minDist = ptA.DistanceTo(nearPt);
                        if (ptA.DistanceTo(ptB) < joinTol)
                        {
                            crossPt = ptA;
                            basePt = crossPt;
                        }
                        else
                        {
                            basePt = new Point3d((ptA.X + ptB.X) / 2, (ptA.Y + ptB.Y) / 2, (ptA.Z + ptB.Z) / 2);
                            crossPt = basePt;
                        }
                    }
                }

                crv1.ClosestPoint(crossPt, out t1);
                crv2.ClosestPoint(crossPt, out t2);

                // If the crossing lies in the first half of crv1 and the second half of crv2,
                // trimming there would drop most of both curves. The facing ends are used as
                // fillet seeds instead.
                if (radius > 0 && crv1.Domain.Mid > t1 && crv2.Domain.Mid < t2)
                {
                    t1 = crv1.Domain.Max;
                    t2 = crv2.Domain.Min;
                }
                else
                {
                    crv1 = crv1.Trim(crv1.Domain.Min, t1);
                    crv2 = crv2.Trim(t2, crv2.Domain.Max);
                }
            }
            else
            {
                // Without a crossing there is nothing to trim to, so a plain join fails. A fillet
                // is still attempted from crv1's end and crv2's start.
                if (radius == 0) return false;

                t1 = crv1.Domain.Max;
                t2 = crv2.Domain.Min;
            }

            // A zero radius returns true even when JoinCurves gives nothing; crv1 then keeps its
            // trimmed shape.
            if (radius == 0)
            {
                var joined = Curve.JoinCurves(new CurveList(new Curve[] { crv1, crv2 }), 2.1 * tol);
                if (joined.GetUpperBound(0) >= 0)
                    crv1 = joined[0];
                return true;
            }

            // Reversing tan1 makes both tangents point away from the corner, along the curves.
            var tan1 = crv1.TangentAt(t1);
            var tan2 = crv2.TangentAt(t2);
            tan1.Reverse();
            tan1.Unitize();
            tan2.Unitize();

            // crossPt is still unset only when no crossing exists. The seeds are then moved
            // 1.5·radius from nearPt along each tangent; radius 2 places them 3 units out.
            if (crossPt == Point3d.Unset)
            {
                var guidePt = basePt + tan1 * radius * 1.5;
                crv1.ClosestPoint(guidePt, out t1);
                guidePt = basePt + tan2 * radius * 1.5;
                crv2.ClosestPoint(guidePt, out t2);
            }

            double f1 = 0;
            double f2 = 0;

            // GetFilletPoints returns the tangent parameters on each curve and a plane whose
            // origin is the fillet center.
            if (!Curve.GetFilletPoints(crv1, crv2, radius, t1, t2, out f1, out f2, out filletPln)) return false;

            crv1 = crv1.Trim(crv1.Domain.Min, f1);
            crv2 = crv2.Trim(f2, crv2.Domain.Max);

            var endPt1 = crv1.PointAt(f1);
            var endPt2 = crv2.PointAt(f2);

            tan1 = endPt1 - filletPln.Origin;
            tan2 = endPt2 - filletPln.Origin;
            tan1.Unitize();
            tan2.Unitize();

            // The arc's sweep is the angle between the unit vectors from the center to the two
            // tangent points; a square corner gives π/2.
            double angle = Math.Acos(Vector3d.Multiply(tan1, tan2));
            // An Arc built from a plane starts on that plane's X axis and sweeps counterclockwise.
            // The checks below switch to the negative sweep when the free end misses its tangent
            // point by more than joinTol.
            var fillet = new ArcCurve(new Arc(filletPln, radius, angle));

            if (fillet.PointAtStart.DistanceTo(endPt1) < joinTol)
            {
                if (fillet.PointAtEnd.DistanceTo(endPt2) > joinTol)
                    fillet = new ArcCurve(new Arc(filletPln, radius, -angle));
            }
            else if (fillet.PointAtStart.DistanceTo(endPt2) < joinTol)
            {
                if (fillet.PointAtEnd.DistanceTo(endPt1) > joinTol)
                    fillet = new ArcCurve(new Arc(filletPln, radius, -angle));
            }
            else if (fillet.PointAtEnd.DistanceTo(endPt1) < joinTol)
            {
                if (fillet.PointAtStart.DistanceTo(endPt2) > joinTol)
                    fillet = new ArcCurve(new Arc(filletPln, radius, -angle));
            }
            else if (fillet.PointAtEnd.DistanceTo(endPt2) < joinTol)
            {
                if (fillet.PointAtStart.DistanceTo(endPt1) > joinTol)
                    fillet = new ArcCurve(new Arc(filletPln, radius, -angle));
            }

            // Joined with tol rather than joinTol. If the three pieces do not join, crv1 stays as
            // trimmed and true is still returned.
            var joined2 = Curve.JoinCurves(new CurveList(new Curve[] { crv1, fillet, crv2 }), tol);

            if (joined2.GetUpperBound(0) >= 0)
                crv1 = joined2[0];

            return true;
        }

        /// <summary>
        /// Trims crv at its self-crossing nearest innerPt, keeping the part between the two passes,
        /// then rounds the resulting corner with a fillet of the given radius. With no
        /// self-crossing, the corner between the domain ends is filleted. A zero radius returns
        /// after the trim; if both fillet attempts fail, crv becomes null and false is returned.
        /// </summary>
        private static bool FilletSelfIntersection(ref Curve crv, double radius, double tol, Point3d innerPt, Plane pl)
        {
            double tA = 0;
            double tB = 0;
            double t0, t1;

            var selfCis = Intersection.CurveSelf(crv, tol);

            if (selfCis.Count > 0)
            {
                int idx = 0;
                // Scans every self-intersection and keeps the one whose point is closest to
                // innerPt.
                double minDist = selfCis[0].PointA.DistanceTo(innerPt);
                for (int i = 1; i < selfCis.Count; i++)
                {
                    double dist = selfCis[i].PointA.DistanceTo(innerPt);
                    if (dist < minDist)
                    {
                        minDist = dist;
                        idx = i;
                    }
                }

                t0 = selfCis[idx].ParameterA;
                t1 = selfCis[idx].ParameterB;
                var crossPt = selfCis[idx].PointA;

                // Trimming between the two parameters of the crossing keeps the closed loop
                // between them; t0 and t1 are then reset to the trimmed domain.
                crv = crv.Trim(t0, t1);
                t0 = crv.Domain.Min;
                t1 = crv.Domain.Max;

                if (radius == 0) return true;

                var tanS = crv.TangentAt(t0);
                var tanE = crv.TangentAt(t1);
                var diff = tanS - tanE;

                // Equal end tangents mean the joint is already smooth, so no guide search runs and
                // the fillet is tried between the domain ends.
                if (!diff.IsTiny(tol))
                {
                    tanS.Reverse();
                    tanS.Unitize();
                    tanE.Unitize();

                    // dot compares the reversed start tangent with the end tangent, the bisector
                    // splits the corner, and normal is the plane normal for the sideways offsets.
                    double dot = Vector3d.Multiply(tanS, tanE);
                    var normal = Vector3d.CrossProduct(tanS, tanE);
                    var bisector = tanS + tanE;
                    var startPt = crv.PointAt(t0);
                    var bisectorLine = new LineCurve(startPt, startPt + bisector);

                    tA = t0;
                    tB = t0;
                    var targets = new GeometryBase[] { crv };
                    bool found = true;

                    // Offsets the bisector to one side by radius·dot². Radius 2 with dot 0.5 gives
                    // 0.5.
                    var offsets = bisectorLine.Offset(startPt, normal, radius * dot * dot, tol, CurveOffsetCornerStyle.None);
                    if (offsets == null)
                    {
                        found = false;
                    }
                    else
                    {
                        if (offsets.GetUpperBound(0) >= 0)
                        {
                            var guide = offsets[0];
                            found = true;
                            // The offset guide is extended at its start until it hits crv. A
                            // closest-point search limited to 2·tol then gives tA, and any failure
                            // clears found.
                            var extended = guide.ExtendByLine(CurveEnd.Start, targets);
                            if (extended != null)
                                guide = extended;
                            if (guide == null)
                                found = false;
                            else if (!crv.ClosestPoint(guide.PointAtStart, out tA, 2 * tol))
                                found = false;
                        }

                        offsets = bisectorLine.Offset(startPt, normal, -radius * dot * dot, tol, CurveOffsetCornerStyle.None);
                        if (found && offsets.GetUpperBound(0) >= 0)
                        {
                            var guide = offsets[0];
                            var extended = guide.ExtendByLine(CurveEnd.Start, targets);
                            if (extended != null)
                                guide = extended;
                            if (guide == null)
                                found = false;
                            else if (!crv.ClosestPoint(guide.PointAtStart, out tB, 2 * tol))
                                found = false;
                        }
                    }

                    if (found)
                    {
                        // With both hits after t0, they become the new span. With one hit, it
                        // replaces whichever end is nearer in parameter: t0 0, t1 10 and tA 3 give
                        // 3 < 7, so t0 becomes 3.
                        if (tA > t0 && tB > t0)
                        {
                            t0 = Math.Min(tA, tB);
                            t1 = Math.Max(tA, tB);
                        }
                        else if (tA > t0)
                        {
                            if (tA - t0 < t1 - tA)
                                t0 = tA;
                            else
                                t1 = tA;
                        }
                        else if (tB > t0)
                        {
                            if (tB - t0 < t1 - tB)
                                t0 = tB;
                            else
                                t1 = tB;
                        }
                    }
                    else
                    {
                        // The circle is centered on the chosen crossing point and lies parallel to
                        // pl.
                        var circle = new Circle(new Plane(pl.Origin, pl.ZAxis) { Origin = crossPt }, radius);
                        var circleCis = Intersection.CurveCurve(crv, new ArcCurve(circle), tol, tol);
                        if (circleCis.Count > 0)
                        {
                            t0 = circleCis[0].ParameterA;
                            t1 = tA;
                            for (int i = 1; i < selfCis.Count; i++)
                            {
                                double t = selfCis[i].ParameterA;
                                if (t < t0) t0 = t;
                                if (t > tB) t1 = t;
                            }
                        }
                    }
                }
            }
            else
            {
                t0 = crv.Domain.Min;
                t1 = crv.Domain.Max;
            }

            Plane filletPln = default(Plane);
            double f1 = 0;
            double f2 = 0;
            // Fillet points closer than 1/200 of the domain are treated as a failed fillet; a
            // domain 0..100 gives 0.5.
            double minGap = (crv.Domain.Max - crv.Domain.Min) / 200;

            if (!Curve.GetFilletPoints(crv, crv, radius, t0, t1, out f1, out f2, out filletPln) || Math.Abs(f1 - f2) < minGap)
            {
                // Second attempt seeds the fillet just inside both domain ends, radius/2 in
                // parameter from each.
                if (!Curve.GetFilletPoints(crv, crv, radius, crv.Domain.Min + radius / 2, crv.Domain.Max - radius / 2, out f1, out f2, out filletPln))
                {
                    crv = null;
                    return false;
                }
            }

            double mid = crv.Domain.Mid;
            // Both fillet points on the same half of the domain means they bracket the wrong
            // corner. When tA and tB differ, the curve is cut to tA..tB and the fillet is sought again.
            if (tA != tB && (f1 > mid && f2 > mid || f1 < mid && f2 < mid))
            {
                crv = crv.Trim(tA, tB);
                if (!Curve.GetFilletPoints(crv, crv, radius, t0, t1, out f1, out f2, out filletPln))
                    return false;
            }

            var pt1 = crv.PointAt(f1);
            var pt2 = crv.PointAt(f2);
            // Keeps the stretch between the two fillet points; the arc built below closes the gap
            // between them.
            crv = crv.Trim(f1, f2);

            var v1 = pt1 - filletPln.Origin;
            var v2 = pt2 - filletPln.Origin;
            v1.Unitize();
            v2.Unitize();

            double angle = Math.Acos(Vector3d.Multiply(v1, v2));
            // Same sweep-sign choice as in FilletCurvePair: an arc starts on the fillet plane's X
            // axis, and the checks flip its direction when its far end misses the other point.
            var fillet = new ArcCurve(new Arc(filletPln, radius, angle));
            double joinTol = 2.1 * tol;

            if (fillet.PointAtStart.DistanceTo(pt1) < joinTol)
            {
                if (fillet.PointAtEnd.DistanceTo(pt2) > joinTol)
                    fillet = new ArcCurve(new Arc(filletPln, radius, -angle));
            }
            else if (fillet.PointAtStart.DistanceTo(pt2) < joinTol)
            {
                if (fillet.PointAtEnd.DistanceTo(pt1) > joinTol)
                    fillet = new ArcCurve(new Arc(filletPln, radius, -angle));
            }
            else if (fillet.PointAtEnd.DistanceTo(pt1) < joinTol)
            {
                if (fillet.PointAtStart.DistanceTo(pt2) > joinTol)
                    fillet = new ArcCurve(new Arc(filletPln, radius, -angle));
            }
            else if (fillet.PointAtEnd.DistanceTo(pt2) < joinTol)
            {
                if (fillet.PointAtStart.DistanceTo(pt1) > joinTol)
                    fillet = new ArcCurve(new Arc(filletPln, radius, -angle));
            }

            // When the join fails, crv stays as the trimmed open curve and true is still returned.
            var joined = Curve.JoinCurves(new CurveList(new Curve[] { crv, fillet }), tol * 2.1);

            if (joined.GetUpperBound(0) >= 0)
                crv = joined[0];

            return true;
        }

        /// <summary>
        /// Adds each non-null brep to the active document. Views are not redrawn here.
        /// </summary>
        internal static void AddBrepsToDocument(List<Brep> lstBreps)
        {
            for (int i0 = 0; i0 < lstBreps.Count; i0++)
            {
                Brep brep = lstBreps[i0];
                Brep crv = brep;
                if (crv != null)
                {
                    RhinoDoc.ActiveDoc.Objects.AddBrep(crv);
                }
            }
        }

        /// <summary>
        /// Adds each non-null curve to the active document without redrawing.
        /// </summary>
        internal static void AddCurvesToDocument(List<Curve> lstCurves)
        {
            for (int i0 = 0; i0 < lstCurves.Count; i0++)
            {
                Curve crv = lstCurves[i0];
                if (crv != null)
                {
                    RhinoDoc.ActiveDoc.Objects.AddCurve(crv);
                }
            }
        }

    }
    /// <summary>
    /// Values follow declaration order from zero: SURFACE 0, CPLANE 1, POINT 2, INPLANE 3.
    /// </summary>
    internal enum CURVEORIENTOPTION : int
    {
        SURFACE,
        CPLANE,
        POINT,
        INPLANE
    }

    /// <summary>
    /// cos 1° ≈ 0.99985. CreateFramePlane treats unit vectors whose dot product exceeds this as
    /// lying within one degree of parallel.
    /// </summary>
    internal static double OneDegreeCosine = Math.Cos(Math.PI / 180.0);

    /// <summary>
    /// Chains line samples into curves. Each line's From point is a sample, and its scaled
    /// direction is the step taken from there. Starting at the sample nearest the centroid, it
    /// walks forward and then backward, picking up the nearest sample within baseLength/2 at each
    /// step and turning each chain into a control-point curve. Used samples are removed, and fewer
    /// than two lines give null. A non-null mesh pulls every step point onto itself.
    /// </summary>
    internal static List<Curve> ConnectLinesToCurves(List<Line> l, Mesh m, double baseLength)
    {
        if (l.Count < 2) return null;

        Point3d c = new Point3d();

        var l2 = new List<Point3d>(l.Count);
        var v = new List<Vector3d>(l.Count);

        Line crcl = l[0];
        double maxLength = crcl.Length;

        for (int i0 = 0; i0 < l.Count; i0++)
        {
            crcl = l[i0];
            Point3d c2 = crcl.From;
            c = c + c2;
            if (crcl.Length > maxLength)
            {
                maxLength = crcl.Length;
            }
            l2.Add(c2);
        }

        // Step length is baseLength/4 plus the line's share of baseLength scaled by 3/5 of the
        // longest line. For example, baseLength 4 and longest length 3 give lenratio 5, so a line
        // of length 3 steps 1 + 3/5·4 = 3.4.
        double lenratio = maxLength * 5 / 3;
        double dist = baseLength / 4;

        for (int i0 = 0; i0 < l.Count; i0++)
        {
            crcl = l[i0];

            Vector3d vec = crcl.To - crcl.From;
            double vlen = vec.Length;

            vec.Unitize();

            vec *= dist + vlen / lenratio * baseLength;

            v.Add(vec);
        }

        // The walk starts at the sample nearest the average of all From points.
        var pta = c / (double)l.Count;
        var pt0 = l2[0];
        double mindist = pt0.DistanceTo(pta);
        int boolIdx = 0;

        for (int jj = 1; jj < l2.Count; jj++)
        {
            var dist2 = l2[jj].DistanceTo(pta);
            if (dist2 < mindist)
            {
                mindist = dist2;
                boolIdx = jj;
            }
        }

        var crvs = new List<Curve>();

        double dist1 = baseLength / 2;

        // Each pass consumes the current seed and produces at most one curve; the loop stops once
        // three or fewer samples remain.
        while (l2.Count > 3)
        {
            pt0 = l2[boolIdx];

            var vec = v[boolIdx];

            var basePt = pt0;

            l2.RemoveAt(boolIdx);
            v.RemoveAt(boolIdx);

            var l3 = new List<Point3d>();

            l3.Add(pt0);

            var ptDir = vec;
            var ptDir2 = vec;
            var basePt2 = pt0;
            // The first forward step goes one step vector from the seed. The chain continues only
            // if some sample lies within dist1 of that point.
            Point3d cPt = pt0 + vec;

            mindist = l2[0].DistanceTo(cPt);
            boolIdx = 0;
            for (int jj = 1; jj < l2.Count; jj++)
            {
                var dist2 = l2[jj].DistanceTo(cPt);
                if (dist2 < mindist)
                {
                    mindist = dist2;
                    boolIdx = jj;
                }
            }

            if (mindist < dist1)
            {
                ptDir = v[boolIdx];

                l2.RemoveAt(boolIdx);
                v.RemoveAt(boolIdx);

                l3.Add(cPt);

                // Caps the walk at 10000 steps as a guard against looping forever.
                for (int j = 0; j < 10000; j++)
                {
                    // Blends 0.75 of the current sample's vector with 0.25 of the previous
                    // direction. Of the two candidate points, the one farther from the previous
                    // point is taken, so the walk does not turn back.
                    Vector3d ptDir0 = (ptDir * 0.75 + ptDir2 / 4);
                    Vector3d ptDir4 = (ptDir2 / 4 - ptDir * 0.75);

                    Point3d po = cPt + ptDir0;
                    Point3d pi = cPt + ptDir4;

                    if (basePt2.DistanceTo(po) < basePt2.DistanceTo(pi))
                    {
                        basePt2 = cPt;
                        cPt = pi;
                        ptDir2 = -ptDir;
                    }
                    else
                    {
                        basePt2 = cPt;
                        cPt = po;
                        ptDir2 = ptDir;
                    }

                    if (l2.Count < 1) break;

                    if(m!=null)
                        m.ClosestPoint(cPt, out cPt, baseLength);

                    boolIdx = 0;
                    mindist = l2[0].DistanceTo(cPt);

                    for (int jj = 1; jj < l2.Count; jj++)
                    {
                        var dist2 = l2[jj].DistanceTo(cPt);
                        if (dist2 < mindist)
                        {
                            boolIdx = jj;
                            mindist = dist2;
                        }
                    }

                    // The walk ends when no remaining sample lies within baseLength/2 of the new
                    // point.
                    if (mindist > dist1) break;

                    ptDir = v[boolIdx];

                    bool findsame = false;
                    // The forward chain grows at its end, so its last three points are skipped.
                    // Coming within baseLength of any earlier point means the chain has looped
                    // back, and the walk stops.
                    int c3 = l3.Count - 3;
                    for (int k0 = 0; k0 < c3; k0++)
                    {
                        if (l3[k0].DistanceTo(cPt) < baseLength)
                        {
                            findsame = true;
                            break;
                        }
                    }
                    if (findsame == true)
                        break;

                    l3.Add(cPt);
                    l2.RemoveAt(boolIdx);
                    v.RemoveAt(boolIdx);
                }
            }

            if (l2.Count > 0)
            {
                // Walks backward from the seed along the reversed step vector, inserting each
                // point at the front of l3.
                basePt2 = basePt;
                cPt = basePt - vec;
                ptDir2 = -vec;

                mindist = cPt.DistanceTo(l2[0]);
                boolIdx = 0;

                for (int jj = 1; jj < l2.Count; jj++)
                {
                    var dist2 = l2[jj].DistanceTo(cPt);
                    if (dist2 < mindist)
                    {
                        boolIdx = jj;
                        mindist = dist2;
                    }
                }

                if (mindist < dist1)
                {
                    ptDir = v[boolIdx];

                    l2.RemoveAt(boolIdx);
                    v.RemoveAt(boolIdx);

                    l3.Insert(0, cPt);

                    for (int j = 0; j < 10000; j++)
                    {
                        Vector3d ptDir0 = (ptDir * 0.75 + ptDir2 / 4);
                        Vector3d ptDir4 = (ptDir2 / 4 - ptDir * 0.75);
                        Point3d po = cPt + ptDir0;
                        Point3d pi = cPt + ptDir4;

                        if (basePt2.DistanceTo(po) < basePt2.DistanceTo(pi))
                        {
                            basePt2 = cPt;
                            cPt = pi;
                            ptDir2 = -ptDir;
                        }
                        else
                        {
                            basePt2 = cPt;
                            cPt = po;
                            ptDir2 = ptDir;
                        }

                        if (l2.Count < 1) break;

                        if (m != null)
                            m.ClosestPoint(cPt, out cPt, baseLength);

                        boolIdx = 0;

                        mindist = l2[0].DistanceTo(cPt);

                        for (int jj = 1; jj < l2.Count; jj++)
                        {
                            var dist2 = l2[jj].DistanceTo(cPt);

                            if (dist2 < mindist)
                            {
                                boolIdx = jj;
                                mindist = dist2;
                            }
                        }

                        if (mindist > dist1) break;

                        ptDir = v[boolIdx];

                        bool findsame = false;
                        // The backward chain grows at its front, so the check skips indices 0 to
                        // 2, the most recently inserted points.
                        int c3 = l3.Count;
                        for (int k0 = 3; k0 < c3; k0++)
                        {
                            if (l3[k0].DistanceTo(cPt) < baseLength)
                            {
                                findsame = true;
                                break;
                            }
                        }
                        if (findsame == true)
                            break;

                        l3.Insert(0, cPt);
                        l2.RemoveAt(boolIdx);
                        v.RemoveAt(boolIdx);
                    }
                }
            }
            var tempCrv = Curve.CreateControlPointCurve(l3);

            if (tempCrv == null)
                continue;

            crvs.Add(tempCrv);

            // Fewer than three samples left cannot seed another useful chain.
            if (l2.Count < 3) break;

            boolIdx = 0;

            // Removes every sample within dist1 of the new curve. The loop runs backward so
            // RemoveAt does not shift entries still to be visited.
            for (int k0 = l2.Count - 1; k0 >= 0; k0--)
            {
                pt0 = l2[k0];
                if (tempCrv.ClosestPoint(pt0, out double d0, dist1))
                {
                    l2.RemoveAt(k0);
                    v.RemoveAt(k0);
                }
            }

            // The remaining samples are scored by their closest-point distance to the curves built
            // so far. A sample replaces the current choice only when no curve lies closer to it
            // than the best score, and boolIdx stays 0 otherwise.
            var result0 = Double.MaxValue;
            boolIdx = 0;

            if (l2.Count > 0)
            {
                pt0 = l2[0];
                for (int k0 = 0; k0 < crvs.Count; k0++)
                {
                    crvs[k0].ClosestPoint(pt0, out double d0);
                    var result = crvs[k0].PointAt(d0).DistanceTo(pt0);
                    if (result < result0)
                    {
                        result0 = result;
                    }
                }

                for (int ii = 1; ii < l2.Count; ii++)
                {
                    pt0 = l2[ii];
                    var mRslt = true;

                    crvs[0].ClosestPoint(pt0, out double d0);
                    var d1 = crvs[0].PointAt(d0).DistanceTo(pt0);

                    if (d1 > result0)
                    {
                        var min0 = result0;
                        var max0 = d1;
                        var jj = ii;

                        for (int k0 = 1; k0 < crvs.Count; k0++)
                        {
                            crvs[k0].ClosestPoint(pt0, out d0);
                            var d2 = crvs[k0].PointAt(d0).DistanceTo(pt0);
                            if (d2 < result0) { mRslt = false; break; }

                            max0 = Math.Min(d2, max0);
                            if (max0 > min0) min0 = max0;
                        }

                        if (mRslt == true && min0 > result0)
                        {
                            result0 = min0;
                            boolIdx = jj;
                        }
                    }
                }
            }
        }

        return crvs;
    }

    /// <summary>
    /// Null input gives an empty list. Lines shorter than thr are dropped, then the longest
    /// remaining line is repeatedly compared with all the rest. Near-duplicates in either direction
    /// are discarded. Near-parallel overlaps within 0.1° are cut into separate pieces that return
    /// to the pool. A line is kept in the result only when it overlapped nothing.
    /// </summary>
    internal static List<Line> RemoveShortAndDuplicateLines(List<Line> lns,double thr)
    {
        if (lns == null) return new List<Line>();
        var l = lns;
        var l2 = l.OrderBy(p => p.Length).ToList();

        var l3 = new List<Line>();

        int ii = 0;
        // The list is sorted by length, so once the first line of at least thr is reached, the
        // inner loop copies it and every longer line.
        for (; ii < l2.Count; ii++)
        {
            if (l2[ii].Length < thr) continue;
            for (; ii < l2.Count; ii++) l3.Add(l2[ii]);
        }
        // 0.1° in radians, about 0.001745, as the angle tolerance for IsParallelTo.
        double angleTol = 0.1 * Math.PI / 180.0;
        var l6 = new List<Line>();

        while (l3.Count > 0)
        {
            var rIdx = l3.Count - 1;
            var ln0 = l3[rIdx];
            bool regline = false;
            var x = new List<Line>();

            for (int jj = 0; jj < rIdx; jj++)
            {
                var l4 = l3[jj];
                if (l4.Length < thr) continue;

                // After ln0 has been split once, the remaining lines are only tested for
                // duplicating ln0, never split again.
                if (regline == true)
                {
                    if (ln0.From.DistanceTo(l4.From) < thr)
                    {
                        if (ln0.To.DistanceTo(l4.To) < thr)
                        {
                            continue;
                        }
                    }
                    if (ln0.From.DistanceTo(l4.To) < thr)
                    {
                        if (ln0.To.DistanceTo(l4.From) < thr)
                        {
                            continue;
                        }
                    }
                    x.Add(l3[jj]);
                    continue;
                }
                else
                {
                    if (ln0.From.DistanceTo(l4.From) < thr)
                    {
                        if (ln0.To.DistanceTo(l4.To) < thr)
                        {
                            continue;
                        }
                    }
                    if (ln0.From.DistanceTo(l4.To) < thr)
                    {
                        if (ln0.To.DistanceTo(l4.From) < thr)
                        {
                            continue;
                        }
                    }

                    var u0 = ln0.To - ln0.From;
                    var u1 = l4.To - l4.From;
                    u0.Unitize();
                    u1.Unitize();

                    if (u0.IsParallelTo(u1, angleTol) != 0)
                    {
                        // An antiparallel line is flipped so its From and To compare with ln0's
                        // ends in the same direction.
                        if (u0.IsParallelTo(u1, angleTol) == -1) l4.Flip();
                        var p0 = ln0.ClosestPoint(l4.From, true);
                        var p1 = ln0.ClosestPoint(l4.To, true);

                        // Example with thr 0.1: ln0 (0,0)-(10,0) and l4 (3,0)-(12,0) give p0 (3,0)
                        // and p1 (10,0), clamped to ln0. l4 ends 2 past p1, so this branch emits
                        // (0,0)-(3,0), (3,0)-(10,0) and (10,0)-(12,0).
                        if (p0.DistanceTo(ln0.To) > thr && p0.DistanceTo(l4.From) < thr)
                        {
                            if (p0.DistanceTo(ln0.From) > thr) x.Add(new Line(ln0.From, p0));
                            if (p1.DistanceTo(l4.To) < thr)
                            {
                                x.Add(new Line(p0, p1));
                                if (p1.DistanceTo(ln0.To) > thr) x.Add(new Line(p1, ln0.To));
                                regline = true;
                                continue;
                            }
                            x.Add(new Line(p0, ln0.To));
                            x.Add(new Line(ln0.To, l4.To));
                            regline = true;
                            continue;
                        }
                        else
                        if (p1.DistanceTo(l4.To) < thr && p1.DistanceTo(ln0.From) > thr)
                        {
                            x.Add(new Line(l4.From, ln0.From));
                            if (p1.DistanceTo(ln0.To) > thr) x.Add(new Line(ln0.From, p1));
                            x.Add(new Line(p1, ln0.To));
                            regline = true;
                            continue;
                        }
                    }
                    x.Add(l4);
                }
            }
            if(regline == false)
                l6.Add(ln0);

            // The pieces and the untouched lines become the new pool, and ln0 has already been
            // removed from it.
            l3 = x;
        }

        return l6;
    }

    /// <summary>
    /// Collects parameters to cut at. These are crossings with each curve in sameLns (a point, or
    /// both ends of an overlap), positional gaps, and, in floorMode, polyline vertices or polycurve
    /// segment ends. The parameters are sorted, and crv is cut wherever consecutive cut points lie
    /// more than thr apart. Pieces almost as short as their chord become straight lines.
    /// </summary>
    internal static List<Curve> SplitCurveAtBreaks(Curve crv, List<Curve> sameLns, double thr, bool floorMode)
    {
        var crossPoints = new List<double>();

        double k;

        foreach (var ccl in sameLns)
        {
            var cis = Intersection.CurveCurve(crv, ccl, thr,thr);

            if (cis.Count == 0) continue;

            for (int i = 0; i < cis.Count; i++)
            {
                var ciE = cis[i];

                if (ciE.IsPoint)
                    crossPoints.Add(ciE.ParameterA);
                else
                {
                    crossPoints.Add(ciE.OverlapA[0]);
                    crossPoints.Add(ciE.OverlapA[1]);
                }
            }
        }

        double ssTmin = crv.Domain.Min;
        double ssTmax = crv.Domain.Max;

        double disStrtKink = ssTmin;
  
        // Each discontinuity found becomes the start of the next search, so every C0 break is
        // recorded once.
        while (crv.GetNextDiscontinuity(Continuity.C0_continuous, ssTmin, ssTmax, out disStrtKink))
        {
            crossPoints.Add(disStrtKink);
            ssTmin = disStrtKink;
        }

        if (floorMode)
        {
            if(crv.IsPolyline())
            {
                var tmpPoints = (Polyline)null;
                if(crv.TryGetPolyline(out tmpPoints))
                {
                    for(int ii = 0; ii < tmpPoints.Count; ii++)
                    {
                        // Maps each polyline vertex to a curve parameter through ClosestPoint.
                        crv.ClosestPoint(tmpPoints[ii], out disStrtKink);
                        crossPoints.Add(disStrtKink);
                    }
                }
            }
            else if(crv is PolyCurve)
            {
                var tmpPolyCrv = crv as PolyCurve;
                if (tmpPolyCrv != null)
                {
                    var tmpScnCnt = tmpPolyCrv.SegmentCount;
                    for (int ii=0;ii<tmpScnCnt;ii++)
                    {
                        crossPoints.Add(tmpPolyCrv.SegmentDomain(ii).Max);
                    }
                }
            }
            
        }

        crossPoints.Sort();

        var crs3 = new List<Curve>();

        var crspt = crv.PointAtStart;
        var r = crv.Domain.Min;

        var crossIndex = 0;
        // A first cut at the very start of the domain would make an empty piece, so it is skipped.
        if (crossPoints.Count>0 && crossPoints[0] == r) { crossIndex = 1; }

        int cR2 = crossPoints.Count;

        var doc = RhinoDoc.ActiveDoc;
        double ModelAbsoluteTolerance = doc.ModelAbsoluteTolerance;

        while (crossIndex < cR2)
        {
            k = crossPoints[crossIndex];
            var cp = crv.PointAt(k);

            var c = cp.DistanceTo(crspt);
            // Cuts within thr of the previous cut point are passed over, which merges
            // near-coincident breaks into one.
            if (c > thr)
            {
                var crvc = crv.Trim(r, k);
                var crvLen = crvc.GetLength();
                var chordLen = crvc.PointAtStart.DistanceTo(crvc.PointAtEnd);
                // A piece of length 5.0 with a chord of 4.9995 and a model tolerance of 0.001 is
                // replaced by a straight line.
                if (crvLen - chordLen < ModelAbsoluteTolerance)
                    crvc = new LineCurve(crvc.PointAtStart, crvc.PointAtEnd);

                crs3.Add(crvc);

                crspt = cp;
                r = k;
            }
            crossIndex+=1;
        }

        var curveCenter = crv.PointAtEnd;

        // If the last cut lies within thr of the curve's end, no tail piece is added.
        if (curveCenter.DistanceTo(crspt) <= thr) { return crs3; }

        var defaultCrv = crv.Trim(r, crv.Domain.Max);

        crs3.Add(defaultCrv);

        return crs3;
    }

    /// <summary>
    /// Returns one list per input curve, in the same order. Each curve is split against sameLns,
    /// which may be null, and against every other curve in crvs.
    /// </summary>
    internal static List<List<Curve>> GroupCurvesBySplit(List<Curve> crvs, double thr, bool floorMode, List<Curve> sameLns)
    {

        var l3 = new List<List<Curve>>();

        for (int i = 0; i < crvs.Count; i++)
        {
            var l2 = new List<Curve>();
            var lnSrc = sameLns;

            if (lnSrc != null) l2.AddRange(lnSrc);

            for (int j = 0; j < crvs.Count; j++)
            {
                if (j == i) continue;
                l2.Add(crvs[j]);
            }

            l3.Add(SplitCurveAtBreaks(crvs[i], l2, thr,floorMode));
        }
        return l3;
    }
    /// <summary>
    /// Interactive command. It asks for two curves in turn, with a Division option that defaults to
    /// 25, divides both curves, and adds zigzag lines alternating between their division points.
    /// Cancelling either pick returns that command result.
    /// </summary>
    internal static Rhino.Commands.Result RunLineBetweenDivisions()
    {
        var go = new GetObject();

        int n = 25;
        var oOpt = new OptionInteger(n);
        var m = go.AddOptionInteger("Division", ref oOpt);

        go.SetCommandPrompt("第1基準線を選択 最初、最後の曲線選択");
        go.GeometryFilter = ObjectType.Curve;

        Rhino.Input.GetResult res = go.GetMultiple(1, 1);
        // Choosing the option updates n and repeats the same prompt until a curve is picked.
        while (res == GetResult.Option)
        {
            if (go.Option().Index == m)
                n = oOpt.CurrentValue;
            res = go.GetMultiple(1, 1);
        }

        if (go.CommandResult() != Result.Success)
            return go.CommandResult();
        // l keeps the count in force when the first curve was picked; changing the option at the
        // second prompt affects only n.
        var l = n;
        var c1 = go.Object(0).Curve();
        // After this call, an object that was already selected cannot answer the second prompt by
        // itself.
        go.DisablePreSelect();

        go.SetCommandPrompt("第2基準線を選択 最初、最後の曲線選択");
        res = go.GetMultiple(1, 1);
        while (res == GetResult.Option)
        {
            if (go.Option().Index == m)
                n = oOpt.CurrentValue;
            res = go.GetMultiple(1, 1);
        }

        if (go.CommandResult() != Result.Success)
            return go.CommandResult();

        var c2 = go.Object(0).Curve();

        Point3d[] pts0;
        Point3d[] pts1;

        // With ends included, a count of 25 yields 26 points, indices 0 to 25.
        c1.DivideByCount(l, true, out pts0);

        c2.DivideByCount(n, true, out pts1);

        // Example with n = l = 4. i = 0 adds pts0[0]-pts1[1] and pts1[1]-pts0[2]; i = 2 adds
        // pts0[2]-pts1[3] and pts1[3]-pts0[4].
        for (var i = 0; i < Math.Min(n, l); i+=2)
        {
            RhinoDoc.ActiveDoc.Objects.AddLine(pts0[i], pts1[i + 1]);

            if ((i + 2) > l || (i + 1) >= n) continue;
            RhinoDoc.ActiveDoc.Objects.AddLine(pts1[i + 1], pts0[i + 2]);
        }

        return Result.Success;
    }

    /// <summary>
    /// A chord spanning angle θ strays r(1 − cos(θ/2)) from the arc. Setting that equal to tol
    /// gives θ = 2·acos(1 − tol/r). Radius 10 and tol 0.01 give θ ≈ 0.0894 rad.
    /// </summary>
    internal static Polyline ArcToPolyline(Arc arc, double tol)
    {
        double angle0 = 2.0 * Math.Acos(1.0 - tol / arc.Radius);
        double angle = angle0;

        // Number of segments in arc.
        int nseg = (int)(1.0 + arc.Angle / angle);

        var polyApex = new Polyline();
        polyApex.Add(arc.StartPoint);

        // Arc.PointAt takes an angle in radians. Interior points are therefore spaced θ apart, and
        // the last segment to the end point can be shorter.
        for (int i = 1; i < nseg; i++)
            polyApex.Add(arc.PointAt(i * angle));

        polyApex.Add(arc.EndPoint);

        return polyApex;
    }


    /// <summary>
    /// Returns a polyline curve's own vertices unchanged. Any other curve starts from its start
    /// point, and AppendPolylinePoints adds the rest using the document angle tolerance.
    /// </summary>
    internal static Polyline CurveToPolyline(Curve crv, double tol)
    {
        Polyline pln;

        if(crv.TryGetPolyline(out pln))
        {
            return pln;
        }
        else
        {
            pln = new Polyline();
            pln.Add(crv.PointAtStart);
        }

        AppendPolylinePoints(crv, pln, tol,RhinoDoc.ActiveDoc.ModelAngleToleranceRadians, crv.Domain.Min, crv.Domain.Max, crv.PointAtStart,crv.PointAtEnd);

        return pln;
    }

    internal static Curve SimplifyCurve(Curve a, double tol, double cosTan, bool toPerpend)
    {
        return SimplifyCurveSegments(a, tol, cosTan, a.PointAtStart, toPerpend);
    }

    /// <summary>
    /// A straight curve is returned unchanged, and curveAsLine forces a polyline approximation.
    /// Arcs come back as arcs. A polycurve is rebuilt segment by segment, each piece starting at
    /// the previous piece's end, so small gaps close. Other curves are fitted with lines and arcs
    /// by AppendFittedSegments.
    /// </summary>
    private static Curve SimplifyCurveSegments(Curve a, double tol, double cosTan, Point3d ptPast, bool curveAsLine)
    {
        bool linear = a.IsLinear(tol);

        if (linear)
        {
            return a;
        }
        else
        {
            if (curveAsLine)
            {
                var poly = new Polyline();
                poly.Add(a.PointAtStart);

                AppendPolylinePoints(a, poly, tol, cosTan, a.Domain.Min, a.Domain.Max, a.PointAtStart, a.PointAtEnd);

                return new PolylineCurve(poly);
            }
            if (a is ArcCurve ptm) return ptm;

            Arc arc;

            if (a.TryGetArc(out arc, tol))
                return new ArcCurve(arc);
            else
            {
                var pc3 = a as PolyCurve;

                List<Curve> lstNurbs = new List<Curve>();

                if (pc3 != null)
                {
                    pc3 = pc3.DuplicatePolyCurve();
                    pc3.RemoveNesting();

                    Point3d pt = ptPast;

                    for (int geo = 0; geo < pc3.SegmentCount; geo++)
                    {
                        var crv0 = pc3.SegmentCurve(geo);

                        if (crv0.IsLinear(tol))
                        {
                            lstNurbs.Add(new LineCurve(pt, crv0.PointAtEnd));
                            pt = crv0.PointAtEnd;
                        }
                        else
                        {
                            var line = new LineCurve(pt, crv0.PointAtEnd);

                            // GetMinimumCurveDistance returns the largest gap between the curves,
                            // so below tol means the whole segment stays within tol of the
                            // straight line.
                            double len0 = GetMinimumCurveDistance(line, crv0, tol);

                            if (len0 < tol)
                            {
                                lstNurbs.Add(new LineCurve(pt, crv0.PointAtEnd));
                                pt = crv0.PointAtEnd;
                            }
                            else
                            if (crv0.IsArc(tol))
                            {
                                lstNurbs.Add(new ArcCurve(
                                    new Arc(pt, crv0.PointAt(crv0.Domain.Mid), crv0.PointAtEnd)));
                                pt = crv0.PointAtEnd;
                            }
                            else
                            {
                                var pl1 = new PolyCurve();

                                AppendFittedSegments(crv0, pl1, tol, cosTan, crv0.Domain.Min, crv0.Domain.Max, pt, crv0.PointAtEnd);

                                for(int ii = 0; ii < pl1.SegmentCount; ii++)
                                    lstNurbs.Add(pl1.SegmentCurve(ii));

                                pt = pl1.PointAtEnd;
                            }
                        }
                    }
                    // Returns null when the rebuilt pieces cannot be joined into at least one
                    // curve.
                    var newCurves = Curve.JoinCurves(lstNurbs, tol);

                    if (newCurves == null || newCurves.Length < 1) return null;
                    else
                        return newCurves[0];
                }
                else
                {
                    pc3 = new PolyCurve();

                    if (a.IsClosed)
                    {
                        // A closed curve is fitted from ptPast back to ptPast, and its end is
                        // forced onto its start if the fit leaves a gap.
                        AppendFittedSegments(a, pc3, tol, cosTan, a.Domain.Min, a.Domain.Max, ptPast, ptPast);

                        if (!pc3.IsClosed)
                            pc3.SetEndPoint(pc3.PointAtStart);
                    }
                    else
                        AppendFittedSegments(a, pc3, tol, cosTan, a.Domain.Min, a.Domain.Max, ptPast, a.PointAtEnd);

                    return pc3;
                }
            }
        }
    }

    /// <summary>
    /// Fits the span p..t of curve a with lines and arcs appended to b. s is the distance tolerance
    /// and r the angle tolerance, and pFwd and pTo are the span's end points. The span is first
    /// split at sharp tangent breaks, skipping breaks that are closer than s along the curve.
    /// Otherwise the span becomes one line or arc when it fits, or is halved at its parameter
    /// midpoint. Returns the parameter reached: t, or p when the span was shorter than s and left
    /// for the next piece.
    /// </summary>
    private static double AppendFittedSegments(Curve a, PolyCurve b, double s, double r, double p, double t, Point3d pFwd, Point3d pTo)
    {
        var D = a.Domain;
        // h is 1/1000 of the domain. It offsets the break search and the tangent samples on either
        // side of a break.
        var h = (D.Length / 1000);

        double f = 0;
        double tMid = (p + t) / 2;

        if (a.GetNextDiscontinuity(Continuity.C1_continuous, p + h, t, out f))
        {

            var crv0 = a.DuplicateCurve().Trim(p, f);
            
            if (crv0 != null)
            {
                double len0 = crv0.GetLength();

                bool add = true;
                while (len0 < s)
                {
                    if (a.GetNextDiscontinuity(Continuity.C1_continuous, f + h, t, out f))
                    {
                        crv0 = a.DuplicateCurve().Trim(p, f);
                        if (crv0 == null) { add = false; break; }
                        len0 = crv0.GetLength();
                    }
                    else
                    {
                        add = false;
                        break;
                    }
                }

                crv0 = a.Trim(f, t);

                double len1 = crv0.GetLength();

                if (add == true && len1 > s)
                {
                    // IsParallelTo not returning 1 means the tangents on either side differ by
                    // more than r, so the break is a real corner and both sides are fitted
                    // separately.
                    if (a.TangentAt(f - h).IsParallelTo(a.TangentAt(f + h), r) != 1)
                    {
                        var c2 = a.PointAt(f);
                        f = AppendFittedSegments(a, b, s, r, p, f, pFwd, c2);
                        return AppendFittedSegments(a, b, s, r, f, t, c2, pTo);
                    }
                }
            }
        }

        var a1 = a.DuplicateCurve();

        a1 = a1.Trim(p, t);
   
        var a2 = a1.GetLength();

        // A span shorter than s adds nothing and returns p, so the next call starts from p and
        // absorbs it.
        if (a2 < s)
        {
            return p;
        }

        var le = new Line(pFwd, pTo);

        if (a1.IsLinear(s))
        {
            if (b.SegmentCount > 0)
            {
                var c3 = b.SegmentCurve(b.SegmentCount - 1);
                // If pFwd lies within s of the line from the previous line segment's start to pTo,
                // that segment's end is moved to pTo instead of adding a new line.
                if(c3.IsLinear(s))
                if (pFwd.DistanceTo(new Line(c3.PointAtStart, pTo).ClosestPoint(pFwd, true)) < s)
                {
                    if (b.SetEndPoint(pTo))

                            le = Line.Unset;
                }
            }

            if (le.IsValid)
                b.Append(new LineCurve(le));
            return t;
        }

        var c4 = a.PointAt(tMid);
        var c5 = new LineCurve(le);
        // GetMinimumCurveDistance returns the largest gap, so a value under s means the chord
        // stays within s of the span everywhere.
        double len2 = GetMinimumCurveDistance(c5, a1, s);

        if (len2 < s)
        {
            b.Append(le);
            return t;
        }
        var c6 = new ArcCurve(new Arc(pFwd, c4, pTo));

        // Spans below 2h, that is 2/1000 of the domain, stop the recursion and take the
        // three-point arc as it is.
        if (a1.IsArc(s) || t - p < 2 * h)
        {
            if (b.SegmentCount > 0)
            {
                var c7 = b.SegmentCurve(b.SegmentCount - 1);

                Arc c8 = Arc.Unset;

                // An arc whose center lies within s of the previous arc's center extends that arc
                // instead of adding a new segment.
                if (c7.TryGetArc(out c8, s))
                {
                    var cent = c8.Center;
                    if (cent.DistanceTo(c6.Arc.Center) < s)
                        if (b.SetEndPoint(pTo))
                        {
                            c6 = null; 
                        }
                }
            }
            if (c6 != null)
                b.Append(c6);
            return t;
        }
        else if (c6.TangentAtStart.IsParallelTo(a1.TangentAtStart, r) == 1 && c6.TangentAtEnd.IsParallelTo(a1.TangentAtEnd, r) == 1)
        {
            len2 = GetMinimumCurveDistance(c6, a1, s);
            if (len2 < s)
            {
                if (b.SegmentCount > 0)
                {
                    var lst = b.SegmentCurve(b.SegmentCount - 1);

                    Arc c9 = Arc.Unset;

                    if (lst.TryGetArc(out c9, s))
                    {
                        var c10 = c9.Center;
                        if (c10.DistanceTo(c6.Arc.Center) < s)
                            if (b.SetEndPoint(pTo))
                            {
                                c6 = null;
                            }
                    }
                }

                if (c6 != null)
                    b.Append(c6);
                return t;
            }
        }

        // Halves the span at its parameter midpoint; c4 is the end of the first half and the start
        // of the second.
        tMid = AppendFittedSegments(a, b, s, r, p, tMid, pFwd, c4);

        return AppendFittedSegments(a, b, s, r, tMid, t, c4, pTo);
    }

    /// <summary>
    /// Appends every point after the first that approximates a over e..f, with c as the distance
    /// tolerance, d the angle tolerance, and g and h as the span's end points. Polylines append all
    /// their vertices after the first, and polycurves recurse through each segment. Other curves
    /// split at sharp tangent breaks, stop when straight enough, and otherwise halve at the
    /// parameter midpoint.
    /// </summary>
    private static void AppendPolylinePoints(Curve a, Polyline b, double c, double d, double e, double f,
      Point3d g, Point3d h)
    {

        var dom = a.Domain;
        var h0 = (dom.Length / 500);

        Polyline b2;

        if (a.TryGetPolyline(out b2))
        {
            for (int i = 1; i < b2.Count; i++)
                b.Add(b2[i]);
            return;
        }
        else if(a is PolyCurve)
        {
            var plyC = a as PolyCurve;
            if(plyC!=null)
            {
                for (int i = 0; i < plyC.SegmentCount; i++)
                {
                    var crvs = plyC.SegmentCurve(i);
                    AppendPolylinePoints(crvs, b, c, d, crvs.Domain.Min,
                     crvs.Domain.Max, crvs.PointAtStart, crvs.PointAtEnd);
                }
            return;
            }
        }
        
        double f0 = 0;
        double g0 = (e + f) / 2;

        if (a.GetNextDiscontinuity(Continuity.C1_continuous, e, f, out f0))
        {
            // A break lying at f itself, within h0 (1/500 of the domain), would produce an empty
            // second half, so it is ignored.
            if(Math.Abs(f-f0) > h0)
            {
                if (a.TangentAt(f0 - h0).IsParallelTo(
                    a.TangentAt(f0 + h0), d) != 1)
                {
                    var newStartPt = a.PointAt(f0);

                    AppendPolylinePoints(a, b, c, d, e, f0, g, newStartPt);
                    AppendPolylinePoints(a, b, c, d, f0, f, newStartPt, h);

                    return;
                }
            }
        }

        // The whole of a closed curve has coincident ends, so its chord would pass the
        // straightness tests; it is always halved first.
        bool splitWhole = a.IsClosed
            && Math.Abs(e - a.Domain.Min) < h0
            && Math.Abs(f - a.Domain.Max) < h0;

        if (!splitWhole)
        {
            var crvs2 = a.Trim(e, f);

            if (crvs2 == null) return;

            // A piece shorter than c adds no point, so its end merges into the next point
            // appended.
            if (crvs2.GetLength() < c) return;

            if (crvs2.IsLinear(c))
            {
                b.Add(h);
                return;
            }
            else if(Math.Abs(crvs2.GetLength()- crvs2.PointAtStart.DistanceTo(crvs2.PointAtEnd))<c)
            {
                b.Add(h);
                return;
            }
        }

        var newTempPt = a.PointAt(g0);

        AppendPolylinePoints(a, b, c, d, e, g0, g, newTempPt);
        AppendPolylinePoints(a, b, c, d, g0, f, newTempPt, h);
    }

    /// <summary>
    /// Turns the vertex list m into a polycurve of lines and arcs. f limits the turn between
    /// consecutive edges as measured by calcAngleBetweenVectors, t is the distance tolerance, and e
    /// limits the length ratio of neighboring edges when above 1. A closed list with more than
    /// eight points that fits one circle returns that circle. Otherwise it returns null when no run
    /// of vertices fits an arc.
    /// </summary>
    internal static PolyCurve FitPolylineToPolyCurve(Polyline m, double f, double t, double e)
    {
        var crv = (PolyCurve)null;

        if (m.IsClosedWithinTolerance(t) && m.Count > 8)
        {
            bool mRslt = true;
            // Finds the longest chord from a first-half vertex to the vertex at Count/2 or one of
            // its neighbors. Its midpoint becomes the circle center and half its length the
            // radius.
            var line0 = new Line(m[0], m[m.Count / 2]);

            for (int i0 = 0; i0 < m.Count / 2; i0++)
            {
                var pt = m[i0];
                var c = m.Count / 2;
                var l1 = new Line(pt, m[c - 1]);
                if (l1.Length > line0.Length) line0 = l1;

                l1 = new Line(pt, m[c]);
                if (l1.Length > line0.Length) line0 = l1;

                l1 = new Line(pt, m[c + 1]);
                if (l1.Length > line0.Length) line0 = l1;
            }

            var dist = line0.Length / 2;
            var center = (line0.From + line0.To) / 2;

            for (int i = 0; i < m.Count - 1; i++)
            {
                var allTss= Math.Abs(m[i].DistanceTo(center) - dist);
                // Every vertex must lie within 2·t of that radius for the full circle to be
                // accepted.
                if (allTss > t * 2) { mRslt = false; break; }
            }

            if (mRslt == true)
            {
                crv = new PolyCurve();
                crv.Append(new ArcCurve(new Circle(new Plane(center, m[0], m[m.Count / 4]), dist)));
                return crv;
            }
        }

        int n = 0;
        while (n < m.Count - 3)
        {
            var pt1 = m[n];
            var pt2 = m[n + 2];
            var pt3 = m[n + 1];
            var line1 = pt2 - pt3;
            var line2 = pt3 - pt1;

            if (e > 1 && (line1.Length > e * line2.Length || line2.Length > e * line1.Length)) { n++; continue; }

            double angle = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(line2, line1);

            if (angle > f) { n++; continue; }

            line2 = line1;
            line1 = m[n + 3] - pt2;
            if (e > 1 && (line1.Length > 1.7 * line2.Length || line2.Length > 1.7 * line1.Length)) { n++; continue; }

            angle = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(line2, line1);
            if (angle > f) { n++; continue; }

            int n2 = n + 3;
            // Extends the candidate run while each turn stays within f and neighboring edge
            // lengths stay within ratio e.
            for (; n2 < m.Count - 1; n2++)
            {
                pt3 = m[n2 - 1];
                pt2 = m[n2];
                var pt4 = m[n2 + 1];
                line2 = pt2 - pt3;
                line1 = pt4 - pt2;
                if (e > 1 && (line1.Length > e * line2.Length || line2.Length > e * line1.Length)) break;
                angle = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(line2, line1);
                if (angle > f) break;
            }

            // Shrinks the run from its far end. If the run's middle vertex lies within t/1000 of
            // the chord, the run is straight and scanning resumes from its end. Otherwise a
            // three-point arc is accepted only if every interior vertex lies within t of it.
            while (n2 > n + 2)
            {
                pt2 = m[n2];
                pt3 = m[(n2 + n) / 2];
                var chord = new Line(pt1, pt2);
                if (chord.ClosestPoint(pt3, true).DistanceTo(pt3) < t / 1000)
                {
                    n = n2;
                    break;
                }

                var arc = new Arc(pt1, pt3, pt2);
                var result = true;

                for (int n3 = n2 - 1; n3 > n; n3--)
                {
                    var pt = arc.ClosestPoint(m[n3]);
                    var allTss = pt.DistanceTo(m[n3]);
                    if (allTss > t) { result = false; break; }
                }

                if (result == true)
                {
                    crv = new PolyCurve();
                    // Vertices before the arc's start become straight lines, so the polycurve
                    // starts at m[0].
                    for (int k = 1; k <= n; k++)
                    {
                        crv.Append(new Line(m[k - 1], m[k]));
                    }
                    crv.Append(arc);
                    for (n = n2; n < m.Count - 4; n++)
                    {
                        result = false;
                        n2 = n + 1;
                        pt1 = m[n];
                        pt2 = m[n + 2];
                        pt3 = m[n + 1];
                        line1 = pt2 - pt3;
                        line2 = pt3 - pt1;
                        if (e > 1)
                        {
                            if (line1.Length > e * line2.Length || line2.Length > e * line1.Length)
                            {
                                // A vertex failing the length-ratio or angle test contributes one
                                // straight edge, and scanning moves on by one vertex.
                                crv.Append(new Line(pt1, pt3));
                                continue;
                            }
                        }
                        angle = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(line2, line1);
                        if (angle > f)
                        {
                            crv.Append(new Line(pt1, pt3));
                            continue;
                        }
                        line2 = line1;
                        line1 = m[n + 3] - pt2;
                        if (e > 1)
                            if (line1.Length > e * line2.Length || line2.Length > e * line1.Length)
                            {
                                crv.Append(new Line(pt1, pt3));
                                continue;
                            }
                        angle = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(line2, line1);
                        if (angle > f)
                        {
                            crv.Append(new Line(pt1, pt3));
                            continue;
                        }
                        n2 = n + 3;
                        for (; n2 < m.Count - 1; n2++)
                        {
                            pt3 = m[n2 - 1];
                            pt2 = m[n2];
                            var pt4 = m[n2 + 1];
                            line2 = pt2 - pt3;
                            line1 = pt4 - pt2;
                            if (e > 1 && (line1.Length > e * line2.Length || line2.Length > e * line1.Length)) break;
                            angle = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(line2, line1);
                            if (angle > f) break;
                        }

                        while (n2 > n + 2)
                        {
                            pt2 = m[n2];
                            pt3 = m[(n2 + n) / 2];
                            chord = new Line(pt1, pt2);
                            if (chord.ClosestPoint(pt3, true).DistanceTo(pt3) > t / 1000)
                            {
                                arc = new Arc(pt1, pt3, pt2);
                                result = true;
                                for (int n3 = n2 - 1; n3 > n; n3--)
                                {
                                    var pt = arc.ClosestPoint(m[n3]);
                                    if (pt.DistanceTo(m[n3]) > t) { result = false; break; }
                                }
                            }
                            if (result == true)
                            {
                                crv.Append(arc);
                                break;
                            }
                            n2--;
                        }

                        if (result == false)
                        {
                            for (int n3 = n + 1; n3 <= n2; n3++)
                            {
                                crv.Append(new Line(m[n3 - 1], m[n3]));
                            }
                        }
                        // Setting n to n2 − 1 lets the loop's n++ restart the scan at the last
                        // vertex of the run just placed.
                        n = n2 - 1;
                    }

                    // Any vertices left after the scan become straight lines up to the last point.
                    for (; n < m.Count - 1; n++)
                    {
                        crv.Append(new Line(m[n], m[n + 1]));
                    }
                    return crv;
                }
                n2--;
            }
            n++;
        }
        return null;
    }

    /// <summary>
    /// Returns a point inside the closed polyline m, or Point3d.Unset when no plane can be fitted.
    /// Candidates lie on lines from each edge midpoint toward the bounding-box center, at fractions
    /// 1, 0.5, 0.25, 0.1 and 0.05. The first candidate with an odd number of edge crossings is
    /// returned, and the box center is the fallback.
    /// </summary>
    internal static Point3d FindInteriorPoint(Polyline m, double s)
    {
        var pl = FitPlaneToPolyline(m,s);

        if (pl.IsValid)
        {
                if (Math.Abs(pl.OriginZ) < s)
                {
                        // A fitted plane lying within s of z = 0 and within 0.1° of horizontal is
                        // replaced by WorldXY, so flat input is tested in world coordinates.
                        if (pl.ZAxis.IsParallelTo(Vector3d.ZAxis, 0.1 * Math.PI / 180.0) != 0)
                        pl = Plane.WorldXY;
                }
            var p = new Polyline(m);

            // Maps the polyline into the plane's own coordinates, so the bounding box and crossing
            // test work in two dimensions; the answer is mapped back before returning.
            p.Transform(Transform.ChangeBasis(Plane.WorldXY, pl));
            var bb = new PolylineCurve(p).GetBoundingBox(true);

            var center = bb.Center;

            // Fraction 1 is the box center itself, because Line.PointAt(1) returns the line's end.
            var list = new List<double>() { 1, 0.5, 0.25,0.1,0.05 };

            var lns = new List<Line>(p.Count);

            for (int i = 1; i < p.Count; i++)
                lns.Add(new Line(p[i - 1], p[i]));

            for (int i = 1; i < p.Count; i++)
            {
                var pt = (p[i - 1] + p[i]) / 2;
                var l = new Line(pt, center);
                var c = bb.ClosestPoint(pt);
                for (int j = 0; j < list.Count; j++)
                {
                    var ptb = l.PointAt(list[j]);
                    var l2 = new Line(c, ptb);
                    // Lengthens the test line at its start by the box diagonal, so it begins
                    // outside the polygon and the crossing count up to the candidate decides
                    // inside or outside.
                    l2.Extend(bb.Diagonal.Length, 0);
                    var cnt = 0;
                    for (int f = 0; f < lns.Count; f++)
                    {
                        var ln = lns[f];
                        double a, b2;
                        if (Rhino.Geometry.Intersect.Intersection.LineLine(l2, ln, out a, out b2, s, true))
                        {
                            var pt2 = ln.PointAt(b2);
                            // A crossing at the candidate point itself is not counted.
                            if (pt2.DistanceTo(l2.To) > s)
                               cnt = cnt + 1;
                        }
                    }
                    if (cnt % 2 == 1)
                    {
                        ptb.Transform(Transform.ChangeBasis(pl, Plane.WorldXY));
                        return ptb;
                    }
                }
            }

            center.Transform(Transform.ChangeBasis(pl, Plane.WorldXY));
            return center;
        }

        return Point3d.Unset;
    }

    /// <summary>
    /// Returns true only when every vertex from index 3 on lies within s of a plane through three
    /// of its points and c lies inside the polyline by an odd crossing count. The test line runs
    /// from the bounding-box corner, pushed out by 100·s in X and Y, to c; s 0.01 pushes it out by
    /// 1.
    /// </summary>
    internal static bool IsPlanarWithinTolerance(Polyline m,Point3d c, double s)
    {
        var pl = new Plane(m[0], m[1], m[2]);

        if (!pl.IsValid)
        {
            // When the first three points are collinear, tries every later triple in order until
            // one defines a valid plane.
            for (int i0 = 0; i0 < m.Count - 2 && !pl.IsValid; i0++)
            {
                for (int i1 = i0 + 1; i1 < m.Count - 1 && !pl.IsValid; i1++)
                {
                    for (int i2 = i1 + 1; i2 < m.Count && !pl.IsValid; i2++)
                    {
                        pl = new Plane(m[i0], m[i1], m[i2]);
                    }
                }
            }

            if (!pl.IsValid) return false;
        }

        for (int i = 3; i < m.Count; i++)
        {
            if (pl.ClosestPoint(m[i]).DistanceTo(m[i]) > s) return false;
        }

        var p2 = new Polyline(m);
        p2.Transform(Transform.ChangeBasis(Plane.WorldXY, pl));
        var bb2 = new PolylineCurve(p2).GetBoundingBox(true);
        var tol100 = s * 100;
        bb2.Inflate(tol100, tol100, 0);

        var c1 = c;
        c1.Transform(Transform.ChangeBasis(Plane.WorldXY, pl));

        var line = new Line(bb2.Min, c1);
        var result = 0;

        for (int i = 1; i < p2.Count; i++)
        {
            var line2 = new Line(p2[i - 1], p2[i]);
            double param2;
            double param;

            if(Rhino.Geometry.Intersect.Intersection.LineLine(line, line2, out param, out param2, s, true))
            {
                var pCenter = line2.PointAt(param2);

                // Crossings at an edge's end vertex are skipped so a ray through a shared vertex
                // counts once; a crossing at c itself is also ignored.
                if (pCenter.DistanceTo(line2.To) > s && pCenter.DistanceTo(line.To) > s)
                    result = result + 1;
            }
        }
        return result % 2 == 1;
    }

    /// <summary>
    /// Fewer than three points give Plane.Unset, and a triangle, open or closed, gives the plane
    /// through its points. Otherwise it tries triples of consecutive vertices that are not parallel
    /// within 5°. A triple's plane is accepted when the point halfway from its first to its third
    /// vertex lies inside the polyline. All triples are tried next, then TryGetPlane.
    /// </summary>
    internal static Plane FitPlaneToPolyline(Polyline m, double s)
    {
        var pt0 = m[0];

        if (m.Count < 3) return Plane.Unset;

        if (m.Count == 3 || (m.Count == 4 && m[0].DistanceTo(m[3]) < s))
        {
            return new Plane(pt0, m[1], m[2]);
        }

        var angleTol = 5.0 * Math.PI / 180.0;


        var ln = new PolylineCurve(m);

        for (int i = 0; i < m.Count; i++)
        {
            pt0 = m[i];

            // For a closed polyline whose last point repeats the first, the indices wrap past the
            // duplicate. With five points, i = 3 uses m[4] and m[1], and i = 4 uses m[1] and m[2].
            var pt1 = m[(i + 1) < m.Count ? (i + 1) : (m.IsClosed ? 1: 0)];
            var pt2 = m[(i + 2) - ((i + 2) < m.Count ? 0 : (m.IsClosed ? (m.Count - 1) : m.Count))];

            var lx = pt1 - pt0;
            var ly = pt2 - pt0;
            if (lx.IsParallelTo(ly, angleTol) == 0)
            {
                var pln = pt0 + 0.5 * ly;
                ly.Unitize();
                // The X axis follows the first edge and the normal follows the vertex order, so
                // the winding of the triple fixes the normal's sign.
                var pln2 = new Plane(pt0, lx, ly);
                if (pln2.IsValid)
                {
                    if (ln.Contains(pln, pln2, s) == PointContainment.Inside)
                        return pln2;
                }
            }
        }

        for (int i = 0; i < m.Count - 2; i++)
        {
            for (int j = i + 1; j < m.Count - 1; j++)
            {
                for (int k = j + 1; k < m.Count; k++)
                {
                    var pt1 = m[i];
                    var lx = m[j] - pt1;
                    var ly = m[k] - pt1;
                    if (lx.IsParallelTo(ly, angleTol) == 0)
                    {    
                        var pln = pt1 + 0.5 * ly;
                        ly.Unitize();
                        var pln2 = new Plane(pt1, lx, ly);
                        if (pln2.IsValid)
                        {
                            if (ln.Contains(pln, pln2, s) == PointContainment.Inside)
                                return pln2;
                        }
                    }
                }
            }
        }

        var plnFlag = Plane.Unset;

        ln.TryGetPlane(out plnFlag,s);

        return plnFlag;
    }

    /// <summary>
    /// Recursive simplification. The interior point farthest from the chord between the end points
    /// splits the polyline, and both halves are simplified. When no point strays tol or more, only
    /// the two end points remain. The split point appears once in the output because the second
    /// half's first point is skipped.
    /// </summary>
    internal static Polyline SimplifyPolyline(Polyline l, double tol)
    {
        var l2 = new Polyline();

        if (l.Count == 2)
        {
            l2.Add(l[0]);
            l2.Add(l[1]);
            return l2;
        }

        var idx = 0;
        var maxlen = 0.0;
        var check = new Line(l[0], l[l.Count - 1]);

        for (int i = 1; i < l.Count - 1; i++)
        {
            var pt1 = check.ClosestPoint( l[i], true);
            var pt22 = l[i];
            var dist = pt1.DistanceTo(pt22);

            if (dist > maxlen)
            { maxlen = dist; idx = i; }
        }
        // Example with tol 0.1: (0,0), (1,0.05), (2,0) has a largest deviation of 0.05, so only
        // (0,0) and (2,0) are returned.
        if (maxlen < tol)
        {
            l2.Add(new Point3d(l[0].X, l[0].Y, l[0].Z));
            l2.Add(new Point3d(l[l.Count - 1].X, l[l.Count - 1].Y, l[l.Count - 1].Z));
            return l2;
        }

        var dlp1 = new Polyline();

        for (int i = 0; i <= idx; i++)
        {
            var pt2 = l[i];
            dlp1.Add(new Point3d(pt2.X, pt2.Y, pt2.Z));
        }

        l2.AddRange(SimplifyPolyline(dlp1, tol));

        dlp1 = new Polyline();

        for (int i = idx; i < l.Count; i++)
        {
            var pt2 = l[i];

            dlp1.Add(new Point3d(pt2.X, pt2.Y, pt2.Z));
        }

        dlp1 = SimplifyPolyline(dlp1, tol);

        for (int i = 1; i < dlp1.Count; i++)
        {
            var pt2 = dlp1[i];

            l2.Add(new Point3d(pt2.X, pt2.Y, pt2.Z));
        }
        return l2;
    }

    /// <summary>
    /// Start points must match within tol. When both curves are polylines, the vertex counts must
    /// match and every vertex must lie within tol. Otherwise the largest gap between the curves
    /// must be below tol.
    /// </summary>
    internal static bool AreCurvesCoincident(Curve crv1, Curve crv2, double tol)
    {

        var pt = crv1.PointAtStart;

        if (pt.DistanceTo(crv2.PointAtStart) > tol) return false;

        Polyline p1, p2;

        if(crv1.TryGetPolyline(out p1))
        {
            if(crv2.TryGetPolyline(out p2))
            {
                if (p1.Count != p2.Count) return false;
                for (int i = 1; i < p1.Count; i++)
                {
                    if (p1[i].DistanceTo(p2[i])>tol) return false;
                }
                return true;
            }
        }

        double a = 0, b = 0, c = 0, d = 0, e = 0, f = 0;

        if (!Rhino.Geometry.Curve.GetDistancesBetweenCurves(crv1, crv2, tol, out a, out b, out c, out d, out e, out f)) return false;

        if (a < tol) return true;

        return false;
    }
    /// <summary>
    /// Returns the first output of GetDistancesBetweenCurves, which in RhinoCommon's signature is
    /// the maximum distance between the curves. double.MaxValue comes back when the calculation
    /// fails.
    /// </summary>
    internal static double GetMinimumCurveDistance(Curve crv1, Curve crv2, double tol)
    {
        double a = 0, b = 0, c = 0, d = 0, e = 0, f = 0;

        if (!Rhino.Geometry.Curve.GetDistancesBetweenCurves(crv1, crv2, tol, out a, out b, out c, out d, out e, out f)) return double.MaxValue;
        
        return a;
    }
    /// <summary>
    /// Expects Rhino's knot count of points + degree − 1. Periodic curves compare each spacing with
    /// the first one and fail only when a spacing exceeds it by more than 1%. Non-periodic curves
    /// need end multiplicity equal to the degree. For example, degree 3 with 7 points needs 9 knots
    /// such as 0,0,0,1,2,3,4,4,4.
    /// </summary>
    internal static bool IsUniformNurbs(NurbsCurve n)
    {
        var knots = n.Knots;
        var degree = n.Degree;
        var points = n.Points;
        int pointCount = points.Count;
        int knotCount = knots.Count;
        int knot_count = pointCount + degree - 1;
        if (knotCount != knot_count) return false;

        if (n.IsPeriodic)
        {
            var rightKnotSpacing = knots[1] - knots[0];

            for (int i = 2; i < knotCount; i++)
            {
                if (knots[i] - knots[i - 1] - rightKnotSpacing > rightKnotSpacing / 100) return false;
            }
        }
        else
        {
            if (knots.KnotMultiplicity(0) != degree) return false;
            if (knots.KnotMultiplicity(knots.Count - 1) != degree) return false;

            double multiKnotSpacing = knots[degree] - knots[degree - 1];
            int count = knots.Count - degree - 1;

            // Checks the spacings from index degree + 1 up to Count − degree − 2 against the first
            // interior span; for the 9-knot example that is index 4 only.
            for (int i = degree + 1; i < count; i++)
            {
                if (knots[i] - knots[i - 1] - multiKnotSpacing > multiKnotSpacing / 100) return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Accepts only a four-segment polyline whose fitted rectangle has every corner within
    /// tolerance of it. The rectangle returned is axis-aligned in world XY, centered on the fitted
    /// rectangle's bounding box, with half-extents taken from that box, so any rotation is dropped.
    /// </summary>
    internal static bool TryGetRectangle(Polyline pln, double distPPMTolerance, out Rectangle3d rec)
    {
        var test = pln.SegmentCount;

        if (test != 4) { rec = Rectangle3d.Unset; return false; }

        rec = Rectangle3d.CreateFromPolyline(pln, out double x, out double y);

        var bbox = rec.BoundingBox;

        if (!(rec.Corner(0).DistanceTo(pln.ClosestPoint(rec.Corner(0))) < distPPMTolerance) ||
          !(rec.Corner(1).DistanceTo(pln.ClosestPoint(rec.Corner(1))) < distPPMTolerance) ||
          !(rec.Corner(2).DistanceTo(pln.ClosestPoint(rec.Corner(2))) < distPPMTolerance) ||
          !(rec.Corner(3).DistanceTo(pln.ClosestPoint(rec.Corner(3))) < distPPMTolerance))

        { rec = Rectangle3d.Unset; return false; }

        double x0 = (bbox.Max.X - bbox.Min.X) / 2;
        double y0 = (bbox.Max.Y - bbox.Min.Y) / 2;

        rec = new Rectangle3d(new Plane(bbox.Center, Vector3d.XAxis, Vector3d.YAxis), new Interval(-x0, x0), new Interval(-y0, y0));

        return true;
    }

    /// <summary>
    /// For a planar polycurve, it returns the fitted plane or a copy with its Y axis negated, which
    /// flips the normal, so the normal agrees with the curve's winding. A polyline curve goes to
    /// FitPlaneToPolyline. An arc gets a plane at its start with the X axis along the start
    /// tangent. In all other cases a message is printed and the plane from TryGetPlane, possibly
    /// unset, is returned.
    /// </summary>
    internal static Plane GetCurvePlane(Curve l, double tol, double cosTan)
    {
        var pln = Plane.Unset;
        if (l.TryGetPlane(out pln, tol))
        {
            PolyCurve pc = l as PolyCurve;

            Curve c0;

            if (pc != null)
            {
                pc = pc.DuplicatePolyCurve();
                pc.RemoveNesting();

                double smallestSegmentLength = pc.GetLength();

                for (int i = 0; i < pc.SegmentCount - 1; i++)
                {
                    var func = pc.SegmentCurve(i).GetLength();
                    if (func < smallestSegmentLength) smallestSegmentLength = func;
                }

                smallestSegmentLength /= 2;

                // c0 is the previous segment reversed, so it starts at the corner shared with the
                // segment under test; the loop starts with the last segment as the previous one.
                c0 = pc.SegmentCurve(pc.SegmentCount - 1).DuplicateCurve();
                c0.Reverse();

                for (int i1 = 0; i1 < pc.SegmentCount - 1; i1++)
                {
                    var c1 = pc.SegmentCurve(i1).DuplicateCurve();
                    var d0 = c1.DivideByLength(smallestSegmentLength, false);
                    var d1 = c0.DivideByLength(smallestSegmentLength, false);
                    if (d0 != null && d1 != null)
                        if (d0.Length > 0 && d1.Length > 0)
                        {
                            // Points at the same distance from the corner along both segments are
                            // averaged. Whether that midpoint lies inside, together with which
                            // side the cross product turns to, fixes the normal's direction.
                            var p0 = c1.PointAt(d0[0]);
                            var p1 = c0.PointAt(d1[0]);
                            var p2 = new Point3d(((p0.X + p1.X) / 2), ((p0.Y + p1.Y) / 2), ((p0.Z + p1.Z) / 2));
                        
                            var result2 = l.Contains(p2, pln, tol);
                            var vect0 = c1.TangentAt(d0[0]);
                            var vect1 = p2-p0;
                            vect0.Unitize();
                            vect1.Unitize();
                            var vect2 = Vector3d.CrossProduct(vect0, vect1);

                            if (result2 ==PointContainment.Inside)
                            {
                                if(vect2.IsParallelTo(pln.ZAxis,cosTan)==1)
                                    return pln;
                                return new Plane(pln.Origin, pln.XAxis, -(pln.YAxis));
                            }
                            else if(result2== PointContainment.Outside)
                            {
                                if (vect2.IsParallelTo(pln.ZAxis, cosTan) == 1)
                                    return new Plane(pln.Origin, pln.XAxis, -(pln.YAxis));
                                return pln;
                            }
                        }
                    // Moves to the next corner when this test point lands exactly on the curve.
                    c0 = c1;
                    c0.Reverse();
                }
            }
            else
            {
                var polycrv = l as PolylineCurve;
                if (polycrv != null)
                {
                    var c2 = (Polyline)null;
                    polycrv.TryGetPolyline(out c2);

                    return FitPlaneToPolyline(c2, tol);
                }
                var arc = l as ArcCurve;
                if (arc != null)
                    return new Plane(arc.PointAtStart, arc.TangentAtStart, arc.PointAt(arc.Domain.Mid) - arc.PointAtStart);
            }
        }

        ggBasic.printMessage("要検討ーー建物1個の壁芯線が正しくありません。");
         
        return pln;
    }


    /// <summary>
    /// Returns true for an exact circle. Otherwise it compares a planar curve with a circle
    /// centered on its bounding box in plane coordinates, with radius equal to half the box's width
    /// along the plane's X axis. The largest gap between the two must be below tol.
    /// </summary>
    internal static bool IsCircularCurve(Curve crv1, double tol)
    {
        if (crv1.IsCircle(tol)) return true;

        Plane pl;

        if (crv1.TryGetPlane(out pl, tol))
        {
            var bbx = crv1.GetBoundingBox(pl);
            
            double ptCenterDistPXx = bbx.Max.X - bbx.Min.X;

            var pt2 = bbx.Center;
            // The box center is in plane coordinates; this change of basis moves it back into
            // world space.
            pt2.Transform(Transform.ChangeBasis(pl, Plane.WorldXY));

            var crv2 = new ArcCurve(new Circle(new Plane(pt2, pl.XAxis, pl.YAxis),ptCenterDistPXx / 2));
            double a = 0, b = 0, c = 0, d = 0, e = 0, f = 0;

            if (Rhino.Geometry.Curve.GetDistancesBetweenCurves(crv1, crv2, tol, out a, out b, out c, out d, out e, out f))
                if (a < tol) return true;
        }
        return false;
    }

    /// <summary>
    /// Tests winding in the world YZ plane. At the first corner whose chord midpoint lies inside, a
    /// positive X component of the cross product means the curve runs counterclockwise seen from
    /// +X. toRight asks for the clockwise result, and a reversed duplicate is returned when needed.
    /// Without such a corner, the input comes back unchanged.
    /// </summary>
    internal static Curve OrientCurveByWinding(Curve crv, bool toRight)
    {
        var pl = new Polyline();

        if (crv.TryGetPolyline( out pl))
        {
            for (int j = 0; j < pl.Count - 2; j++)
            {
                var pt1 = pl[j];
                var pt2 = pl[j + 1];
                var pt3 = pl[j + 2];
                var pt5 = (pt1 + pt3) / 2;

                if (crv.Contains(pt5, Plane.WorldYZ) == PointContainment.Inside)
                {

                    var k = pt2 - pt1;
                    var j9 = pt3 - pt1;

                    k.Unitize();
                    j9.Unitize();

                    k = Vector3d.CrossProduct(k, j9);
                    if (k.X > 0)
                    {
                        if (!toRight)
                            return crv;
                        var crv2 = crv.DuplicateCurve();
                        crv2.Reverse();
                        return crv2;
                    }
                    if (toRight)
                       return crv;

                    var crv3 = crv.DuplicateCurve();
                    crv3.Reverse();
                    return crv3;
                }
            }
        }

        var pCr = crv as PolyCurve;
        if (pCr != null)
        {
            // For a polycurve the corner points are the start and end of segment j3 and the start
            // of segment j3 + 2.
            for (int j3 = 0; j3 < pCr.SegmentCount - 2; j3++)
            {
                var cr0 = pCr.SegmentCurve(j3);
                var pt1 = cr0.PointAtStart;
                var pt2 = cr0.PointAtEnd;
                cr0 = pCr.SegmentCurve(j3 + 2);
                var pt3 = cr0.PointAtStart;
                var pt5 = (pt1 + pt3) / 2;

                if (crv.Contains(pt5, Plane.WorldYZ) == PointContainment.Inside)
                {

                    var k = pt2 - pt1;
                    var j9 = pt3 - pt1;

                    k.Unitize();
                    j9.Unitize();

                    k = Vector3d.CrossProduct(k, j9);
                    if (k.X > 0)
                    {
                        if (!toRight)
                            return crv;
                        var crv2 = crv.DuplicateCurve();
                        crv2.Reverse();
                        return crv2;
                    }
                    if (toRight)
                        return crv;

                    var crv3 = crv.DuplicateCurve();
                    crv3.Reverse();
                    return crv3;
                }
            }
        }
        return crv;
    }
    /// <summary>
    /// Splits crv at tangent breaks into a polycurve. The first piece grows to the next break until
    /// it is at least tol long, and the rest is split recursively. It returns null when crv has no
    /// break at all, or only breaks within tol of the start.
    /// </summary>
    internal static PolyCurve SplitIntoSmoothSegments(Curve crv, double tol, double cosTan)
    {
        double f;

        if (!crv.GetNextDiscontinuity(Continuity.C1_continuous, crv.Domain.Min, crv.Domain.Max, out f))
            return null;

        var c = new PolyCurve();
        var f1 = true;

        var crv0 = crv.Trim(crv.Domain.Min, f);
        var len = crv0.GetLength();

        while (len < tol)
        {
            if (!crv.GetNextDiscontinuity(Continuity.C1_continuous, f, crv.Domain.Max, out f)) { f1 = false; break; }
            crv0 = crv.DuplicateCurve().Trim(crv.Domain.Min, f);
            len = crv0.GetLength();
        }

        if (f1 == false)
            return null;

        c.Append(crv0);

        var d1 = crv.DuplicateCurve().Trim(f, crv.Domain.Max);
        var d2 = SplitIntoSmoothSegments(d1, tol, cosTan);

        // When the remainder has no further breaks, it is appended whole as the last piece.
        if (d2 == null)
        {
            c.Append(d1);
            return c;
        }

        for (int i = 0; i < d2.SegmentCount; i++)
            c.Append(d2.SegmentCurve(i));

        return c;
    }

    /// <summary>
    /// Convenience overload that uses the active document's distance and angle tolerances.
    /// </summary>
    internal static PolyCurve CleanPolyCurve(PolyCurve pc, bool permitEARC, bool convBack)
    {
        return RebuildPolyCurve(pc, permitEARC, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians,convBack);
    }

    /// <summary>
    /// Flattens nesting, then rebuilds each segment. Straight segments become lines. Arcs, and
    /// curves within tolerance of the arc through their length midpoint, become arcs. Other
    /// segments are split at tangent breaks, and polylines become lines. NURBS curves go through
    /// SimplifyCurve when permitEARC is true, otherwise they are kept, and anything else is
    /// appended unchanged. Null input or an empty explode gives null.
    /// </summary>
    internal static PolyCurve RebuildPolyCurve(PolyCurve pcIn, bool permitEARC, double distPrsEAF, double cosTan, bool convBack)
    {
        if (pcIn == null) return null;

        PolyCurve pc = pcIn.DuplicatePolyCurve();

        pc.RemoveNesting();

        Curve[] cs = pc.Explode();
        if (cs == null || cs.Length == 0)
            return null;
        PolyCurve pc2 = new PolyCurve();
        for (int i = 0; i < cs.Length; i++)
        {
            var ci = cs[i];
            if (ci is PolyCurve)
            {
                PolyCurve pci = (PolyCurve)ci;
                pci = RebuildPolyCurve(pci, permitEARC, distPrsEAF, cosTan,convBack);
                for (int j = 0; j < pci.SegmentCount; j++)
                    pc2.Append(pci.SegmentCurve(j));
            }
            else
            {
                if (ci.IsLinear(distPrsEAF))
                    pc2.Append(new Rhino.Geometry.Line(ci.PointAtStart, ci.PointAtEnd));
                else
                {
                    Arc arci = Arc.Unset;
                    bool returnedArc = ci.TryGetArc(out arci, distPrsEAF);
                    if (returnedArc == true) pc2.Append(arci);
                    else
                    {
                        // The middle point is taken at half the arc length, not at the parameter
                        // midpoint, so uneven parameterization does not skew the trial arc.
                        arci = new Arc(ci.PointAtStart, ci.PointAtNormalizedLength(0.5), ci.PointAtEnd);
                        if (GetMinimumCurveDistance(new ArcCurve(arci), ci, distPrsEAF) < distPrsEAF)
                            pc2.Append(arci);
                        else
                        {
                            var pc4 = SplitIntoSmoothSegments(ci, distPrsEAF, Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians);
                            if (pc4 != null)
                            {
                                for (int j = 0; j < pc4.SegmentCount; j++)
                                    pc2.Append(pc4.SegmentCurve(j));
                            }
                            else
                            {
                                PolyCurve tess = ci as PolyCurve;
                                if (tess != null)
                                {
                                    tess = RebuildPolyCurve(tess, permitEARC, distPrsEAF, cosTan,convBack);

                                    for (int j = 0; j < pc.SegmentCount; j++)
                                        pc2.Append(tess.SegmentCurve(j));
                                }
                                else
                                {
                                    var ts = ci as PolylineCurve;
                                    if(ts!=null)
                                    {var pol = (Polyline)null;
                                        ts.TryGetPolyline(out pol);

                                        for (int j = 1; j < pol.Count; j++)
                                        {
                                            pc2.Append(new Rhino.Geometry.Line( pol[j - 1],pol[j]));
                                        }
                                    
                                    }
                                    else
                                    {
                                        NurbsCurve nurbsTess = ci as NurbsCurve;
                                        if (nurbsTess != null)
                                        {
                                            if(permitEARC)
                                            {
                                                // With convBack, the tolerance is multiplied by
                                                // mScaleFromCAD before simplifying; otherwise the
                                                // factor is 1.
                                                double mSC = convBack ? DALSALIO.DALSALIORhino.GGRhino.mScaleFromCAD : 1;

                                                var c0 = SimplifyCurve(nurbsTess, distPrsEAF * mSC, RhinoDoc.ActiveDoc.ModelAngleToleranceRadians, false);

                                                if(c0 is PolyCurve)
                                                {
                                                    var plyC3 = c0 as PolyCurve;
                                                    for (int n = 0; n < plyC3.SegmentCount; n++)
                                                        pc2.Append(plyC3.SegmentCurve(n));
                                                }
                                                else
                                                    pc2.Append(c0);
                                            }
                                            else
                                                pc2.Append(nurbsTess);
                                        }
                                        else
                                            pc2.Append(ci);
                                    }
                                }    
                            }
                        }
                    }
                }
            }
        }
        return pc2;
    }

    /// <summary>
    /// Builds a frame at parameter index with its X axis along the tangent, turned toward target.
    /// dist is passed on as the rotation angle about the tangent.
    /// </summary>
    internal static Plane GetFramePlaneAtParameter(double index, Point3d target, double dist, Curve crv)
    {
        var CurveDirection = crv.TangentAt(index);
        var PointPt = crv.PointAt(index);

        return CreateFramePlane(PointPt, PointPt + CurveDirection, target, Vector3d.Unset, dist, Vector3d.ZAxis, Vector3d.YAxis, AXIS.Y, Vector3d.ZAxis,AXIS.Z);
    }
    /// <summary>
    /// Builds a plane at lnFrm with its X axis toward lnTo and its Y axis toward a chosen target.
    /// The target used is the first valid choice among target, then T0, then P1 when the line is
    /// within 1° of P0, otherwise T1. With AXIS.Z, the chosen direction is crossed with the line
    /// direction, so it ends up as the plane's Z axis instead. degree is multiplied by
    /// ggBasic.DEGREES_TO_RADIANS and applied as a rotation about the line.
    /// </summary>
    internal static Plane CreateFramePlane(Point3d lnFrm, Point3d lnTo, Point3d target, Vector3d T0, double degree, Vector3d P0, Vector3d P1, AXIS bAreaAxis2, Vector3d T1, AXIS bAreaZaxis)
    {
        var t0 = lnTo - lnFrm;
        t0.Unitize();

        if (target.IsValid)
        {
            var t = target - lnFrm;
            t.Unitize();

            double b = Vector3d.Multiply(t0, t);
            // Clamps the dot product to [−1, 1], since rounding can push unit-vector products
            // slightly out of range.
            b = (b < -1) ? (double)-1 : b > 1 ? (double)1 : b;

            // A target within 1° of the line direction cannot define a plane, so it is discarded
            // and the next choice is used.
            if (Math.Abs(b) > OneDegreeCosine)
            {
                target = Point3d.Unset;
            }
            else if (bAreaZaxis == AXIS.Z)
            {
                // Crossing target × line direction gives a Y axis whose plane normal, X × Y, is
                // the target direction with its along-line part removed.
                t = Vector3d.CrossProduct(t, t0);
                target = lnFrm + t;
            }
        }

        if((!target.IsValid)&&T0.IsValid)
        {
            target = lnFrm + T0;

            if (bAreaZaxis == AXIS.Z)
            {
                var t = target - lnFrm;
                t = Vector3d.CrossProduct(t, t0);

                target = lnFrm + t;
            }
        }

        if (!target.IsValid)
        {
            var d = Vector3d.Multiply(t0, P0);
            d = (d < -1) ? (double)-1 : d > 1 ? (double)1 : d;

            if (Math.Abs(d) > OneDegreeCosine)
            {
                target = lnFrm + P1;

                if (bAreaAxis2 == AXIS.Z)
                {
                    var a = target - lnFrm;
                    a = Vector3d.CrossProduct(a, t0);
                     target = lnFrm + a;
                }
            }
            else
            {
                target = lnFrm + T1;

                if (bAreaZaxis == AXIS.Z)
                {
                    var a = target - lnFrm;
                    Vector3d a1 = Vector3d.CrossProduct(a, t0);

                    target = lnFrm + a1;
                }
            }
        }

        var a0 = degree;

        var b0 = new Plane(lnFrm, lnTo, target);

        if (a0 != 0) b0.Rotate(a0 * DALSALIO.ggBasic.DEGREES_TO_RADIANS, t0);

        return b0;
    }

    /// <summary>
    /// Projects onto z = 0 type by type. Lines and polylines drop their Z values, and arcs are
    /// rebuilt through three projected points. A circle keeps its radius around its projected
    /// center, so a tilted circle stays a circle. Polycurves recurse per segment, and other curves
    /// are duplicated and planar-projected.
    /// </summary>
    internal static Curve FlattenCurveToXY(Curve crvIn, double s)
    {
        var crv = crvIn;

        if (crv.IsLinear(s))
         { 
            var p = crv.PointAtStart;
            return new LineCurve(new Point3d(p.X, crv.PointAtStart.Y, 0), new Point3d(crv.PointAtEnd.X, crv.PointAtEnd.Y, 0));
        }

        Circle crc = Circle.Unset;

        if(crv.TryGetCircle(out crc,s))
            return new ArcCurve(new Circle(new Plane(new Point3d(crc.Plane.OriginX, crc.Plane.OriginY, 0), Vector3d.XAxis, Vector3d.YAxis), crc.Radius));

        var arc = Arc.Unset;

        if (crv.TryGetArc(out arc, s))
        {
            Point3d w = arc.StartPoint;
            Point3d x = arc.MidPoint; 
            Point3d y = arc.EndPoint;
            
            return new ArcCurve(new Arc(new Point3d (w.X,w.Y,0), new Point3d(x.X,x.Y,0), new Point3d (y.X,y.Y,0)));
        }

        var poly1 = new Polyline();

        if(crv.TryGetPolyline(out poly1))
        {
            for(int i = 0; i < poly1.Count; i++)
            {
                var pt0 = poly1[i];
                poly1[i]=new Point3d(pt0.X,pt0.Y,0);
                
            }
            return new PolylineCurve(poly1);
        }

        var pc = crv as PolyCurve;
    
        if (pc != null)
        {
            var pc2 = new PolyCurve();
            for (int i = 0; i < pc.SegmentCount; i++)
                pc2.Append(FlattenCurveToXY(pc.SegmentCurve(i),s));
            return pc2;
        }

        var a = crv.DuplicateCurve();

        a.MakeDeformable();
        a.Transform(Transform.PlanarProjection(Plane.WorldXY));

        return a;
    }

    /// <summary>
    /// Merges two polylines that share an edge. It first joins their planar breps and returns the
    /// single joined boundary when that comes out as one polyline. Otherwise it splices b into a at
    /// the first edge of a matching an edge of b in either direction. Failing both, it removes
    /// collinear points and retries, returning null once nothing more can be removed.
    /// </summary>
    internal static Polyline MergePolylines(Polyline a, Polyline b, double tol)
    {
        var c = new Polyline();

        var srfA = Brep.CreatePlanarBreps(new PolylineCurve(a));
        var srfB = Brep.CreatePlanarBreps(new PolylineCurve(b));

        if (srfA != null && srfA.Length>0 && srfB!= null && srfB.Length >0)
        {
            var srfC = new List<Brep>();

            srfC.AddRange(srfA);
            srfC.AddRange(srfB);

            srfA = Brep.JoinBreps(srfC, tol);
            if (srfA != null && srfA.Length == 1)
            {
                var crvtest = Curve.JoinCurves(srfA[0].DuplicateEdgeCurves(), tol);
                if (crvtest != null && crvtest.Length == 1)
                {
                    if (crvtest[0].TryGetPolyline(out c))
                        return c;
                    c = new Polyline();
                }
            }
        }

        for (int i = 1; i < a.Count; i++)
        {
            var a2 = a[i - 1];
            var a3 = a[i];
            for (int j = 1; j < b.Count; j++)
            {
                if (a2.DistanceTo(b[j - 1]) < tol && a3.DistanceTo(b[j]) < tol)
                {
                    // Same-direction match: the result runs through a up to a2, then b backward
                    // from j − 2 to 0, then b from Count − 2 down to j + 1, then the rest of a.
                    c.Add(a2);
                    for (int k = j - 2; k >= 0; k--)
                        c.Add(b[k]);
                    for (int k = b.Count - 2; k > j; k--)
                        c.Add(b[k]);
                    for (; i < a.Count; i++)
                        c.Add(a[i]);
                    return c;
                }
                else if (a2.DistanceTo(b[j]) < tol && a3.DistanceTo(b[j - 1]) < tol)
                {
                    // Reversed match: a up to a2, then b from j + 1 to the end, then b from 1 to j
                    // − 1, which ends at a3's position. Finally the rest of a after a3.
                    c.Add(a2);
                    for (int k = j + 1; k < b.Count; k++)
                        c.Add(b[k]);
                    for (int k = 1; k < j; k++)
                        c.Add(b[k]);
                    i++;
                    for (; i < a.Count; i++)
                        c.Add(a[i]);
                    return c;
                }
            }
            c.Add(a2);
        }
        // A shared edge may be hidden by extra collinear vertices on one side. Retrying on the
        // reduced polylines can expose it, and unchanged counts end the recursion.
        Polyline polyline3 = RemoveCollinearPoints(a, tol);
        Polyline polyline4 = RemoveCollinearPoints(b, tol);
        if (polyline3.Count == a.Count && b.Count == polyline4.Count)
            return null;
        return MergePolylines(polyline3, polyline4, tol);
    }

    /// <summary>
    /// Keeps each vertex from which the line back to the last kept point stays within tol of every
    /// skipped vertex. Example with tol 0.01: (0,0), (1,0), (2,0), (2,1) becomes (0,0), (2,0),
    /// (2,1).
    /// </summary>
    internal static Polyline RemoveCollinearPoints(Polyline a, double tol)
    {
        Polyline b = new Polyline();
        b.Add(a[0]);
        Point3d p0 = a[0];
        for (int i = 1; i < a.Count; i++)
        {
            int j = i + 1;
            while (j < a.Count)
            {
                var l = new Line(p0, a[j]);
                bool t1 = false;
                for (int k = i; k < j; k++)
                {
                    if (l.ClosestPoint(a[k], true).DistanceTo(a[k]) > tol)
                    {
                        t1 = true;
                        break;
                    }
                }
                if (t1) break;
                i = j;
                j++;
            }
            b.Add(a[i]);
            p0 = a[i];
        }
        return b;
    }
    /// <summary>
    /// Keeps the first of any group of matching curves, in input order and with its original
    /// direction, and drops curves shorter than tol. Lines are compared by endpoints after being
    /// put in a canonical direction, closed curves against earlier closed ones in both directions,
    /// and open curves against earlier canonicalized ones.
    /// </summary>
    internal static List<Curve> RemoveDuplicateCurves(List<Curve> a, double tol)
    {
        var b = new List<Curve>();
        var c1 = new List<Curve>();
        var c3 = new List<Curve>();
        var c2 = new List<Line>();
        foreach (var v in a)
        {
            var crv0 = v;
            bool aRev = false;

            if (crv0.GetLength() < tol) continue;
            var d0 = crv0.PointAtStart;
            var d1 = crv0.PointAtEnd;

            // Canonical direction runs from lower to higher X, then Y, then Z, with ties decided
            // within tol. A line from (5,0,0) to (1,0,0) is compared as (1,0,0) to (5,0,0).
            if (Math.Abs(d1.X - d0.X) < tol)
            {
                if (Math.Abs(d1.Y - d0.Y) < tol)
                {
                    if(d1.Z<d0.Z) aRev = true;
                }
                else if (d1.Y < d0.Y) aRev = true;
            }
            else if (d1.X < d0.X) aRev = true;

            bool isSame = false;

            if (crv0.IsLinear(tol))
            {
                if (aRev == true)
                {
                    d0 = crv0.PointAtEnd;
                    d1 = crv0.PointAtStart;
                }
                foreach (var l in c2)
                {
                    if (d0.DistanceTo(l.From) < tol && d1.DistanceTo(l.To) < tol)
                    { isSame = true; break; }
                }
                if (isSame == true) continue;

                b.Add(crv0);
                c2.Add(new Line(d0, d1));
                continue;
            }

            if(crv0.IsClosed == true)
            {
                // A closed curve may match an earlier one traversed the other way, so its reversed
                // copy is tested as well.
                var cList = crv0.DuplicateCurve();
                cList.Reverse();
                foreach (var l in c1)
                {
                    if (AreCurvesCoincident(l,crv0,tol))
                    { isSame = true; break; }
                    if (AreCurvesCoincident(cList, l, tol))
                    { isSame = true; break; }
                }
                if (isSame == true) continue;

                b.Add(crv0);
                c1.Add(crv0);
                continue;
            }

            var c = crv0;
            if (aRev == true)
            {
                c = crv0.DuplicateCurve();
                c.Reverse();
            }

            foreach (var l in c3)
            {
                if (AreCurvesCoincident(c, l, tol))
                { isSame = true; break; }
            }
            if (isSame == true) continue;

            // Stores the canonical-direction copy for later comparisons, while the output list
            // keeps the curve as given.
            c3.Add(c);

            b.Add(crv0);
        }
        return b;
    }
}
