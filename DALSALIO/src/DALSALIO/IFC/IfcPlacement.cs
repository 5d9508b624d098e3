/*
 * Abstract base for placements: it holds the step id of the location point and leaves Plane to
 * subclasses. Subclass parsers call parseFields first and then read their own fields from the same
 * index. Each STPData appends its fields after the base output, so the field order is the same for
 * reading and writing. Origin derives from Location, and Transform derives from Plane.
 */
using System.Collections.Generic;

using Rhino.Geometry;

using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public abstract class IfcPlacement : IfcGeometricRepresentationItem
    {
        private int locationId;

        public abstract Plane Plane { get; }

        internal IfcCartesianPoint Location
        {
            get { return (IfcCartesianPoint)model.get(locationId); }
            set { locationId = value.StepId; }
        }

        internal Point3d Origin { get { return Location.Position3d; } }

        protected IfcPlacement(IfcPlacement o) : base(o) { locationId = o.locationId; }
        protected IfcPlacement() { }
        /// <summary>
        /// Without a given point, the location is the model's InstanceZero record.
        /// </summary>
        protected IfcPlacement(STPModelData m, List<int> genData) : base(m, genData) { locationId = m.InstanceZero.StepId; }
        protected IfcPlacement(IfcCartesianPoint p, List<int> genData) : base(p.model, genData) { locationId = p.StepId; }
        /// <summary>
        /// A 2D position always creates a new point record, whereas a 3D point goes through
        /// IfcCartesianPoint.GetOrCreate3d.
        /// </summary>
        protected IfcPlacement(STPModelData m, Point2d position, List<int> genData) : base(m, genData)
        {
            locationId = new IfcCartesianPoint(m, position, genData).StepId;
        }
        protected IfcPlacement(STPModelData m, Point3d pt, List<int> genData) : base(m, genData)
        {
            locationId = IfcCartesianPoint.GetOrCreate3d(m, pt, genData).StepId;
        }

        protected static void parseFields(IfcPlacement p, List<string> arrFields, ref int ipos)
        {
            IfcGeometricRepresentationItem.parseFields(p, arrFields, ref ipos);
            p.locationId = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
        }

        public Transform Transform
        {
            // Built by ChangeBasis from this placement's Plane and world XY, so it is recomputed
            // from the current Plane on every read.
            get { return Rhino.Geometry.Transform.ChangeBasis(Plane, Rhino.Geometry.Plane.WorldXY); }
        }

        internal override string STPData()
        {
            return base.STPData() + "," + UtilityIFC.Options.FormatRefValue(locationId);
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, expand || locationId > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);

            if (locationId > 0)
                Location.RequestRootNode(node, false);
        }
    }
}
