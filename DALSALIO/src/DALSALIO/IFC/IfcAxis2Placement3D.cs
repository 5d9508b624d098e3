/*
 * Models a 3D axis placement: the inherited location plus optional axis and reference-direction
 * step ids. The Plane constructor records only directions that differ from world Z and X. STPData
 * writes unset ids as "$", and Parse and ReadFields read them back in the same order. The Plane
 * property rebuilds a Rhino plane from these ids, using world axes as defaults.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public class IfcAxis2Placement3D : IfcPlacement, IfcAxis2Placement, IfcInterface
    {
        internal static new string TypeKeyword = "IFCAXIS2PLACEMENT3D";

        public override string KeyWord { get { return TypeKeyword; } }

        private int axisId;
        /// <summary>
        /// Assigning null clears the id to zero, which Plane reads as world Z and STPData writes as
        /// "$".
        /// </summary>
        internal IfcDirection Axis { get { return model.get(axisId) as IfcDirection; } set { axisId = value == null ? 0 : value.StepId; } }

        private int refDirectionId;
        internal IfcDirection RefDirection { get { return model.get(refDirectionId) as IfcDirection; } set { refDirectionId = value == null ? 0 : value.StepId; } }

        internal IfcAxis2Placement3D() : base() { }
        internal IfcAxis2Placement3D(IfcAxis2Placement3D a) : base((IfcPlacement)a)
        {
            axisId = a.axisId;
            refDirectionId = a.refDirectionId;
        }
        public IfcAxis2Placement3D(STPModelData m, Plane plane) : this(m, plane, new List<int>()) { }
        /// <summary>
        /// Either direction may be null and is then left unset, so this constructor can set one
        /// direction without the other.
        /// </summary>
        public IfcAxis2Placement3D(IfcCartesianPoint p, IfcDirection axis, IfcDirection refDirection) : base(p, new List<int>())
        {
            this.axisId = axis == null ? 0 : axis.StepId;
            this.refDirectionId = refDirection == null ? 0 : refDirection.StepId;
        }

        internal IfcAxis2Placement3D(STPModelData a, List<int> b) : base(a, b) { }

        internal IfcAxis2Placement3D(STPModelData a, Plane b, List<int> c) : base(a, b.Origin, c)
        {
            // The tolerance is 0.1 degree (pi/1800 radians); IsParallelTo returns 1 only for
            // parallel vectors of the same sense, so a flipped axis counts as different.
            double tol = Math.PI / 1800;

            Vector3d axis = b.ZAxis;
            // A tilted or flipped normal stores both the axis and the reference direction.
            if (axis.IsParallelTo(Vector3d.ZAxis, tol) != 1)
            {
                axisId = IfcDirection.FindOrCreate(a, b.ZAxis, c).StepId;
                refDirectionId = IfcDirection.FindOrCreate(a, b.XAxis, c).StepId;
            }
            else if (b.XAxis.IsParallelTo(Vector3d.XAxis, tol) != 1)
            {
                // When the normal lies along world Z but X is rotated, the reference direction is
                // stored and the axis is filled in as well, from the model's shared ZAxis or a new
                // (0,0,1). For example, a plane turned 90 degrees about Z stores X = (0,1,0). When
                // both axes match world axes, neither id is set.
                refDirectionId = IfcDirection.FindOrCreate(a, b.XAxis, c).StepId;
                axisId = a.ZAxis == null ? new IfcDirection(a, new Vector3d(0, 0, 1), c).StepId : a.ZAxis.StepId;
            }
        }

        internal IfcAxis2Placement3D(STPModelData a, Point3d b, List<int> c) : base(a, b, c) { }

        internal static IfcAxis2Placement3D Parse(string strDef)
        {
            IfcAxis2Placement3D myPlacement = new IfcAxis2Placement3D();

            int ipos = 0;
            ReadFields(myPlacement, UtilityIFC.Options.Split(strDef), ref ipos);

            return myPlacement;
        }

        internal static void ReadFields(IfcAxis2Placement3D a, List<string> b, ref int ipos)
        {
            IfcPlacement.parseFields(a, b, ref ipos);
            a.axisId = UtilityIFC.Options.ParseRefValue(b[ipos++]);
            a.refDirectionId = UtilityIFC.Options.ParseRefValue(b[ipos++]);
        }

        internal override string STPData()
        {
            if (model.SPWriter)
                return "";

            string str = base.STPData();
            // Unset ids are written as "$" rather than passed to FormatRefValue.
            str += "," + (axisId > 0 ? UtilityIFC.Options.FormatRefValue(axisId) : "$");
            str += "," + (refDirectionId > 0 ? UtilityIFC.Options.FormatRefValue(refDirectionId) : "$");

            return str;
        }

        public override bool Destruct(bool children)
        {
            // The placement model.WorldCoordinateSystem is never destroyed; Destruct reports false for it.
            if (StepId == model.WorldCoordinateSystem.StepId)
                return false;

            return base.Destruct(children);
        }

        public override Plane Plane
        {
            get
            {
                // The placements WorldCoordinateSystem and XYPlacement always give world XY, whatever their stored fields
                // hold.
                if (StepId == model.WorldCoordinateSystem.StepId)
                    return Plane.WorldXY;

                IfcAxis2Placement3D xyPlacement = model.XYPlacement;
                if (xyPlacement != null && StepId == xyPlacement.StepId)
                    return Plane.WorldXY;

                // Ids that are unset, or that resolve to null, fall back to world Z and X.
                Point3d loc = Origin;
                Vector3d zAxis = Vector3d.ZAxis;
                Vector3d xAxis = Vector3d.XAxis;
                if (axisId > 0)
                {
                    IfcDirection a = (IfcDirection)model.get(axisId);
                    if (a != null)
                        zAxis = a.DirectionVector;
                }
                if (refDirectionId > 0)
                {
                    IfcDirection a = (IfcDirection)model.get(refDirectionId);
                    if (a != null)
                        xAxis = a.DirectionVector;
                }

                // Y = Z × X; with axis (0,0,1) and reference (0,1,0) this gives Y = (-1,0,0). The
                // plane keeps the reference direction as its X axis, and its normal becomes the
                // axis with any part along X removed.
                Vector3d yAxis = Vector3d.CrossProduct(zAxis, xAxis);

                Plane plane = new Plane(loc, xAxis, yAxis);

                return plane;
            }
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, expand || axisId > 0 || refDirectionId > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);

            if (axisId > 0)
                model.get(axisId).RequestRootNode(node, false);

            if (refDirectionId > 0)
                model.get(refDirectionId).RequestRootNode(node, false);
        }
    }
}
