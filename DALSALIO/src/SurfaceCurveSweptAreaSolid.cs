/*
 * Represents a solid made by sweeping a profile along a directrix that lies on a reference
 * surface, where the surface fixes how the profile turns along the path. It stores the curve and
 * surface as entity numbers plus two trim parameters, parsed and written after the inherited
 * swept-area fields. GetBrep handles only a planar reference surface: it sweeps each profile curve
 * along the trimmed rail, caps the ends with planar faces and joins the pieces into one
 * outward-facing solid. GetStartProfilePlane gives the matching start frame.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino;
using Rhino.Geometry;

internal class IfcSurfaceCurveSweptAreaSolid : DALSALIO.IFC.IfcSweptAreaSolid
{
	internal static string SurfaceCurveKeyWord = "IFCSURFACECURVESWEPTAREASOLID";

	internal int CurveId;

	internal double StartParam;

	internal double EndParam;

	internal int SurfaceId;

	public override string KeyWord
	{
		get
		{
			return SurfaceCurveKeyWord;
		}
	}

	internal DALSALIO.IFC.IfcCurve CurveEntity
	{
		get
		{
			return mModel.Entities[CurveId] as DALSALIO.IFC.IfcCurve;
		}
	}

	internal DALSALIO.IFC.IfcSurface SurfaceEntity
	{
		get
		{
			return mModel.Entities[SurfaceId] as DALSALIO.IFC.IfcSurface;
		}
	}

	internal IfcSurfaceCurveSweptAreaSolid()
	{
	}

	internal IfcSurfaceCurveSweptAreaSolid(IfcSurfaceCurveSweptAreaSolid other)
		: base((DALSALIO.IFC.IfcSweptAreaSolid)other)
	{
		CurveId = other.CurveId;
		StartParam = other.StartParam;
		EndParam = other.EndParam;
		SurfaceId = other.SurfaceId;
	}

	internal IfcSurfaceCurveSweptAreaSolid(DALSALIO.IFC.IfcProfileDef profile, Plane position, DALSALIO.IFC.IfcCurve directrix, DALSALIO.IFC.IfcSurface referenceSurface, List<int> ids)
		: base(profile, position, ids)
	{
		CurveId = directrix.StepId;
		// The trim range is taken from the directrix domain only for IFC2x3 export and only when
		// that domain is valid; otherwise both parameters stay 0.
		if (profile.mModel.ExportFlag == DALSALIO.IFC.Schema.IFC2x3)
		{
			Interval interval = directrix.domain();
			if (interval.IsValid)
			{
				StartParam = interval.T0;
				EndParam = interval.T1;
			}
		}
		SurfaceId = referenceSurface.StepId;
	}

	internal static void ReadSurfaceCurveAttributes(IfcSurfaceCurveSweptAreaSolid entity, List<string> fields, ref int index)
	{
		DALSALIO.IFC.IfcSweptAreaSolid.parseFields(entity, fields, ref index);
		entity.CurveId = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
		entity.StartParam = double.Parse(fields[index++], DALSALIO.ggBasic.NumberInfo);
		entity.EndParam = double.Parse(fields[index++], DALSALIO.ggBasic.NumberInfo);
		entity.SurfaceId = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
	}

	internal static IfcSurfaceCurveSweptAreaSolid Parse(string strDef)
	{
		IfcSurfaceCurveSweptAreaSolid solid = new IfcSurfaceCurveSweptAreaSolid();
		int startIndex = 0;
		ReadSurfaceCurveAttributes(solid, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref startIndex);
		return solid;
	}

	internal override string STPData()
	{
		string[] array = new string[9];
		array[0] = base.STPData();
		array[1] = ",";
		array[2] = DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(CurveId);
		array[3] = ",";
		array[4] = DALSALIO.IFC.UtilityIFC.Options.FormatReal(StartParam);
		array[5] = ",";
		array[6] = DALSALIO.IFC.UtilityIFC.Options.FormatReal(EndParam);
		array[7] = ",";
		array[8] = DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(SurfaceId);
		return string.Concat(array);
	}

	public override Brep GetBrep(bool precise)
	{
		DALSALIO.IFC.IfcCurve ifcCurve = (DALSALIO.IFC.IfcCurve)mModel.Entities[CurveId];
		DALSALIO.IFC.IfcPlane ifcPlane = SurfaceEntity as DALSALIO.IFC.IfcPlane;
		Curve rail = ifcCurve.getCurve(new Interval(StartParam, EndParam));
		Brep brep = null;
		List<Curve> profileCurves = base.Profile.getProfileCurves(true);
		List<Curve> startCaps = new List<Curve>();
		List<Curve> endCaps = new List<Curve>();
		List<Brep> breps = new List<Brep>();
		if (ifcPlane == null)
		{
			return null;
		}
		// The document's absolute tolerance is replaced by the model tolerance for the sweeps and
		// joins. The finally block restores it on every exit, including exceptions.
		double modelAbsoluteTolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
		RhinoDoc.ActiveDoc.ModelAbsoluteTolerance = mModel.Tolerance;
		try
		{
		Plane surfacePlane = ifcPlane.PlaneGeometry;
		// The profile plane has its X axis along the surface normal and its Y axis along tangent ×
		// normal. For a rail starting along world X on a plane with normal Z, the side direction
		// is X × Z = (0,-1,0).
		Vector3d sideDirection = Vector3d.CrossProduct(rail.TangentAtStart, surfacePlane.ZAxis);
		Plane profilePlane = new Plane(rail.PointAtStart, surfacePlane.ZAxis, sideDirection);
		Transform xform = Transform.ChangeBasis(profilePlane, Plane.WorldXY);
		for (int i = 0; i < profileCurves.Count; i++)
		{
			Curve profileCurve = profileCurves[i];
			// Profile curves are transformed in place, so this loop changes the list returned by
			// getProfileCurves.
			profileCurve.Transform(xform);
			// A single failed sweep abandons the whole solid; none of the other pieces are
			// returned.
			brep = DALSALIO.DALSALIORhino.GGRhino.mySweep1(rail, profileCurve, false, Vector3d.Unset, mModel.Tolerance);
			if (brep == null)
			{
				RhinoDoc.ActiveDoc.ModelAbsoluteTolerance = modelAbsoluteTolerance;
				return null;
			}
			breps.Add(brep);
			// The open sweep's naked edges are joined into loops. The first two joined curves are
			// taken as the start and end caps, so a profile with fewer than two loops gets no
			// caps.
			List<Curve> nakedEdgeCurves = DALSALIO.Geometry.BasicOpenNurbs.GetNakedEdgeCurves(brep);
			if (nakedEdgeCurves != null)
			{
				Curve[] joinedCurves = Curve.JoinCurves(nakedEdgeCurves, mModel.Tolerance);
				if (joinedCurves.Length >= 2)
				{
					startCaps.Add(joinedCurves[0]);
					endCaps.Add(joinedCurves[1]);
				}
			}
		}
		// End caps are built only when the start-cap call returned an array. Each cap list becomes
		// planar faces that are added to the pieces to join.
		Brep[] capBreps = Brep.CreatePlanarBreps(startCaps);
		if (capBreps != null)
		{
			if (capBreps.GetUpperBound(0) >= 0)
			{
				breps.AddRange(capBreps);
			}
			capBreps = Brep.CreatePlanarBreps(endCaps);
			if (capBreps != null && capBreps.GetUpperBound(0) >= 0)
			{
				breps.AddRange(capBreps);
			}
		}
		// The join tolerance is 2.1 times the model tolerance, so with a tolerance of 0.01, pieces
		// within 0.021 are joined. Only the first joined brep is kept.
		Brep[] joinedBreps = Brep.JoinBreps(breps, 2.1 * mModel.Tolerance);
		if (joinedBreps == null || joinedBreps.Length == 0)
		{
			return null;
		}
		brep = joinedBreps[0];
		// Kinked faces are split, and an inward-oriented solid is flipped so that its normals
		// point outward.
		brep.Faces.SplitKinkyFaces();
		if (brep.SolidOrientation == BrepSolidOrientation.Inward)
		{
			brep.Flip();
		}
		RhinoDoc.ActiveDoc.ModelAbsoluteTolerance = modelAbsoluteTolerance;
		return brep;
		}
		finally
		{
			RhinoDoc.ActiveDoc.ModelAbsoluteTolerance = modelAbsoluteTolerance;
		}
	}

	internal DALSALIO.IFC.IfcCurve GetCurveEntity()
	{
		return mModel.Entities[CurveId] as DALSALIO.IFC.IfcCurve;
	}

	public override void RequestRootNode(TreeNodeBase node, bool expand)
	{
		// The node is expandable when asked, or when it refers to a curve or a surface by a
		// positive entity number.
		base.RequestRootNode(node, expand || CurveId > 0 || SurfaceId > 0);
	}

	public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
	{
		base.RequestNodes(treeView, node);
		mModel.Entities[CurveId].RequestRootNode(node, expand: false);
		mModel.Entities[SurfaceId].RequestRootNode(node, expand: false);
	}

	internal override Curve GetTransformedCurve(Transform xform)
	{
		DALSALIO.IFC.IfcCurve ifcCurve = mModel.Entities[CurveId] as DALSALIO.IFC.IfcCurve;
		if (ifcCurve != null)
		{
			Curve curve = ifcCurve.getCurve();
			curve.Transform(xform);
			return curve;
		}
		return null;
	}

	internal override Plane GetStartProfilePlane(Transform xform)
	{
		DALSALIO.IFC.IfcCurve ifcCurve = mModel.Entities[CurveId] as DALSALIO.IFC.IfcCurve;
		// The full directrix is used here, without StartParam and EndParam, so the frame sits at
		// the untrimmed curve start.
		Curve curve = ifcCurve.getCurve();
		Point3d origin = curve.PointAtStart;
		Vector3d tangent = curve.TangentAtStart;
		DALSALIO.IFC.IfcPlane ifcPlane = mModel.Entities[SurfaceId] as DALSALIO.IFC.IfcPlane;
		if (ifcPlane == null)
		{
			return new Plane(origin, tangent);
		}
		Vector3d surfaceNormal = ifcPlane.PlaneGeometry.ZAxis;
		surfaceNormal.Unitize();
		tangent.Unitize();
		Vector3d sideDirection = Vector3d.CrossProduct(tangent, surfaceNormal);
		DALSALIO.IFC.IfcDerivedProfileDef ifcDerivedProfileDef = base.Profile as DALSALIO.IFC.IfcDerivedProfileDef;
		Plane plane = new Plane(origin, surfaceNormal, sideDirection);
		if (ifcDerivedProfileDef != null)
		{
			Transform transform = ifcDerivedProfileDef.Transform;
			// Mapping the three unit points and subtracting the base point drops the translation.
			// For a pure shift by (5,0,0), the points become (5,0,0), (6,0,0) and (5,1,0), which
			// gives the unchanged axes (1,0,0) and (0,1,0).
			Point3d basePoint = new Point3d(0.0, 0.0, 0.0);
			Point3d xPoint = new Point3d(1.0, 0.0, 0.0);
			Point3d yPoint = new Point3d(0.0, 1.0, 0.0);
			basePoint.Transform(transform);
			xPoint.Transform(transform);
			yPoint.Transform(transform);
			Vector3d xAxis = xPoint - basePoint;
			Vector3d yAxis = yPoint - basePoint;
			// The resulting axes are then carried into the surface-aligned frame by the same basis
			// change that GetBrep uses to place profiles.
			transform = Transform.ChangeBasis(plane, Plane.WorldXY);
			xAxis.Transform(transform);
			yAxis.Transform(transform);
			return new Plane(origin, xAxis, yAxis);
		}
		return plane;
	}
}
