using System;
using System.Collections.Generic;
using System.Linq;

using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    /// <summary>Parent class for all CSG primitives.</summary>
    /// ENTITY IfcCsgPrimitive3D
    ///    SUPERTYPE OF (ONEOF(IfcBlock,IfcRightCircularCone,
    ///    IfcRightCircularCylinder,IfcSphere))
    ///    SUBTYPE OF (IfcGeometricRepresentationItem);
    ///  Position : IfcAxis2Placement3D;
    /// END_ENTITY;
    public abstract class IfcCsgPrimitive3D : IfcGeometricRepresentationItem, IfcBooleanOperand, IfcCsgSelect, IfcInterface
    {
        private int position; // 3
        /// <summary>
        /// Resolved on every access from the shared entity table by the stored index. It is null if
        /// that entry is not an axis placement.
        /// </summary>
        internal IfcAxis2Placement3D AxisPlacement { get { return ModelContext.entitiez[position] as IfcAxis2Placement3D; } }

        /// <summary>Empty constructor.</summary>
        protected IfcCsgPrimitive3D() : base() { }

        /// <summary>Copy constructor.</summary> 
        protected IfcCsgPrimitive3D(IfcCsgPrimitive3D p) : base(p) { this.position = p.position; }

        /// <summary>Manually set all data fields.</summary> 
        /// <param name="m">Parent model.</param>
        /// <param name="pos">Position plane.</param>
        /// <param name="genData">Generation data.</param>
        protected IfcCsgPrimitive3D(STPModelData m, Plane pos, List<int> genData)
            : base(m, genData)
        {
            // The placement is created only for the listed model views. Any other view throws, so
            // nothing is built for it.
            switch(ModelContext.CurrentModelView)
            {
                case ModelView.Ifc4NotAssigned:
                case ModelView.If2x3NotAssigned:
                case ModelView.Ifc4DesignTransfer:
                    this.position = new IfcAxis2Placement3D(m, pos, genData).index;
                    break;
                default:
                    throw new Exception(DALSALIO.Properties.Resources.WarnExport + ModelContext.IFCModelView.ToString());
            } //switch
        } // constructor

        /// <summary>
        /// Inherited fields are read first. The position reference is then read at the current
        /// ipos, which moves forward by one.
        /// </summary>
        protected static void parseFields(IfcCsgPrimitive3D g, List<string> arrFields, ref int ipos)
        {
            IfcGeometricRepresentationItem.parseFields(g, arrFields, ref ipos);
            // 3
            g.position = UtilityIFC.Options.parseIntInt(arrFields[ipos++]);
        }

        internal override string STPData() { return base.STPData() + "," + UtilityIFC.Options.writeRef(this.position); }

        public override GeometryBase getGeom(bool precise) { return GetBrep(precise);}

        /// <summary>Retrieve a transform from the position object.</summary>
        /// <returns>Geometric transformation.</returns>
        internal Transform GetPlacementTransform() { return this.AxisPlacement.Transform; }

        /// <summary>Convert this entity to Rhino geometry and add it to the Rhino document.</summary>
        /// <param name="product">Indicates type of enclosing entity.</param>
        /// <param name="scale">Rhino model units (Document for 3dm file, if saved as IFC).</param>
        /// <param name="tr">Geometric transform associated with enclosing entity.</param>
        /// <param name="atts">ObjectAttributes to assign to this item.</param>
        internal override List<Guid> AddRhino(IfcProduct product,
            double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            Brep brep = GetBrep(true);
            if (brep == null) { ggBasic.printMessage(DALSALIO.Properties.Resources.Warn3dmSolid + ToString()); return new List<Guid>(); }
            // The enclosing transform is applied before scaling to document units. The order
            // matters whenever the transform has a translation.
            brep.Transform(tr);
            brep.Scale(scale);
            Guid id = RhinoDoc.ActiveDoc.Objects.AddBrep(brep, atts);
            // Guid.Empty means the document rejected the brep. In that case a warning is printed
            // and an empty list is returned.
            if (id != Guid.Empty) return new List<Guid>(new Guid[] { id });
            ggBasic.printMessage(DALSALIO.Properties.Resources.WarnImport3dmSolid + ToString()); return new List<Guid>();
        }

        /// <summary>Convert this entity to Rhino geometry and add it to the Rhino document.</summary>
        /// <param name="product">Indicates type of enclosing entity.</param>
        /// <param name="scale">Rhino model units (Document for 3dm file, if saved as IFC).</param>
        /// <param name="tr">Geometric transform associated with enclosing entity.</param>
        /// <param name="atts">ObjectAttributes to assign to this item.</param>
        internal override List<Guid> AddRhino(IfcProduct product,
            double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
        {
            Brep brep = GetBrep(true);
            if (brep == null) { ggBasic.printMessage(DALSALIO.Properties.Resources.Warn3dmSolid + ToString()); return new List<Guid>(); }
            brep.Transform(tr);
            // Scaling is left to the void-cutting overload, which gets the brep already
            // transformed.
            return AddRhino(brep, scale, atts, voids, forcedLayer, ref errorCount);
        } // method
    } // clas

} // namespace
