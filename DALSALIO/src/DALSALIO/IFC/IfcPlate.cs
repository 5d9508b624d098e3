/*
 * Builds plate elements for IFC export from Rhino geometry, reads them back from STEP records,
 * writes them out and bakes them into the Rhino document. The geometry constructors pick a
 * representation from the input. A planar surface or boundary becomes a curve-bounded plane. A
 * four- or five-edged brep, or a four-segment polycurve, with a usable pair of opposite edges
 * becomes a sectioned spine built from that pair. Any other brep becomes a connected face set.
 * Parse starts from an empty plate, and ParsePlateFields reads the building-element fields and
 * then the predefined type, which it consumes only when the schema is not IFC2X3; STPData writes
 * the same order back. Baking is switched by the model's BakePlates flag and draws each
 * representation as an extrusion.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Rhino.Geometry;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    public class IfcPlate : IfcBuildingElement
    {
        /// <summary>
        /// Looked up once, when the type is first initialised, and shared by every plate instance.
        /// </summary>
        internal static String plateKeyWord = ResourceStrings.LookupString(23073);
        public override string KeyWord { get { return plateKeyWord; } }

        public IfcPlateTypeEnum PredefinedType { get { return predefinedType; } set { predefinedType = value; } }
        /// <summary>
        /// Starts as NOTDEFINED. STPData writes a separate token for this value instead of its
        /// name.
        /// </summary>
        internal IfcPlateTypeEnum predefinedType = IfcPlateTypeEnum.NOTDEFINED;

        internal IfcPlate() : base() { }
        /// <summary>
        /// The copy constructor copies the predefined type on top of what the base copy takes over.
        /// </summary>
        internal IfcPlate(IfcPlate plate) : base(plate) { predefinedType = plate.predefinedType; }
        /// <summary>
        /// Public entry point; it supplies a fresh empty prevDef list, so callers outside the
        /// assembly need not pass one.
        /// </summary>
        public IfcPlate(IfcProduct container, IfcRepresentationItem optRep) : base(container, optRep, new List<int>()) { }
        internal IfcPlate(IfcProduct container, IfcPlateType plateType, List<int> prevDef) : base(container, plateType, null, prevDef) { }
        internal IfcPlate(IfcProduct container, IfcPlateType plateType, Curve curve, Vector3d orientation, IfcCardinalPointReference cardinalPoint, List<Plane> planes, double tol, List<int> prevDef) :
            base(container, plateType, curve, orientation, cardinalPoint, planes, tol, prevDef) { }
        internal IfcPlate(IfcProduct container, IfcPlateType plateType, Line line, Vector3d orientation, IfcCardinalPointReference cardinalPoint, List<Plane> planes, List<int> prevDef) :
            base(container, plateType, line, orientation, cardinalPoint, planes, prevDef) { }
        internal IfcPlate(IfcProduct container, IfcPlateType plateType, Arc arc, Vector3d orientation, IfcCardinalPointReference cardinalPoint, List<Plane> planes, List<int> prevDef) :
            base(container, plateType, arc, orientation, cardinalPoint, planes, prevDef) { }
        /// <summary>
        /// The base gets a null representation; one of three shapes is attached below, chosen by
        /// the planarity and edge count of the brep.
        /// </summary>
        internal IfcPlate(IfcProduct container, IfcPlateType plateType, Brep brep, List<Plane> planes, double tol, List<int> prevDef) : base(container, plateType, null, prevDef)
        {
            Plane pln = Plane.WorldXY;
            // Only the first face is tested; if it is planar, the whole brep goes to
            // IfcCurveBoundedPlane.FromBrep.
            if (brep.Faces[0].TryGetPlane(out pln, tol))
            {
                IfcCurveBoundedPlane boundedPlane = IfcCurveBoundedPlane.FromBrep(mModel, brep, tol, prevDef);
                IfcShapeRepresentation shp = new IfcShapeRepresentation(boundedPlane, prevDef);
                // The new shape object is not kept in a variable; the plate is passed to it as its
                // product.
                new IfcProductDefinitionShape(Name, Description, shp, this, prevDef);
            }
            else
            {
                // The number of edge curves decides the branch. Any count other than four or five
                // leaves halfLoop empty and ends in the face-set fallback.
                Curve[] segments = brep.DuplicateEdgeCurves(true);
                List<Curve> halfLoop = new List<Curve>(2);
                // Three edges add nothing, so a triangular brep always becomes a face set.
                if (segments.Length == 3) { }
                else if (segments.Length == 4)
                {
                    // When edges 0 and 2 are straight, edges 1 and 3 are the opposite pair that
                    // the spine runs between.
                    if (segments[0].IsLinear(tol) && segments[2].IsLinear(tol))
                    {
                        halfLoop.Add(segments[1]);
                        halfLoop.Add(segments[3].DuplicateCurve());
                    }
                    else if (segments[1].IsLinear(tol) && segments[3].IsLinear(tol))
                    {
                        halfLoop.Add(segments[0]);
                        halfLoop.Add(segments[2]);
                    }
                }
                else if (segments.Length == 5)
                {
                    // These two parallel lists hold only the straight edges, sorted by ascending
                    // length, with idxs giving each edge's position in segments.
                    List<double> lgV = new List<double>(5);
                    List<int> idxs = new List<int>(5);
                    int index, valIdx;
                    for (index = 0; index < 5; index++)
                    {
                        if (!segments[index].IsLinear(tol))
                            continue;
                        double v = segments[index].GetLength();
                        // Stops at the first stored length that is strictly greater, so equal
                        // lengths keep their input order. For example, lengths 3, 5, 3 at edges 0,
                        // 1, 2 give idxs 0, 2, 1.
                        for (valIdx = 0; valIdx < lgV.Count; valIdx++)
                        {
                            if (lgV[valIdx] > v)
                                break;
                        }
                        lgV.Insert(valIdx, v);
                        idxs.Insert(valIdx, index);
                    }

                    // Five degrees in radians, about 0.0873, is the tolerance for calling two edge
                    // directions parallel.
                    const double ang_max = 5.0 / 180.0 * System.Math.PI;
                    int i, jv;
                    Vector3d v1, v2;
                    // Candidates are tried from the shortest straight edge upward, and the first
                    // parallel match ends the search.
                    for (i = 0; i < idxs.Count; i++)
                    {
                        index = idxs[i];
                        // This is (index + 2) mod 5, the edge two steps further round the loop.
                        // For example, index 3 gives 0 and index 4 gives 1.
                        jv = (index < 3) ? index + 2 : index - 3;
                        v1 = segments[index].PointAtEnd - segments[index].PointAtStart;
                        v2 = segments[jv].PointAtEnd - segments[jv].PointAtStart;
                        // Each edge is compared by its chord from start to end. IsParallelTo
                        // returns 1 or -1 for same or opposite direction and 0 otherwise, so
                        // either direction counts as a match.
                        if (v1.IsParallelTo(v2, ang_max) != 0)
                        {
                            halfLoop.Add(segments[index]);
                            halfLoop.Add(segments[jv].DuplicateCurve());
                            break;
                        }
                        // This is (index + 3) mod 5, the other edge that does not touch this one.
                        // For example, index 1 gives 4 and index 3 gives 1. The partner edge is
                        // not itself checked for straightness.
                        jv = (index < 2) ? index + 3 : index - 2;
                        v2 = segments[jv].PointAtEnd - segments[jv].PointAtStart;
                        if (v1.IsParallelTo(v2, ang_max) != 0)
                        {
                            halfLoop.Add(segments[index]);
                            halfLoop.Add(segments[jv].DuplicateCurve());
                            break;
                        }
                    }
                }

                // Every path that did not collect exactly two curves falls back to a topology
                // representation of the whole brep.
                if (halfLoop.Count != 2)
                {
                    ConnectedFaceSetBrep faceSet = ConnectedFaceSetBrep.FromBrep(mModel, brep, tol, prevDef);
                    new IfcProductDefinitionShape(Name, Description, new IfcTopologyRepresentation(faceSet, "", prevDef), this, prevDef);
                }
                else
                {
                    // The second curve of the pair is reversed before both are passed to
                    // IfcSectionedSpine.
                    halfLoop[1].Reverse();
                    IfcSectionedSpine sctSpn = new IfcSectionedSpine(mModel, halfLoop, false, prevDef);
                    new IfcProductDefinitionShape(Name, Description, new IfcShapeRepresentation(sctSpn, prevDef), this, prevDef);
                }
            }
        }
        /// <summary>
        /// Boundary variant: a planar curve becomes a bounded plane. A non-planar curve gets a
        /// shape only when it is a four-segment polycurve with a straight opposite pair; otherwise
        /// the plate is left without a representation.
        /// </summary>
        internal IfcPlate(IfcProduct container, IfcPlateType plateType, Curve boundary, List<Plane> planes, double tol, List<int> prevDef) : base(container, plateType, null, prevDef)
        {
            Plane pln = Plane.WorldXY;
            if (boundary.TryGetPlane(out pln, tol))
            {
                IfcCurveBoundedPlane ep = IfcCurveBoundedPlane.FromCurve(mModel, boundary, tol, prevDef);
                IfcShapeRepresentation shp = new IfcShapeRepresentation(ep, prevDef);
                new IfcProductDefinitionShape(Name, Description, shp, this, prevDef);
            }
            else
            {
                PolyCurve asPoly = boundary as PolyCurve;
                // Straightness of the segments is tested at twice the given tolerance.
                double tol_L = 2.0 * tol;
                if (asPoly != null && asPoly.SegmentCount == 4)
                {
                    // Segments 0 and 2 straight means segments 1 and 3 form the spine pair;
                    // otherwise segments 1 and 3 are tested the other way round.
                    if (asPoly.SegmentCurve(0).IsLinear(tol_L) && asPoly.SegmentCurve(2).IsLinear(tol_L))
                    {
                        List<Curve> halfLoop = new List<Curve>(2);
                        halfLoop.Add(asPoly.SegmentCurve(1));
                        halfLoop.Add(asPoly.SegmentCurve(3).DuplicateCurve());
                        // When the four segments are traversed in order round a loop, segment 3
                        // runs back against segment 1, so reversing the copy points both the same
                        // way.
                        halfLoop[1].Reverse();
                        IfcSectionedSpine sctSpn = new IfcSectionedSpine(mModel, halfLoop, false, prevDef);
                        IfcShapeRepresentation shp = new IfcShapeRepresentation(sctSpn, prevDef);
                        new IfcProductDefinitionShape(Name, Description, shp, this, prevDef);
                    }
                    else if (asPoly.SegmentCurve(1).IsLinear(tol_L) && asPoly.SegmentCurve(3).IsLinear(tol_L))
                    {
                        List<Curve> halfLoop = new List<Curve>(2);
                        halfLoop.Add(asPoly.SegmentCurve(0));
                        halfLoop.Add(asPoly.SegmentCurve(2).DuplicateCurve());
                        halfLoop[1].Reverse();
                        IfcSectionedSpine sctSpn = new IfcSectionedSpine(mModel, halfLoop, false, prevDef);
                        IfcShapeRepresentation shp = new IfcShapeRepresentation(sctSpn, prevDef);
                        new IfcProductDefinitionShape(Name, Description, shp, this, prevDef);
                    }
                }
            }
        }
        public IfcPlate(IfcProduct container, IfcProductRepresentation representation) : base(container, representation, new List<int>()) { }
        internal IfcPlate(IfcProduct container, IfcRepresentationItem item, List<int> prevDef) : base(container, item, prevDef) { }
        internal IfcPlate(IfcProduct container, IfcPlateType plateType, IfcRepresentationItem item, List<int> prevDef) : base(container, plateType, null, item, prevDef) { }

        /// <summary>
        /// Starts from the parameterless constructor and fills every field from the split record,
        /// beginning at field 0.
        /// </summary>
        internal static IfcPlate Parse(String strDef)
        {
            IfcPlate plate = new IfcPlate();
            int iField = 0;

            ParsePlateFields(plate, UtilityIFC.Helper.Split(strDef), ref iField);

            return plate;
        }
        internal static void ParsePlateFields(IfcPlate plate, List<String> fields, ref int index)
        {
            IfcBuildingElement.parseFields(plate, fields, ref index);
            if (UtilityIFC.ModelData.ExportFlag != Schema.IFC2X3)
            {
                // Outside IFC2X3 the next field is always consumed. A value with a leading '.' has
                // its first and last characters cut, so ".X." becomes "X", and that name is passed
                // to Enum.Parse, which throws for an unknown name. Any other value leaves
                // NOTDEFINED.
                String field = fields[index++];
                if (field[0] == '.')
                    plate.predefinedType = (IfcPlateTypeEnum)Enum.Parse(typeof(IfcPlateTypeEnum), field.Substring(1, field.Length - 2));
            }
        }
        internal override String STPData()
        {
            // Under IFC2X3 only the base data is written. Otherwise, NOTDEFINED appends the token
            // looked up as 6051, and any other type appends its enum name between the tokens
            // looked up as 5656 and 8080.
            return (mModel.ExportFlag != Schema.IFC2X3) ? base.STPData() + ((predefinedType == IfcPlateTypeEnum.NOTDEFINED) ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + predefinedType.ToString() + ResourceStrings.LookupString(8080)) : base.STPData();
        }

        internal override List<Guid> BakeIntoDocument(double scale, Layer layer, bool obtainSolid, ref int cntr_rep)
        {
            // When mModel.BakePlates is false, nothing is baked and an empty list is returned.
            return !mModel.BakePlates ? new List<Guid>() : base.BakeIntoDocument(scale, layer, obtainSolid, ref cntr_rep);
        }
        internal override List<Guid> BakeRepresentation(IfcProductRepresentation representation, Transform transform, double argRounding, ObjectAttributes argAttr, bool isCoarse, ref int idPropCounter)
        {
            // Note the argument order: rounding comes before transform here, unlike in this
            // method's own parameter list.
            return DrawRepAsExtrusion(representation, argRounding, transform, argAttr, isCoarse, true, ref idPropCounter);
        }
    }
}
