/*
 * Holds the shared data of a B-spline curve entity: degree, an ordered list of control-point
 * entity ids, form, and the closed and self-intersection flags. Constructors fill these by copying
 * another instance, from Rhino points, from IFC points or from a non-rational NurbsCurve, creating
 * point entities in the model as needed. parseFields reads the fields from split STEP text, and
 * STPData writes them back in the same order. getCurve rebuilds a Rhino NurbsCurve by resolving
 * each id through the model's entity table.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.Forms;
using DALSALIO.Geometry;

namespace DALSALIO.IFC
{
	public abstract class IfcBSplineCurve : IfcBoundedCurve
	{
		#region Fields
		private int mDegree;
		/// <summary>
		/// Control points are held as entity ids, not objects; every reader resolves them through
		/// ModelContext.Entities, so the points must stay registered there.
		/// </summary>
		private List<int> mControlPointsList = new List<int>();
		private IfcBSplineCurveForm mCurveForm;		// an enum
		private IfcLogicalEnum mClosedCurve;
		private IfcLogicalEnum mSelfIntersect;
		#endregion

		internal int Degree
		{
			get { return mDegree; }
		}

		internal List<IfcCartesianPoint> ControlPoints
		{
			// Each stored id is looked up in turn; an entity that is not an IfcCartesianPoint
			// gives null in that slot, so the list keeps the same length as the ids.
			get { return mControlPointsList.ConvertAll(FindPoint); }
		}

		private IfcCartesianPoint FindPoint(int index)
		{
			return ModelContext.Entities[index] as IfcCartesianPoint;
		}

		internal IfcBSplineCurveForm Form
		{
			get { return mCurveForm; }
		}

		internal IfcLogicalEnum IsClosed
		{
			get { return mClosedCurve; }
		}

		internal IfcLogicalEnum SelfIntersect
		{
			get { return mSelfIntersect; }
		}

		#region Constructors

		protected IfcBSplineCurve() : base() { }

		protected IfcBSplineCurve(IfcBSplineCurve pl) : base(pl)
		{
			mDegree = pl.mDegree;
			// The id list is copied, so later edits to either instance's list leave the other
			// unchanged; the point entities themselves stay shared.
			mControlPointsList = new List<int>(pl.mControlPointsList.ToArray());
			mCurveForm = pl.mCurveForm;
			mClosedCurve = pl.mClosedCurve;
			mSelfIntersect = pl.mSelfIntersect;
		}

		private IfcBSplineCurve(STPModelData m, int degree, IfcBSplineCurveForm form, IfcLogicalEnum closed, IfcLogicalEnum selfIntersect, List<int> genData) : base(m, genData)
		{
			mDegree = degree;
			mCurveForm = form;
			mClosedCurve = closed;
			mSelfIntersect = selfIntersect;
		}

		protected IfcBSplineCurve(STPModelData m, int degree, List<Point3d> controlPoints, IfcBSplineCurveForm form, IfcLogicalEnum closed, IfcLogicalEnum selfIntersect, List<int> genData) : this(m, degree, form, closed, selfIntersect, genData)
		{
			// All but the last degree points get new entities. Each trailing point is then
			// compared with the point at the same position from the start of the list, and reuses
			// that entity's id when it lies within the model tolerance. Example: degree 2 with
			// points A,B,C,A',B', where A' is near A and B' near B, gives ids a,b,c,a,b.
			int controlPointCount = controlPoints.Count - mDegree;
			for (int i = 0; i < controlPointCount; i++)
				mControlPointsList.Add((new IfcCartesianPoint(m, controlPoints[i], new List<int>())).StepId);

			double tol = m.Tolerance;
			int ip = 0;
			for (int i = controlPointCount; i < controlPoints.Count; i++)
			{
				if (controlPoints[i].DistanceTo(controlPoints[ip]) < tol)
					mControlPointsList.Add(mControlPointsList[ip]);
				else
					mControlPointsList.Add((new IfcCartesianPoint(m, controlPoints[i], new List<int>())).StepId);
				ip++;
			}
		}

		protected IfcBSplineCurve(STPModelData m, int degree, List<IfcCartesianPoint> controlPoints, IfcBSplineCurveForm form, IfcLogicalEnum closed, IfcLogicalEnum selfIntersect, List<int> genData) : this(m, degree, form, closed, selfIntersect, genData)
		{
			mControlPointsList = controlPoints.ConvertAll(delegate(IfcCartesianPoint point) { return point.StepId; });
		}

		protected IfcBSplineCurve(STPModelData m, NurbsCurve nonRationalCurve, bool twoD, List<int> genData) : this(m, nonRationalCurve.Degree, IfcBSplineCurveForm.UNSPECIFIED, nonRationalCurve.IsClosed ? IfcLogicalEnum.TRUE : IfcLogicalEnum.FALSE, IfcLogicalEnum.UNKNOWN, genData)
		{
			// A periodic Rhino curve repeats its first degree points at the end, so only the
			// distinct ones get new entities and their ids are appended again. Example: degree 3,
			// periodic, 7 points gives 4 new entities and 7 ids, the last three repeating the
			// first three.
			int controlPointCount = nonRationalCurve.Points.Count - (nonRationalCurve.IsPeriodic ? mDegree : 0);
			if (twoD)
			{
				for (int i = 0; i < controlPointCount; i++)
				{
					var cP = nonRationalCurve.Points[i];
					Point3d p = cP.Location;
					mControlPointsList.Add((new IfcCartesianPoint(m, new Point2d(p.X, p.Y), genData)).StepId);
				}
				if (nonRationalCurve.IsPeriodic)
				{
					for (int i = 0; i < mDegree; i++)
						mControlPointsList.Add(mControlPointsList[i]);
				}
			}
			else
			{
				for (int i = 0; i < controlPointCount; i++)
					mControlPointsList.Add((new IfcCartesianPoint(m, nonRationalCurve.Points[i].Location, genData)).StepId);

				if (nonRationalCurve.IsPeriodic)
				{
					for (int i = 0; i < mDegree; i++)
						mControlPointsList.Add(mControlPointsList[i]);
				}
			}

			// Self-intersection stays UNKNOWN, as set by the chained constructor, unless Rhino
			// finds at least one self-intersection at the context tolerance; finding none never
			// sets FALSE.
			var intersections = Rhino.Geometry.Intersect.Intersection.CurveSelf(nonRationalCurve, ModelContext.Tolerance);
			if (intersections.Count > 0)
				mSelfIntersect = IfcLogicalEnum.TRUE;
		}
		#endregion

		#region Methods

		protected static void parseFields(IfcBSplineCurve c, List<string> arrFields, ref int ipos)
		{
			IfcBoundedCurve.parseFields(c, arrFields, ref ipos);
			// Fields are read in order after the inherited ones, advancing ipos by five. The form
			// text has its dot markers stripped before Enum.Parse, which throws on a name the enum
			// lacks.
			c.mDegree = int.Parse(arrFields[ipos++]);
			c.mControlPointsList = UtilityIFC.Options.ParseRefs(arrFields[ipos++]);
			c.mCurveForm = (IfcBSplineCurveForm)Enum.Parse(typeof(IfcBSplineCurveForm), arrFields[ipos++].Replace(AppSettings.STR_DOT, ""));
			c.mClosedCurve = UtilityIFC.Options.ParseLogicalEnum(arrFields[ipos++]);
			c.mSelfIntersect = UtilityIFC.Options.ParseLogicalEnum(arrFields[ipos++]);
		}


		internal override string STPData()
		{
			string str = base.STPData() + AppSettings.COMMA + mDegree + AppSettings.COMMA_OBRAKET;
			// The first reference is written before the loop so commas fall only between ids; this
			// needs at least one control point.
			str += UtilityIFC.Options.FormatRefValue(mControlPointsList[0]);
			for (int i = 1; i < mControlPointsList.Count; i++)
				str += (AppSettings.COMMA + UtilityIFC.Options.FormatRefValue(mControlPointsList[i]));
			str += (AppSettings.CBRAKET + AppSettings.COMMA_DOT + mCurveForm.ToString() + AppSettings.STR_DOT + AppSettings.COMMA) +
			UtilityIFC.Options.FormatBoolean(mClosedCurve) + AppSettings.COMMA +
			UtilityIFC.Options.FormatBoolean(mSelfIntersect);
			return str;
		}

		protected void setControlPoints(NurbsCurve nc)
		{
			for (int i = 0; i < mControlPointsList.Count; i++)
			{
				IfcCartesianPoint cp = ModelContext.Entities[mControlPointsList[i]] as IfcCartesianPoint;
				nc.Points.SetPoint(i, cp.Position3d);
			}
		}

		internal override Curve getCurve()
		{
			// The knots are rebuilt as uniform with spacing 1.0 rather than read from stored data.
			// Point i goes to slot i in list order, repeated ids included.
			NurbsCurve nc = new NurbsCurve(mDegree, mControlPointsList.Count);
			setControlPoints(nc);
			nc.Knots.CreateUniformKnots(1.0);
			return nc;
		}

		public override void RequestRootNode(TreeNodeBase node, bool expand)
		{
			// The expand argument is ignored; this node is always requested expanded.
			base.RequestRootNode(node, true);
		}
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);
			for (int i = 0; i < mControlPointsList.Count; i++)
				ModelContext.Entities[mControlPointsList[i]].RequestRootNode(node, false);
		}

		#endregion // Methods
	}
}
