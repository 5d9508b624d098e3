/*
 * Models IFC point lists that hold many coordinates in one entity, with a 2D and a 3D variant over
 * a shared abstract base. The base exposes the points as Point3d for bounding boxes, and the 2D
 * variant lifts each point to z 0. Each variant is filled either by Parse from a coordinate-list
 * string or from caller data through its constructors. STPData writes each variant back as a
 * nested list of points. Points2d and Points3d hand out fresh lists, while the copy constructors
 * and the array constructors keep a reference to the given array.
 */
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;

using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public abstract class IfcCartesianPointList : IfcGeometricRepresentationItem
    {
        internal abstract List<Point3d> PointList { get; }

        protected IfcCartesianPointList()
        {
        }

        protected IfcCartesianPointList(IfcCartesianPointList o)
            : base(o)
        {
        }

        protected IfcCartesianPointList(STPModelData m, List<int> genData)
            : base(m, genData)
        {
        }

		public override BoundingBox GetBoundingBox(bool accurate)
        {
            // The box is built over PointList, so a 2D list gets a flat box at z 0.
            return new BoundingBox(this.PointList);
        }
    }

    public class IfcCartesianPointList2D : IfcCartesianPointList
    {
        internal static string PointList2dKeyword = "IFCCARTESIANPOINTLIST2D";
        public override string KeyWord
        {
            get { return PointList2dKeyword; }
        }

        /// <summary>
        /// The list starts empty rather than null, so PointList and Points2d work before any points
        /// are set.
        /// </summary>
        private Point2d[] ptList = new Point2d[0];

        internal List<Point2d> Points2d
        {
            get { return new List<Point2d>(this.ptList); }
        }

        internal IfcCartesianPointList2D()
        {
        }

        internal IfcCartesianPointList2D(IfcCartesianPointList2D o)
            : base(o)
        {
            // Arrays are reference types, so the copy and the original share one array, and
            // changing an element through one shows in the other.
            this.ptList = o.ptList;
        }

        public IfcCartesianPointList2D(STPModelData m,
                IEnumerable<Point2d> coordList)
            : base(m, new List<int>())
        {
            // ToArray takes a snapshot, so later changes to the caller's sequence do not reach
            // this list.
            this.ptList = System.Linq.Enumerable.ToArray(coordList);
        }

        internal IfcCartesianPointList2D(STPModelData m, Point2d[] ptList, List<int> genData)
        : base(m, genData)
        {
            // The caller's array is stored as given, not copied.
            this.ptList = ptList;
        }

        internal static IfcCartesianPointList2D Parse(string strDef)
        {
            IfcCartesianPointList2D o = new IfcCartesianPointList2D();
            o.ptList = UtilityIFC.Options.parseCoordList2d(strDef);
            return o;
        }

        internal override string STPData()
        {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// The first point opens with two parentheses, one for the outer list and one for the
			// point, and each later point is prefixed with a looked-up string. Every point ends
			// with the same looked-up string, which is appended once more after the last point.
			Point2d pt = this.ptList[0];
			sb.Append("((" + UtilityIFC.Options.DoubleToIFC(pt.X) + "," + UtilityIFC.Options.DoubleToIFC(pt.Y) + ResourceStrings.LookupString(5920));

			for (int i = 1; i < this.ptList.Length; i++)
			{
				pt = this.ptList[i];
				sb.Append(ResourceStrings.LookupString(2240) + UtilityIFC.Options.DoubleToIFC(pt.X) + "," + UtilityIFC.Options.DoubleToIFC(pt.Y) + ResourceStrings.LookupString(5920));
			}

	        return base.STPData() + sb.ToString() + ResourceStrings.LookupString(5920);
	    }

        internal override List<Point3d> PointList {
            get {
                // Each 2D point becomes a 3D point with z 0, so (1,2) gives (1,2,0).
                List<Point3d> pts = new List<Point3d>(this.ptList.Length);
                foreach (var ptCrd2d in this.ptList)
                    pts.Add(new Point3d(ptCrd2d.X, ptCrd2d.Y, 0));
                return pts;
            }
        }
    }

    public class IfcCartesianPointList3D : IfcCartesianPointList
    {
        internal static string PointList3dKeyword = "IFCCARTESIANPOINTLIST3D";
        public override string KeyWord
        {
            get { return PointList3dKeyword; }
        }

        private Point3d[] ptList = new Point3d[0];

        internal List<Point3d> Points3d
        {
            get { return new List<Point3d>(this.ptList); }
        }

        /// <summary>
        /// Returns the copied list from Points3d, so callers can change it without touching ptList.
        /// </summary>
        internal override List<Point3d> PointList => Points3d;

        internal IfcCartesianPointList3D()
        {
        }

        internal IfcCartesianPointList3D(IfcCartesianPointList3D o)
        : base(o)
        {
            // The copy shares the original's array, as in the 2D variant.
            this.ptList = o.ptList;
        }

        public IfcCartesianPointList3D(STPModelData m,
        		IEnumerable<Point3d> coordList)
        : base(m, new List<int>())
        {
            this.ptList = System.Linq.Enumerable.ToArray(coordList);
        }

        internal IfcCartesianPointList3D(STPModelData m, Point3d[] ptList, List<int> genData)
        : base(m, genData)
        {
            this.ptList = ptList;
        }

        internal static IfcCartesianPointList3D Parse(string strDef)
        {
            IfcCartesianPointList3D o = new IfcCartesianPointList3D();
            o.ptList = UtilityIFC.Options.parseCoordList3d(strDef);
            return o;
        }

        internal override string STPData()
        {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			Point3d pt = this.ptList[0];
			// Uses the same layout as the 2D list, with a third value written for each point.
			sb.Append("((" + UtilityIFC.Options.DoubleToIFC(pt.X) + "," + UtilityIFC.Options.DoubleToIFC(pt.Y) + "," + UtilityIFC.Options.DoubleToIFC(pt.Z) + ResourceStrings.LookupString(5920));

			for (int i = 1; i < this.ptList.Length; i++)
			{
				pt = this.ptList[i];
				sb.Append(ResourceStrings.LookupString(2240) + UtilityIFC.Options.DoubleToIFC(pt.X) + "," + UtilityIFC.Options.DoubleToIFC(pt.Y) + "," + UtilityIFC.Options.DoubleToIFC(pt.Z) + ResourceStrings.LookupString(5920));
			}

	        return base.STPData() + sb.ToString() + ResourceStrings.LookupString(5920);
	    }
    }
}
