/*
 * Converts three kinds of IFC geometry entities between STEP text and Rhino geometry: a box given
 * by a corner point and three lengths, a half-space solid bounded by a plane (with a boxed variant
 * that also references a box), and a B-spline curve whose knot vector is stored as distinct values
 * with multiplicities. Each type's ReadFields runs its parent's field reader first, so the shared
 * position index advances in inheritance order, and STPData writes the fields back in that same
 * order after the base data. References to other entities are stored as integer IDs and looked up
 * in ModelContext.instances only when geometry is built.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino.DocObjects;
using DALSALIO.IFC;

internal class IfcBoundingBox : IfcGeometricRepresentationItem
{
	#region members
	/// <summary>
	/// ID of the corner IfcCartesianPoint; Corner resolves it with 'as', so it yields null if the
	/// ID names another entity type.
	/// </summary>
	int m_corner;
	double m_x, m_y, m_z;
	internal static string BlockKeyword = ResourceStrings.LookupString(654);
	#endregion

	#region properties
	public override string KeyWord { get { return BlockKeyword; } }

	internal IfcCartesianPoint Corner { get { return ModelContext.instances[m_corner] as IfcCartesianPoint; } }
	internal double XLength { get { return m_x; } }
	internal double YLength { get { return m_y; } }
	internal double ZLength { get { return m_z; } }
	#endregion

	#region constructor
	internal IfcBoundingBox()
		: base()
	{
	}
	
	/// <summary>
	/// Copies the corner ID, not the point entity, so the copy and the source refer to the same
	/// point instance.
	/// </summary>
	internal IfcBoundingBox(IfcBoundingBox a)
		: base(a)
	{
		m_corner = a.m_corner;
		m_x = a.m_x;
		m_y = a.m_y;
		m_z = a.m_z;
	}

	/// <summary>
	/// Creates and registers a new IfcCartesianPoint in model m, then delegates with that point's
	/// ID.
	/// </summary>
	internal IfcBoundingBox(STPModelData m, Rhino.Geometry.Point3d pCorner, double xLength, double yLength, double zLength, List<int> owned)
		: this(	m, 
				new IfcCartesianPoint(m, pCorner, owned), 
				xLength, yLength, zLength, 
				owned)
	{	}

	internal IfcBoundingBox(STPModelData m, IfcCartesianPoint pCorner, double xLength, double yLength, double zLength, List<int> owned)
		: base(m, owned)
	{
		m_corner = pCorner.ID;
		m_x = xLength;
		m_y = yLength;
		m_z = zLength;
	}
	#endregion

	#region static methods
	internal static IfcBoundingBox Parse(string strDef)
	{
		IfcBoundingBox ifcContent = new IfcBoundingBox();
		int pos = 0;
		ReadFields(ifcContent, UtilityIFC.Options.splitLimitedSTPAggregates(strDef), ref pos);
		return ifcContent;
	}

	/// <summary>
	/// Consumes four fields after the base ones (corner reference, then the X, Y and Z lengths) and
	/// leaves pos just past them.
	/// </summary>
	internal static void ReadFields(IfcBoundingBox ifc, List<string> fields, ref int pos)
	{
		parseFields(ifc, fields, ref pos);
		ifc.m_corner = UtilityIFC.Options.parseIfcEntityRef(fields[pos++]);
		ifc.m_x = UtilityIFC.Options.parseFltDef(fields[pos++]);
		ifc.m_y = UtilityIFC.Options.parseFltDef(fields[pos++]);
		ifc.m_z = UtilityIFC.Options.parseFltDef(fields[pos++]);
	}

	#endregion

	#region methods

	/// <summary>
	/// Writes the fields in the same order ReadFields reads them, each preceded by the same
	/// separator string.
	/// </summary>
	internal override string STPData() 
	{ 
		return base.STPData() + 
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatInt(m_corner) +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatFloat(m_x) +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatFloat(m_y) +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatFloat(m_z);
	}

	internal Point3d GetCornerPoint()
	{
		return (ModelContext.instances[m_corner] as IfcCartesianPoint).Position3d;
	}

	/// <summary>
	/// The box origin is the corner projected onto placementPlane. Only the plane's Z axis is
	/// passed on, so Rhino derives the box's in-plane axes from the normal alone. The intervals
	/// start at 0, so the box extends in the positive direction along each axis.
	/// </summary>
	internal Box ToBox(Rhino.Geometry.Plane placementPlane)
	{
		IfcCartesianPoint ptCorner = ModelContext.instances[m_corner] as IfcCartesianPoint;
		Rhino.Geometry.Plane boxPlane = new Rhino.Geometry.Plane(placementPlane.ClosestPoint(ptCorner.Position3d), placementPlane.ZAxis);
		return new Box(boxPlane, new Rhino.Geometry.Interval(0.0, m_x), new Rhino.Geometry.Interval(0.0, m_y), new Rhino.Geometry.Interval(0.0, m_z));
	}

	/// <summary>
	/// Builds in world axes from the corner, with no placement applied. If one length is below the
	/// model tolerance, the result is a flat rectangle; if two are, it returns null. Example:
	/// lengths 2, 3, 0 give a rectangle at the corner's Z with corners (x,y), (x+2,y), (x+2,y+3)
	/// and (x,y+3).
	/// </summary>
	internal Rhino.Geometry.Brep ToBrep()
	{
		Point3d bPt = (ModelContext.instances[m_corner] as IfcCartesianPoint).Position3d;
		double tol = ModelContext.Tolerance;

		if (m_z < tol)
		{
			// A Z-flat box needs both X and Y to be significant, or it has no area.
			if (m_x < tol || m_y < tol) return null;
			return Rhino.Geometry.Brep.CreateFromCornerPoints(
				bPt,
				new Point3d(bPt.X + m_x, bPt.Y, bPt.Z),
				new Point3d(bPt.X + m_x, bPt.Y + m_y, bPt.Z), 
				new Point3d(bPt.X, bPt.Y + m_y, bPt.Z), tol);
		}
		// Reached only when m_z is at or above tolerance, so the rectangle lies in the XZ plane.
		if (m_y < tol)
		{
			if (m_x < tol) return null;
			return Rhino.Geometry.Brep.CreateFromCornerPoints(
				bPt,
				new Point3d(bPt.X + m_x, bPt.Y, bPt.Z),
				new Point3d(bPt.X + m_x, bPt.Y, bPt.Z + m_z),
				new Point3d(bPt.X, bPt.Y, bPt.Z + m_z), tol);
		}
		// Here both Y and Z are already known to be significant, so no second check is needed.
		if (m_x < tol)
		{
			return Rhino.Geometry.Brep.CreateFromCornerPoints(
				bPt,
				new Point3d(bPt.X, bPt.Y + m_y, bPt.Z),
				new Point3d(bPt.X, bPt.Y + m_y, bPt.Z + m_z),
				new Point3d(bPt.X, bPt.Y, bPt.Z + m_z), tol);
		}
		// All three lengths are significant, so the result is a closed solid.
		Rhino.Geometry.BoundingBox bbox = new Rhino.Geometry.BoundingBox(bPt, new Point3d(bPt.X + m_x, bPt.Y + m_y, bPt.Z + m_z));
		return bbox.ToBrep();
	}
	/// <summary>
	/// Transforms before scaling. Brep.Scale scales about the world origin, so any translation in
	/// tr is scaled too. Returns an empty list when the box is degenerate or the document rejects
	/// the brep.
	/// </summary>
	internal override List<Guid> AddRhino(	IfcProduct product
											,double scale
											,Rhino.Geometry.Transform tr
											,Rhino.DocObjects.ObjectAttributes atts
											,bool forcedLayer
											,ref int errorCount)
	{
		List<Guid> geoms = new List<Guid>();

		Rhino.Geometry.Brep brep = ToBrep();
		if (brep == null) { return geoms;   }

		brep.Transform(tr);
		brep.Scale(scale);
		Guid guid = Rhino.RhinoDoc.ActiveDoc.Objects.AddBrep(brep, atts);
		if (guid != System.Guid.Empty) {   geoms.Add(guid);   }
		return geoms;
	}
	/// <summary>
	/// Applies only the transform here; scaling and subtraction of the voids are left to the shared
	/// AddRhino overload.
	/// </summary>
	internal override List<Guid> AddRhino(	IfcProduct product
											,double scale
											,Rhino.Geometry.Transform tr
											,Rhino.DocObjects.ObjectAttributes atts
											,List<IfcFeatureElementSubtraction> voids
											,bool forcedLayer
											,ref int errorCount)
	{
		List<Guid> geoms = new List<Guid>();

		Rhino.Geometry.Brep brep = ToBrep();
		if (brep == null) { return geoms;   }

		brep.Transform(tr);
		return AddRhino(brep, scale, atts, voids, forcedLayer, ref errorCount);
	}
	#endregion
}
#region IfcHalfSpaceSolid class

namespace DALSALIO.IFC
{
internal partial class IfcHalfSpaceSolid : IfcGeometricRepresentationItem
	, IfcBooleanOperand
	, IfcInterface
{
	#region members
	/// <summary>
	/// ID of the bounding surface entity; m_agreement chooses which side of its normal is kept.
	/// </summary>
	private int m_surface;
	private bool m_agreement;
	internal static string HalfSpaceKeyword = ResourceStrings.LookupString(1382);
	#endregion

	#region properties
	public override string KeyWord { get { return HalfSpaceKeyword; } }
	

	internal IfcSurface BaseSurface { get { return ModelContext.instances[m_surface] as IfcSurface; } }
	internal bool Agreement { get { return m_agreement; } }
	#endregion
	#region constructor
	internal IfcHalfSpaceSolid()
	{
	}

	internal IfcHalfSpaceSolid(IfcHalfSpaceSolid a)
		: base(a)
	{
		m_surface = a.m_surface;
		m_agreement = a.m_agreement;
	}

	/// <summary>
	/// Creates and registers an IfcPlane from p and stores only its ID.
	/// </summary>
	internal IfcHalfSpaceSolid(STPModelData m, Rhino.Geometry.Plane p, bool apos, List<int> owned) 
		:base(m, owned)
	{
		m_surface = (new IfcPlane(m, p, owned)).ID;
		m_agreement = apos;
	}
	#endregion
	#region static methods

	/// <summary>
	/// Reads the surface reference and then the agreement flag, after the base fields.
	/// </summary>
	internal static void ReadFields(IfcHalfSpaceSolid ifc, List<string> fields, ref int pos)
	{
		parseFields(ifc, fields, ref pos);
		ifc.m_surface = UtilityIFC.Options.parseIfcEntityRef(fields[pos++]);
		ifc.m_agreement = UtilityIFC.Options.parseBoolean(fields[pos++]);
	}

	internal static IfcHalfSpaceSolid Parse(string strDef)
	{
		IfcHalfSpaceSolid ifcContent = new IfcHalfSpaceSolid();
		int pos = 0;
		ReadFields(ifcContent, UtilityIFC.Options.splitLimitedSTPAggregates(strDef), ref pos);
		return ifcContent;
	}

	#endregion

	#region methods

	internal override string STPData()
	{
		return base.STPData() + 
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatInt(m_surface) + 
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatBool(m_agreement);
	}

	/// <summary>
	/// Returns Plane.Unset when the base surface is not an IfcPlane. When agreement is false, the
	/// normal is reversed about the same origin, and Rhino rebuilds the X and Y axes from that
	/// normal.
	/// </summary>
	internal Rhino.Geometry.Plane GetPlane()
	{
		IfcPlane sPlane = BaseSurface as IfcPlane;
		if (sPlane == null) return Rhino.Geometry.Plane.Unset;
		Rhino.Geometry.Plane p = sPlane.PlaneGeometry;
		if (m_agreement)
		{
			return p;
		}
		return new Rhino.Geometry.Plane(p.Origin, -1.0 * p.ZAxis);
	}

	/// <summary>
	/// Splits brep with the oriented plane and keeps the piece whose area centroid lies farthest
	/// along the plane normal. If the split or the measurement fails, it returns the input
	/// unchanged; it returns null only for an invalid plane.
	/// </summary>
	virtual internal Rhino.Geometry.Brep SplitBrep(Rhino.Geometry.Brep brep, double tol)
	{
		if (brep == null) return brep;
		Rhino.Geometry.BoundingBox bbox = brep.GetBoundingBox(false);
		// Enlarging the box by 1.2 about its centre makes the cutting surface reach past the
		// brep's edges, so the split is not lost at the boundary.
		bbox.Transform(Rhino.Geometry.Transform.Scale(bbox.Center, 1.2));
		double bboxdiag = bbox.Max.DistanceTo(bbox.Min);
		Rhino.Geometry.Plane pln = this.GetPlane();
		if (!pln.IsValid) { return null;  }

		Rhino.Geometry.Brep planeBrepBig = Rhino.Geometry.PlaneSurface.CreateThroughBox(pln, bbox).ToBrep();
		Rhino.Geometry.Brep[] breps = brep.Split(planeBrepBig, tol);
		// A null split result is reported with the entity ID, and the brep is returned uncut.
		if (breps == null)
		{
			DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(703) + ID);
			return brep;
		}
		int n = breps.Length;

		// ChangeBasis(WorldXY, pln) maps world coordinates into pln's frame, so a transformed Z is
		// the signed distance along the oriented normal.
		Rhino.Geometry.Transform t = Rhino.Geometry.Transform.ChangeBasis(Plane.WorldXY, pln);
		int idx = -1;
		double topZ = 0.0;
		int i;
		// Seeds topZ from the first piece whose area properties can be computed. Capping planar
		// holes first closes the cut face. The ++i before break makes the second loop start after
		// the seed piece.
		for (i = 0; i < n; i++)
		{
			Rhino.Geometry.Brep cappedBrep = breps[i].CapPlanarHoles(tol);
			if (cappedBrep != null) breps[i] = cappedBrep;

			Rhino.Geometry.AreaMassProperties areaCenter = Rhino.Geometry.AreaMassProperties.Compute(breps[i]);
			if (areaCenter == null) continue;

			Rhino.Geometry.Point3d cPoint = areaCenter.Centroid;
			cPoint.Transform(t);
			topZ = cPoint.Z;
			idx = i;
			++i;
			break;
		}

		// Keeps a piece only if its centroid is strictly higher, so ties go to the earlier piece.
		// Example: centroid heights -0.5 and 1.2 select the 1.2 piece.
		for (; i < n; i++)
		{
			if (breps[i] == null) continue;

			Rhino.Geometry.Brep cappedBrep = breps[i].CapPlanarHoles(tol);
			if (cappedBrep != null) breps[i] = cappedBrep;

			Rhino.Geometry.AreaMassProperties areaCenter = Rhino.Geometry.AreaMassProperties.Compute(breps[i]);
			if (areaCenter == null) continue;

			Rhino.Geometry.Point3d cPoint = areaCenter.Centroid;
			cPoint.Transform(t);
			if (cPoint.Z <= topZ) continue;

			idx = i;
			topZ = cPoint.Z;
		}
		
		// idx stays -1 only when no piece had computable area properties; that case is reported
		// and the input is returned.
		if (idx >= 0) return breps[idx];

		DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(1352) + ToString());
		return brep;
	}

	#endregion

	#region GH interface

	/// <summary>
	/// Passes expand as true whatever the caller asks for.
	/// </summary>
	public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
	{

		base.RequestRootNode(node, true);
	}

	// Request all properties sets and childs
	public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
	{
		base.RequestNodes(treeView, node);
		// Adds the bounding surface as a child node, not expanded.
		ModelContext.instances[m_surface].RequestRootNode(node, false);
	}

	#endregion

}
}

#endregion

#region BoxedHalfSpace class


internal class BoxedHalfSpace : IfcHalfSpaceSolid
{
	#region members
	/// <summary>
	/// ID of the enclosing IfcBoundingBox, resolved through Enclosure.
	/// </summary>
	private int m_enclosure;
	internal static string BoxedHalfSpaceKeyword = ResourceStrings.LookupString(1304);
	#endregion

	#region properties
	public override string KeyWord { get { return BoxedHalfSpaceKeyword; } }

	internal IfcBoundingBox Enclosure { get { return ModelContext.instances[m_enclosure] as IfcBoundingBox; } }

	#endregion

	#region constructor
	internal BoxedHalfSpace()
		: base()
	{
	}

	internal BoxedHalfSpace(BoxedHalfSpace a)
		: base(a)
	{
		m_enclosure = a.m_enclosure;
	}
	#endregion
	#region static methods

	/// <summary>
	/// Reads all half-space fields first, then the enclosure reference, matching the order of
	/// STPData below.
	/// </summary>
	internal static void ReadFields(BoxedHalfSpace ifc, List<string> fields, ref int pos)
	{
		IfcHalfSpaceSolid.ReadFields(ifc, fields, ref pos);
		ifc.m_enclosure = UtilityIFC.Options.parseIfcEntityRef(fields[pos++]);
	}

	internal static BoxedHalfSpace Parse(string strDef)
	{
		BoxedHalfSpace ifcContent = new BoxedHalfSpace();
		int pos = 0;
		ReadFields(ifcContent, UtilityIFC.Options.splitLimitedSTPAggregates(strDef), ref pos);
		return ifcContent;
	}
	#endregion

	#region methods

	internal override string STPData()
	{
		return base.STPData() +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatInt(m_enclosure);
	}

	/// <summary>
	/// Returns the input unchanged when the base surface is not an IfcPlane; otherwise the cut and
	/// the choice of piece come from IfcHalfSpaceSolid.SplitBrep, which orients the plane through
	/// GetPlane in the same way.
	/// </summary>
	internal override Rhino.Geometry.Brep SplitBrep(Rhino.Geometry.Brep brep, double tol)
	{
		IfcBoundingBox enclosure = Enclosure;
		IfcPlane sPlane = BaseSurface as IfcPlane;
		if (sPlane == null) return brep;
		Rhino.Geometry.Plane pln = sPlane.PlaneGeometry;
		if (!Agreement)
		{
			pln = new Rhino.Geometry.Plane(pln.Origin, -pln.ZAxis);
		}
		enclosure.ToBox(pln);
		return base.SplitBrep(brep, tol);
	}
	#endregion
}
#endregion

namespace DALSALIO.IFC
{
	public class IfcBSplineCurveWithKnots : IfcBSplineCurve
	{
		#region members
		/// <summary>
		/// Parallel to m_knots: m_multiplicities[i] counts how often m_knots[i] repeats, including
		/// the two end knots of the STEP form that Rhino's knot vector leaves out.
		/// </summary>
		private List<int> m_multiplicities = new List<int>();
		private List<double> m_knots = new List<double>();
		private IfcKnotType m_knotSpec = IfcKnotType.UNSPECIFIED;
		internal static string BSplineKeyword = ResourceStrings.LookupString(1294);
		#endregion

		#region properties
		public override string KeyWord { get { return BSplineKeyword; } }

		internal List<int> Multiplicities { get { return m_multiplicities; } }
		internal List<double> KnotValues { get { return m_knots; } }
		internal IfcKnotType KnotSpec { get { return m_knotSpec; } }
		#endregion

		#region constructor
		internal IfcBSplineCurveWithKnots()
		{
		}

		/// <summary>
		/// Copies both lists so the new instance does not share them with the source.
		/// </summary>
		internal IfcBSplineCurveWithKnots(IfcBSplineCurveWithKnots a)
			: base(a)
		{
			m_multiplicities = new List<int>(a.m_multiplicities.ToArray());
			m_knots = new List<double>(a.m_knots.ToArray());
			m_knotSpec = a.m_knotSpec;
		}

		internal IfcBSplineCurveWithKnots(STPModelData m, Rhino.Geometry.NurbsCurve nc, bool twoD, List<int> owned)
			: base(m, nc, twoD, owned)
		{
			// Knots closer than this are merged. Example: knot domain 0..10 with 8 knots gives 10
			// / 1000 / 1000 = 1e-5.
			double tol = (nc.Knots[nc.Knots.Count - 1] - nc.Knots[0]) / Math.Max(1000, nc.Knots.Count) / 1000.0;
			// Rhino's periodic knots have no repeated ends. If the first two knots coincide, the
			// extra leading knot is counted as multiplicity 2; otherwise a knot extrapolated one
			// span before the first is added with multiplicity 1.
			if (nc.IsPeriodic)
			{
				int multiplicity = 1;
				if (nc.Knots[1] - nc.Knots[0] < tol)
				{
					multiplicity = 2;
				}
				else
				{
					m_knots.Add(nc.Knots[0] - (nc.Knots[1] - nc.Knots[0]));
					m_multiplicities.Add(1);
				}
				double knot = nc.Knots[0];
				// Collapses runs of near-equal knots into one value with its count, storing each
				// run when a clearly larger knot appears.
				for (int i = 1; i < nc.Knots.Count; i++)
				{
					double next = nc.Knots[i];
					if (next - knot > tol)
					{
						m_knots.Add(knot);
						m_multiplicities.Add(multiplicity);
						knot = next;
						multiplicity = 1;
					}
					else
					{
						multiplicity++;
					}
				}
				// A final repeated run takes one more count for the missing end knot; otherwise a
				// knot extrapolated by the last span is appended with multiplicity 1.
				m_knots.Add(knot);
				if (multiplicity > 1)
				{
					m_multiplicities.Add(multiplicity + 1);
					return;
				}
				m_multiplicities.Add(1);
				m_knots.Add(knot + (knot - nc.Knots[nc.Knots.Count - 2]));
				m_multiplicities.Add(1);
				return;
			}
			// Starting at 2 counts the omitted leading knot. Example: degree 3 with 4 points and
			// Rhino knots {0,0,0,1,1,1} gives knots {0,1} and multiplicities {4,4}, whose sum 8 is
			// 3+4+1.
			int count = 2;
			double current = nc.Knots[0];
			for (int i = 1; i < nc.Knots.Count; i++)
			{
				double next = nc.Knots[i];
				if (next - current > tol)
				{
					m_knots.Add(current);
					m_multiplicities.Add(count);
					current = next;
					count = 1;
				}
				else
				{
					count++;
				}
			}
			m_knots.Add(current);
			m_multiplicities.Add(count + 1);
		}

		/// <summary>
		/// Passes an empty owned list to the base and copies the given lists before validating them
		/// against the stored degree and control points.
		/// </summary>
		public IfcBSplineCurveWithKnots(STPModelData m, int degree, List<Point3d> controlPoints, IfcBSplineCurveForm form, IfcLogicalEnum closed, IfcLogicalEnum selfIntersect, List<int> multiplicities, List<double> knots, IfcKnotType knotSpec)
			: base(m, degree, controlPoints, form, closed, selfIntersect, new List<int>())
		{
			m_multiplicities.AddRange(multiplicities);
			m_knots.AddRange(knots);
			m_knotSpec = knotSpec;
			ValidateKnots(Degree, ControlPoints.Count, m_multiplicities, m_knots);
		}
		#endregion

		#region static methods
		/// <summary>
		/// Each aggregate token has its first and last characters removed before it is split.
		/// Enum.Parse throws if the remaining knot-spec text is not an IfcKnotType name.
		/// </summary>
		internal static void ReadFields(IfcBSplineCurveWithKnots ifc, List<string> fields, ref int pos)
		{
			IfcBSplineCurve.parseFields(ifc, fields, ref pos);
			string s = fields[pos++];
			List<string> strs = UtilityIFC.Options.splitLimitedSTPAggregates(s.Substring(1, s.Length - 2));
			for (int i = 0; i < strs.Count; i++)
				ifc.m_multiplicities.Add(UtilityIFC.Options.parseIntDef(strs[i]));
			s = fields[pos++];
			strs = UtilityIFC.Options.splitLimitedSTPAggregates(s.Substring(1, s.Length - 2));
			for (int i = 0; i < strs.Count; i++)
				ifc.m_knots.Add(UtilityIFC.Options.parseFltDef(strs[i]));
			ifc.m_knotSpec = (IfcKnotType)Enum.Parse(typeof(IfcKnotType), fields[pos++].Replace(ResourceStrings.LookupString(8080), ""));
		}

		internal static IfcBSplineCurveWithKnots Parse(string strDef)
		{
			IfcBSplineCurveWithKnots ifcContent = new IfcBSplineCurveWithKnots();
			int pos = 0;
			ReadFields(ifcContent, UtilityIFC.Options.splitLimitedSTPAggregates(strDef), ref pos);
			return ifcContent;
		}

		/// <summary>
		/// The multiplicities must sum to degree + control points + 1 (degree 2 with 4 points needs
		/// 7, e.g. {3,1,3}); end multiplicities may reach degree + 1, interior ones only degree;
		/// knots must strictly increase. The first multiplicity is read before the count check, so
		/// an empty list raises an exception instead of returning false.
		/// </summary>
		internal static bool ValidateKnots(int degree, int controlPointCount, List<int> multiplicities, List<double> knots)
		{
			int count = multiplicities.Count;
			int sum = multiplicities[0];
			for (int i = 1; i < count; i++)
				sum += multiplicities[i];
			if (degree < 1 || count < 2 || controlPointCount < degree || sum != degree + controlPointCount + 1)
				return false;
			int multiplicity = multiplicities[0];
			if (multiplicity < 1 || multiplicity > degree + 1)
				return false;
			for (int i = 1; i < count; i++)
			{
				if (multiplicities[i] < 1 || knots[i] <= knots[i - 1])
					return false;
				multiplicity = multiplicities[i];
				if (i < count - 1 && multiplicity > degree)
					return false;
				if (i == count - 1 && multiplicity > degree + 1)
					return false;
			}
			return true;
		}
		#endregion

		#region methods
		/// <summary>
		/// Writes the multiplicities and then the knots as separate aggregates, then the knot-spec
		/// name. Both lists are indexed at 0, so they must not be empty.
		/// </summary>
		internal override string STPData()
		{
			string str = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.formatIntValue(m_multiplicities[0]);
			for (int i = 1; i < m_multiplicities.Count; i++)
				str += ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatIntValue(m_multiplicities[i]);
			str += ResourceStrings.LookupString(1290) + UtilityIFC.Options.formatFloat(m_knots[0]);
			for (int i = 1; i < m_knots.Count; i++)
				str += ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatFloat(m_knots[i]);
			return str + ResourceStrings.LookupString(3251) + m_knotSpec.ToString() + ResourceStrings.LookupString(8080);
		}

		/// <summary>
		/// Builds a new NURBS curve on each call.
		/// </summary>
		internal override Point3d PointAtNormalizedLength(double t)
		{
			return ToNurbsCurve().PointAtNormalizedLength(t);
		}

		/// <summary>
		/// Turns the STEP knot form back into Rhino's shorter vector. When the counts match the
		/// STEP total, end entries with multiplicity 1 (the extrapolated periodic knots) are
		/// skipped; otherwise the first and last knots lose one copy. Example: {0,1} with {4,4}
		/// writes 0,0,0,1,1,1.
		/// </summary>
		internal void FillKnotVector(Rhino.Geometry.NurbsCurve nc)
		{
			int start = 0;
			int end = m_knots.Count;
			int index = 0;
			int sum = m_multiplicities[0];
			for (int i = 1; i < m_multiplicities.Count; i++)
				sum += m_multiplicities[i];
			if (sum == Degree + ControlPoints.Count + 1)
			{
				if (m_multiplicities[0] == 1)
					start = 1;
				if (m_multiplicities[m_multiplicities.Count - 1] == 1)
					end = m_knots.Count - 1;
			}
			for (int k = start; k < end; k++)
			{
				double knot = m_knots[k];
				int multiplicity = m_multiplicities[k];
				if (multiplicity == 1)
				{
					nc.Knots[index++] = knot;
					continue;
				}
				// Only multiplicities above 1 reach this point, since the earlier check writes
				// single knots once without reduction.
				if (k == 0 || k == m_knots.Count - 1)
					multiplicity--;
				for (int j = 0; j < multiplicity; j++)
					nc.Knots[index++] = knot;
			}
		}

		internal override Curve getCurve()
		{
			return ToNurbsCurve();
		}

		/// <summary>
		/// Creates a 3D, non-rational curve of order Degree + 1, filled by the base
		/// setControlPoints and then FillKnotVector.
		/// </summary>
		internal virtual Rhino.Geometry.NurbsCurve ToNurbsCurve()
		{
			Rhino.Geometry.NurbsCurve nc = new Rhino.Geometry.NurbsCurve(3, false, Degree + 1, ControlPoints.Count);
			setControlPoints(nc);
			FillKnotVector(nc);
			return nc;
		}

		/// <summary>
		/// The returned domain is fixed at 0 to 1 whatever the knot values are.
		/// </summary>
		internal override Interval domain()
		{
			return new Interval(0.0, 1.0);
		}
		#endregion
	}
}
