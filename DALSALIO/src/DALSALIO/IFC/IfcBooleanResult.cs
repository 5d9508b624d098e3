using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;

using Rhino.Geometry;
using Intersect = Rhino.Geometry.Intersect;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    public class IfcBooleanResult : IfcGeometricRepresentationItem, IfcBooleanOperand, IfcCsgSelect, IfcInterface
    {
        internal static string BooleanResultKeyWord = "IFCBOOLEANRESULT";
        public override string KeyWord { get { return BooleanResultKeyWord; } }

        private IfcBooleanOperator op; // 2.
        internal IfcBooleanOperator Operator { get { return op; } }

        private int firstOperand; // 3
        private int secondOperand; // 4

        /// <summary>
        /// These resolve by index in the global entity table. They are null if the entity there is
        /// not an operand.
        /// </summary>
        internal IfcBooleanOperand FirstOperand { get { return ModelContext.entitiez[this.firstOperand] as IfcBooleanOperand; } }
        internal IfcBooleanOperand SecondOperand { get { return ModelContext.entitiez[this.secondOperand] as IfcBooleanOperand; } }

        private Brep brepOut;

        /// <summary>Empty constructor for STP parser.</summary>
        internal IfcBooleanResult() : base() { }

        /// <summary>Copy constructor.</summary>
        /// <param name="b">IfcBooleanResult to copy.</param>
        internal IfcBooleanResult(IfcBooleanResult b) : base(b) { this.op = b.op; this.firstOperand = b.firstOperand; this.secondOperand = b.secondOperand; }

        /// <summary>Manual constructor C#.</summary>
        /// <param name="op">Boolean operation</param>
        /// <param name="first">First operand.</param>
        /// <param name="second">Second operand.</param>
        public IfcBooleanResult(IfcBooleanOperator op, IfcBooleanOperand first, IfcBooleanOperand second) : this(op, first, second, new List<int>()) { }

        /// <summary>
        /// Both operands must already be registered in the model, since only their indices are
        /// kept. The result belongs to the first operand's model.
        /// </summary>
        internal IfcBooleanResult(IfcBooleanOperator o, IfcBooleanOperand o1, IfcBooleanOperand o2, List<int> g) : base(o1.Model, g)
        { this.op = o; this.firstOperand = o1.Index; this.secondOperand = o2.Index; }

        /// <summary>
        /// Field order follows the file record: inherited fields, then the operator as an
        /// enumeration token such as .DIFFERENCE. with the dots removed, then two entity
        /// references.
        /// </summary>
        internal static void ParseBooleanFields(IfcBooleanResult b, List<string> arrFields, ref int ipos)
        {
            IfcGeometricRepresentationItem.parseFields(b, arrFields, ref ipos);
            // 2
            b.op = (IfcBooleanOperator)Enum.Parse(typeof(IfcBooleanOperator), arrFields[ipos++].Replace(".", ""));
            // 3
            b.firstOperand = UtilityIFC.Options.parseIntInt(arrFields[ipos++]);
            // 4
            b.secondOperand = UtilityIFC.Options.parseIntInt(arrFields[ipos++]);
        }

        /// <summary>Parse STP file data and return the correct object type.</summary>
        /// <param name="strDef">STP file line.</param>
        internal static IfcBooleanResult Parse(string strDef)
        {
            IfcBooleanResult b = new IfcBooleanResult();
            int ipos = 0;
            ParseBooleanFields(b, UtilityIFC.Options.parseFields(strDef), ref ipos);
            return b;
        }

        internal override string STPData()
        {
            // The operator is written back between dots so the parse above can read it again.
            return base.STPData() + ",." + this.op.ToString() + ".," +
                UtilityIFC.Options.writeRef(this.firstOperand) + "," + UtilityIFC.Options.writeRef(this.secondOperand);
        }

        public override Rhino.Geometry.BoundingBox GetBoundingBox(bool accurate)
        {
            // The rough box for a difference is just the first operand's box, since subtracting
            // can only shrink it. Union and intersection use both boxes together, which may be
            // larger than the real result.
            if (accurate == true) return base.GetBoundingBox(accurate);
            if (this.op == IfcBooleanOperator.DIFFERENCE) return FirstOperand.GetBoundingBox(false);
            Rhino.Geometry.BoundingBox bbox = FirstOperand.GetBoundingBox(false);
            bbox.Union(SecondOperand.GetBoundingBox(false));
            return bbox;
        }

        public override GeometryBase getGeom(bool precise) { return GetBrep(precise); }

        public override Brep GetBrep(bool precise)
        {
            // The first computed result is cached and a copy is always returned, so callers can
            // transform it without changing the cache. Changing the operands or the operator
            // afterwards does not refresh the cache.
            if (this.brepOut != null) return this.brepOut.DuplicateBrep(); // Cache so no recalculation.
            var first = FirstOperand;
            var second = SecondOperand;
            if (first == null || second == null) return null;
            Brep brep1 = first.GetBrep(true);
            if (brep1 == null) return null;
            if (brep1.SolidOrientation == BrepSolidOrientation.Inward) brep1.Flip();

            double tol = ModelContext.Tolerance;
            IfcHalfSpaceSolid halfSpace = second as IfcHalfSpaceSolid;
            if (halfSpace != null)
            {
                if (op == IfcBooleanOperator.DIFFERENCE)
                {
                    // A half-space operand is handled only for difference, by splitting the first
                    // solid. For any other operator a warning is printed and the first solid is
                    // returned unchanged.
                    Brep brepx2 = halfSpace.SplitBrep(brep1, ModelContext.Tolerance);
                    this.brepOut = brepx2; return this.brepOut.DuplicateBrep();
                }
                ggBasic.printMessage(DALSALIO.Properties.Resources.WarnBrepOp + this.index);
                return brep1;
            }
            Brep brep2 = second.GetBrep(precise);
            // If the second operand has no geometry, the first solid is returned as is and nothing
            // is cached.
            if (brep2 == null) return brep1;
            if (brep2.SolidOrientation == BrepSolidOrientation.Inward) brep2.Flip();

            if (op == IfcBooleanOperator.DIFFERENCE)
            {
                // Rhino CreateBooleanDifference can produce tapering subtraction at common top & bottom plane, even if the plane is identical.
                // Check that at the common ends, the two extrusion axes, which we know have to be parallel, are perpendiculr to the planar caps.
                // If so, scale to "kidnap" the face of the cap, forcing the solid into a regular column.
                if (precise == true)
                {
                    BoundingBox bboxFirst = brep1.GetBoundingBox(true);
                    BoundingBox bboxSecond = brep2.GetBoundingBox(true);
                    double diff;
                    Curve plane;  List<Curve> plane2; Vector3d normal;
                    // Check if bottom to not tapering.
                    diff = Math.Abs(bboxFirst.Min.Z - bboxSecond.Min.Z);
                    if (diff < tol)
                    {
                        plane = null; plane2 = new List<Curve>(); normal = Vector3d.Unset;
                        if (SurfaceIntersectionCommands.getOuterWire(brep2, ref plane, plane2, ref normal, tol) == true &&
                            normal.IsParallelTo(Vector3d.ZAxis, RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) != 0)
                            brep2.Transform(Transform.Scale(new Plane(bboxSecond.Max, Vector3d.ZAxis), 1, 1, 2));
                    } //if

                    // Check if top to not tapering.
                    diff = Math.Abs(bboxFirst.Max.Z - bboxSecond.Max.Z);
                    if (diff < tol)
                    {
                        plane = null; plane2 = new List<Curve>(); normal = Vector3d.Unset;
                        if (SurfaceIntersectionCommands.getOuterWire(brep2, ref plane, plane2, ref normal, tol) == true &&
                            normal.IsParallelTo(Vector3d.ZAxis, RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) != 0)
                            brep2.Transform(Transform.Scale(new Plane(bboxSecond.Min, Vector3d.ZAxis), 1, 1, 2));
                    } //if
                }

                Brep[] brepx = Brep.CreateBooleanDifference(brep1, brep2, ModelContext.Tolerance);
                // When a difference or intersection gives nothing, a warning is printed and the
                // uncut first solid is returned uncached.
                if (brepx == null || brepx.Length < 1) { ggBasic.printMessage(DALSALIO.Properties.Resources.WarnNoBrepOp + this.index); return brep1; }
                this.brepOut = brepx[0];
                // When the difference gives several pieces, the result is the piece whose box
                // centre is nearest the centre of the first operand's box. Ties keep the earlier
                // piece.
                if (brepx.Length > 1)
                {
                    BoundingBox bbox = brep1.GetBoundingBox(true); // Center.
                    this.brepOut = brepx[0]; BoundingBox box = this.brepOut.GetBoundingBox(true);
                    double dist = box.Center.DistanceTo(bbox.Center);
                    foreach (Brep b in brepx)
                    {
                        box = b.GetBoundingBox(true);
                        double distx = box.Center.DistanceTo(bbox.Center);
                        if (distx < dist) { dist = distx; this.brepOut = b; }
                    } // foreach
                }
                // The cache stores the brep with its kinky faces already split, so cached copies
                // and fresh results match.
                this.brepOut.Faces.SplitKinkyFaces();
                return this.brepOut.DuplicateBrep();
            }

            if (op == IfcBooleanOperator.INTERSECTION)
            {
                Brep[] brepx = Brep.CreateBooleanIntersection(new Brep[] { brep1 }, new Brep[] { brep2 }, ModelContext.Tolerance);
                if (brepx == null || brepx.Length < 1) { ggBasic.printMessage(DALSALIO.Properties.Resources.WarnNoBrepOp + this.index); return brep1; }
                this.brepOut = brepx[0];
                return this.brepOut.DuplicateBrep();
            }
            if (op == IfcBooleanOperator.UNION)
            {
                Brep[] brepx = Brep.CreateBooleanUnion(new Brep[] { brep1, brep2 }, ModelContext.Tolerance);
                // An empty union prints a warning and returns the first solid uncached.
                if (brepx == null || brepx.Length < 1) { ggBasic.printMessage(DALSALIO.Properties.Resources.WarnNoBrepOp + this.index); return brep1; }
                this.brepOut = brepx[0];
                return this.brepOut.DuplicateBrep();
            }
            // Reached only for an operator value other than the three handled above.
            return null;
        }

        /// <summary>Convert this entity to Rhino geometry and add it to the Rhino document.</summary>
        /// <param name="product">Indicates type of enclosing entity.</param>
        /// <param name="scale">Rhino model units (Document for 3dm file, if saved as IFC).</param>
        /// <param name="tr">Geometric transform associated with enclosing entity.</param>
        /// <param name="atts">ObjectAttributes to assign to this item.</param>
        internal override List<Guid> AddRhino(IfcProduct product,
            double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
        {
            // With voids the solid goes through the void-cutting path. Without voids it goes
            // through the extrusion-first path.
            if (voids != null && voids.Count > 0)
            {
                Brep brep1 = GetBrep(true);
                if (brep1 == null) { ggBasic.printMessage(DALSALIO.Properties.Resources.Warn3dmSolid + ToString()); return new List<Guid>(); }
                brep1.Transform(tr);
                return AddRhino(brep1, scale, atts, voids, forcedLayer, ref errorCount);
            }
            return AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);  
        } // method

        /// <summary>Convert this entity to Rhino geometry and add it to the Rhino document.</summary>
        /// <param name="product">Indicates type of enclosing entity.</param>
        /// <param name="scale">Rhino model units (Document for 3dm file, if saved as IFC).</param>
        /// <param name="tr">Geometric transform associated with enclosing entity.</param>
        /// <param name="atts">ObjectAttributes to assign to this item.</param>
        internal override List<Guid> AddRhino(IfcProduct product,
            double scale, Transform tr, Rhino.DocObjects.ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            // CreateExtrusion always returns null as written, so this always falls through to the
            // brep path.
            Extrusion extrusion = CreateExtrusion();
            if (extrusion != null)
            {
                extrusion.Scale(scale);
                extrusion.Transform(tr);
                Guid id = RhinoDoc.ActiveDoc.Objects.AddExtrusion(extrusion, atts);
                if (id != Guid.Empty) return new List<Guid>(new Guid[] { id });
            }

            // Brep is straightforward.
            Brep brep = GetBrep(true);
            if (brep == null) { ggBasic.printMessage(DALSALIO.Properties.Resources.Warn3dmSolid + ToString()); return new List<Guid>(); }
            brep.Transform(tr);
            // Here the transform is applied before scaling, while the extrusion path above scales
            // first.
            brep.Scale(scale);
            Guid brepid = RhinoDoc.ActiveDoc.Objects.AddBrep(brep, atts);
            if (brepid != Guid.Empty) return new List<Guid>(new Guid[] { brepid });
            ggBasic.printMessage(DALSALIO.Properties.Resources.WarnImport3dmSolid + ToString());
            return new List<Guid>();
        } // method

        internal Extrusion CreateExtrusion()
        {
            if (this.op != IfcBooleanOperator.DIFFERENCE) return null;
            var first = FirstOperand;
            var second = SecondOperand;
            var secondHalfSpace = second as IfcHalfSpaceSolid;
            if (secondHalfSpace == null) return null;
            secondHalfSpace.GetPlane();
            // Use hardwired IFC Extruded Area Parameters.
            var extrudedArea = first as IfcExtrudedAreaSolid;
            Extrusion extrusion = null;
            if ( extrudedArea != null && !(extrudedArea is IfcExtrudedAreaSolidTapered))
            {
                extrusion = extrudedArea.BuildExtrusion(1, Transform.Identity);
            }
            else
            {
                var booleanResult = first as IfcBooleanResult;
                // Get original non-tapered ExtrudedAreaSolid.
                if (booleanResult != null && booleanResult.Operator == IfcBooleanOperator.DIFFERENCE)
                {
                    extrudedArea = booleanResult.FirstOperand as IfcExtrudedAreaSolid;
                    secondHalfSpace = booleanResult.SecondOperand as IfcHalfSpaceSolid;
                    if (extrudedArea != null && !(extrudedArea is IfcExtrudedAreaSolidTapered) && secondHalfSpace != null)
                    {
                        extrusion = extrudedArea.BuildExtrusion(1, Transform.Identity);
                        secondHalfSpace.GetPlane();
	                }
                }
            } //if
            if (extrusion == null) return null;
            return null;
        } // method

        public override void SetAtts(Rhino.DocObjects.ObjectAttributes atts)
        {
            base.SetAtts(atts);
            // Only the first operand receives the attributes, because it carries the visible body
            // and the second only cuts it.
            this.FirstOperand.SetAtts(atts);
        } // method

        /// <summary>Called by another into half space solids function for selectively constructing tapered solids.</summary>
        /// <param name="leftOvers">Collects the second operands of the differences passed through.</param>
        /// <returns>Return the swept area solid, if one is embedded.</returns>
        internal IfcSweptAreaSolid FindSweptAreaSolid(List<IfcBooleanOperand> leftOvers)
        {
            // Walks down a chain of differences through the first operands, adding each second
            // operand to leftOvers from the outermost inward. The result is null if a
            // non-difference or a non-swept operand is found first.
            if (this.op != IfcBooleanOperator.DIFFERENCE) return null;
            IfcBooleanOperand op2 = this.SecondOperand;
            if (op2 != null) leftOvers.Add(op2);

            // First operand will have to be either an extruded area solid, or a boolean solid, so use the recursive call.
            IfcBooleanOperand op1 = this.FirstOperand;
            IfcSweptAreaSolid extru = op1 as IfcSweptAreaSolid;
            if (extru != null) return extru;
            IfcBooleanResult bres = op1 as IfcBooleanResult;
            return bres == null ? null : bres.FindSweptAreaSolid(leftOvers);
        } // method

        public override void RequestRootNode(Forms.TreeNodeBase node, bool expand)
        {
            // Boolean result nodes are always expanded, whatever the caller asks for.
            base.RequestRootNode(node, true);
        } // method

        public override void RequestNodes(Forms.TreeViewStrategy treeView, Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // 3
            ModelContext.entitiez[this.firstOperand].RequestRootNode(node, false);
            // 4 
            ModelContext.entitiez[this.secondOperand].RequestRootNode(node, false);
        } // method
    } // class
}
