/*
 * Builds a Rhino Brep for a face bounded by loops that lie on a basis surface. getBrep picks the
 * outer boundary curve and collects the other bounds as trim curves. For a plane it makes planar
 * Breps from all the curves. For any other surface it splits the basis surface Brep with the trims
 * and keeps the piece nearest the outer boundary. Parsing is delegated to IfcFaceSurface, and
 * STPData writes the record only when model.ExportFlag is non-zero.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcAdvancedFace : IfcFaceSurface
    {
        internal static new string TypeKeyword = "IFCADVANCEDFACE";

        public override string KeyWord { get { return TypeKeyword; } }

        internal IfcAdvancedFace() : base() { }
        internal IfcAdvancedFace(IfcAdvancedFace i) : base(i) { }
        public IfcAdvancedFace(IfcFaceOuterBound outer, IfcSurface f, bool sense) : base(outer, f, sense, new List<int>()) { }
        public IfcAdvancedFace(IfcFaceOuterBound outer, IfcFaceBound inner, IfcSurface f, bool sense) : base(outer, inner, f, sense, new List<int>()) { }
        internal IfcAdvancedFace(IfcFaceOuterBound bound, IfcSurface f, bool sense, List<int> genData) : base(bound, f, sense, genData) { }
        internal IfcAdvancedFace(List<IfcFaceBound> bounds, IfcSurface f, bool sense, List<int> genData) : base(bounds, f, sense, genData) { }

        internal override Brep getBrep()
        {
            IfcSurface fs = model.get(mSurfaceId) as IfcSurface;

            if (fs == null)
                return null;

            List<Curve> bcs = new List<Curve>();

            Curve c = null;

            IfcFaceOuterBound outer = null;
            // Outer bounds supply c, and a later outer bound replaces an earlier one; every other
            // bound becomes a trim curve in bcs.
            foreach (IfcFaceBound fb in Bounds)
            {
                IfcFaceOuterBound ob = fb as IfcFaceOuterBound;
                if (ob != null)
                {
                    outer = ob;
                    c = outer.getCurve();
                }
                else
                    bcs.Add(fb.getCurve());
            }

            // Without an outer bound, the inner bound with the largest bounding-box diagonal is
            // promoted to outer and removed from the trims; for diagonals 3, 7 and 5 the curve at
            // index 1 is chosen.
            if (c == null)
            {
                int mi = 0;
                BoundingBox bb = bcs[0].GetBoundingBox(true);
                double md = bb.Diagonal.Length;

                for (int i = 1; i < bcs.Count; i++)
                {
                    BoundingBox tb = bcs[i].GetBoundingBox(true);
                    if (tb.Diagonal.Length > md)
                    {
                        md = tb.Diagonal.Length;
                        mi = i;
                    }
                }

                c = bcs[mi];
                bcs.RemoveAt(mi);
            }
            else
            {
                IfcLoop l = outer.Bound;
                IfcEdgeLoop el = l as IfcEdgeLoop;
                if (el != null)
                {
                    List<IfcOrientedEdge> oes = el.GetOrientedEdges();
                    // A loop of exactly two oriented edges that use the same edge in opposite
                    // senses runs out along one edge and back, so its curve is dropped and does
                    // not trim the face.
                    if (oes.Count == 2 && oes[0].EdgeRef == oes[1].EdgeRef && oes[0].Sense != oes[1].Sense)
                        c = null;
                }
            }

            IfcPlane plane = fs as IfcPlane;
            if (plane != null)
            {
                bcs.Add(c);

                // The active document's absolute tolerance is set to model.Tolerance around the
                // planar build and then put back to its earlier value.
                double tol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
                Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance = model.Tolerance;
                Brep[] bss = Brep.CreatePlanarBreps(bcs);
                Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance = tol;
                // No result gives null, one piece is returned as is, and several pieces are merged
                // into one Brep at model.Tolerance.
                if (bss == null || bss.Length < 1)
                    return null;
                else if (bss.Length == 1)
                    return bss[0];
                else
                    return Brep.MergeBreps(bss, model.Tolerance);
            }

            Brep bsp = fs.getBrep();

            if (bsp == null)
            {
                ggBasic.printMessage("IfcAdvanced face: failed to get basis surface brep:" + fs.ToString());
                return null;
            }

            // If the outer curve's box diagonal matches the basis surface's within
            // model.Tolerance, the curve is taken as the surface's own edge and not added as a
            // trim; for example, diagonals 10.0 and 10.0000001 with tolerance 0.001 skip it. ebb
            // stays Empty when there is no outer curve.
            BoundingBox bsbb = bsp.GetBoundingBox(true);
            BoundingBox ebb = BoundingBox.Empty;
            if (c != null)
            {
                ebb = c.GetBoundingBox(true);
                if (Math.Abs(bsbb.Diagonal.Length - ebb.Diagonal.Length) > model.Tolerance)
                    bcs.Add(c);
            }

            if (bcs.Count > 0)
            {
                // IfcSurfaceOfRevolution and IfcAxis1Placement are used here as they stand; every trim curve
                // is moved 500 units along the unit direction from the revolution axis to the
                // surface box centre before splitting.
                IfcSurfaceOfRevolution rev = fs as IfcSurfaceOfRevolution;

                if (rev != null)
                {
                    IfcAxis1Placement axis = rev.GetAxis();
                    Line l = axis.AxisLine();
                    l.Transform(rev.GetPlacementTransform());
                    Vector3d dir = bsbb.Center - l.ClosestPoint(bsbb.Center, false);
                    dir.Unitize();

                    foreach (Curve bc in bcs)
                        bc.Translate(-500.0 * dir);
                }

                // Only the first face of the basis Brep is split.
                Brep f = bsp.Faces[0].Split(bcs, model.Tolerance);
                if (f != null && f.IsValid)
                {
                    Brep rf = f.Faces[0].DuplicateFace(true);
                    BoundingBox bb = rf.GetBoundingBox(true);
                    double m = ebb.Center.DistanceTo(bb.Center);
                    for (int i = 1; i < f.Faces.Count; i++)
                    {
                        Brep tf = f.Faces[i].DuplicateFace(true);
                        BoundingBox tb = tf.GetBoundingBox(true);
                        double d = tb.Center.DistanceTo(ebb.Center);
                        if (d < m)
                        {
                            m = d;
                            rf = tf;
                        }
                    }
                    return rf;
                }
            }
            // With no trims, or when the split fails or gives an invalid Brep, the untrimmed basis
            // surface Brep is returned.
            return bsp;
        }

        /// <summary>
        /// Reads a single record; Split splits it into fields, and the face fields are filled by
        /// IfcFaceSurface.bgm.
        /// </summary>
        internal static IfcAdvancedFace Parse(string strDef)
        {
            IfcAdvancedFace myPlacement = new IfcAdvancedFace();

            int ipos = 0;
            parseFields(myPlacement, UtilityIFC.Options.Split(strDef), ref ipos);

            return myPlacement;
        }

        internal static void parseFields(IfcAdvancedFace f, List<string> arrFields, ref int ipos)
        {
            IfcFaceSurface.parseFields(f, arrFields, ref ipos);
        }

        internal class BrepTopo
        {
            internal List<int> VertexIds = new List<int>();
            internal List<int> EdgeIds = new List<int>();
            internal Geometry.NodeOctTree SpatialIndex = new Geometry.NodeOctTree(1.0E-6);
        }

        internal override string STPData()
        {
            // When model.ExportFlag is zero, the record contributes no field text.
            if (model.ExportFlag != 0)
                return base.STPData();

            return "";
        }
    }
}
