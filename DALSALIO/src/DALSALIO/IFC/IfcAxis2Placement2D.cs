/*
 * Models a 2D axis placement: the inherited location plus an optional reference-direction step id.
 * ReadFields takes the base fields and then the reference direction, in the same order that
 * STPData writes them. DirectionVector and RefDirection resolve the id through the model, and
 * Plane turns it into a plane in the XY frame. The tree view lists the direction when one is set.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public class IfcAxis2Placement2D : IfcPlacement, IfcAxis2Placement, IfcInterface
    {
        internal new static string TypeKeyword = "IFCAXIS2PLACEMENT2D";

        public override string KeyWord { get { return TypeKeyword; } }

        /// <summary>
        /// Zero or less means no reference direction; DirectionVector then gives world X.
        /// </summary>
        private int refDirectionId;
        internal IfcDirection RefDirection { get { return model.get(refDirectionId) as IfcDirection; } }

        internal Vector3d DirectionVector
        {
            get
            {
                if (refDirectionId <= 0)
                    return Vector3d.XAxis;

                return (model.get(refDirectionId) as IfcDirection).DirectionVector;
            }
        }

        internal IfcAxis2Placement2D() : base() { }
        internal IfcAxis2Placement2D(IfcAxis2Placement2D a) : base((IfcPlacement)a) { refDirectionId = a.refDirectionId; }

        /// <summary>
        /// Uses the model's shared direction XAxis, and creates a (1,0,0) direction only when that is
        /// null.
        /// </summary>
        internal IfcAxis2Placement2D(STPModelData a, List<int> b) : base(a, b) { refDirectionId = (a.XAxis ?? new IfcDirection(a, new Vector3d(1, 0, 0), b)).StepId; }

        internal IfcAxis2Placement2D(STPModelData a, Point2d b, List<int> c) : base(a, b, c) { }
        internal IfcAxis2Placement2D(STPModelData a, Point2d b, Vector2d c, List<int> d) : base(a, b, d)
        {
            // A zero-length vector, or one within 0.1 degree (pi/1800) of world X, stores no
            // direction and so reads back as world X; (1, 0.001) is about 0.057 degrees off and is
            // skipped. An opposite vector such as (-1, 0) is not parallel in the same sense, so it
            // is stored.
            if (c.Length <= 0)
                return;

            if (new Vector3d(c.X, c.Y, 0).IsParallelTo(Vector3d.XAxis, Math.PI / 1800) == 1)
                return;

            refDirectionId = new IfcDirection(a, c, d).StepId;
        }

        internal override string STPData()
        {
            // When model.SPWriter is set, the record writes no field text.
            if (model.SPWriter)
                return "";

            string str = base.STPData();
            str += "," + UtilityIFC.Options.FormatRefValue(refDirectionId);
            return str;
        }

        internal static IfcAxis2Placement2D Parse(string strDef)
        {
            IfcAxis2Placement2D myPlacement = new IfcAxis2Placement2D();

            int ipos = 0;
            ReadFields(myPlacement, UtilityIFC.Options.Split(strDef), ref ipos);

            return myPlacement;
        }

        internal static void ReadFields(IfcAxis2Placement2D a, List<string> b, ref int ipos)
        {
            parseFields(a, b, ref ipos);
            a.refDirectionId = UtilityIFC.Options.ParseRefValue(b[ipos++]);
        }

        public override Plane Plane
        {
            get
            {
                Point3d loc = Origin;
                Vector3d xaxis = DirectionVector;
                // Y is Z × X, a quarter turn counter-clockwise from the direction; for X = (0,1,0)
                // it gives (-1,0,0).
                Vector3d yaxis = Vector3d.CrossProduct(Vector3d.ZAxis, xaxis);

                return new Plane(loc, xaxis, yaxis);
            }
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, expand || refDirectionId > 0 || refDirectionId > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);

            if (refDirectionId > 0)
                model.get(refDirectionId).RequestRootNode(node, false);
        }
    }
}
