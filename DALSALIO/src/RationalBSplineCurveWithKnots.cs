/*
 * Holds a rational B-spline curve with an explicit knot vector as its parent's data plus one
 * weight per control point. Parse and STPData read and write the weight list directly after the
 * parent's fields, in the same position. ToNurbsCurve rebuilds a Rhino curve from the control
 * points, the weights and the parent's knots. Construction from a Rhino curve works only while the
 * current model view is DesignTransferView.
 */
using DALSALIO;
using DALSALIO.IFC;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

internal class RationalBSplineCurveWithKnots : IfcBSplineCurveWithKnots
{
	internal List<double> Weights;

	public override string KeyWord
	{
		get
		{
			return RationalCurveWithKnotsKeyword;
		}
	}

	internal RationalBSplineCurveWithKnots()
	{
		this.Weights = new List<double>();
	}

	internal RationalBSplineCurveWithKnots(RationalBSplineCurveWithKnots source) : base(source)
	{
		// The list is copied, so the new curve's weights are independent of the source's.
		this.Weights = new List<double>(source.Weights.ToArray());
	}

	internal RationalBSplineCurveWithKnots(STPModelData model, NurbsCurve curve, bool flag, List<int> indices) : base(model, curve, flag, indices)
	{
		// Any other current model view throws, with the current IFC model view appended to the
		// message text.
		if (ModelContext.CurrentModelView != ModelView.DesignTransferView)
		{
			throw new Exception(ResourceStrings.LookupString(15857) + ModelContext.IFCModelView);
		}
		// Weights follow the Rhino point order, which keeps Weights[i] paired with
		// ControlPoints[i].
		this.Weights = new List<double>(curve.Points.Count);
		for (int i = 0; i < curve.Points.Count; i++)
		{
			this.Weights.Add(curve.Points[i].Weight);
		}
	}

	internal override NurbsCurve ToNurbsCurve()
	{
		List<IfcCartesianPoint> controlPoints = this.ControlPoints;
		// The order is Degree + 1, so a degree 2 curve gets order 3. Weights needs one entry per
		// control point, or the loop throws.
		NurbsCurve nurbsCurve = new NurbsCurve(4, true, this.Degree + 1, controlPoints.Count);
		for (int i = 0; i < controlPoints.Count; i++)
		{
			Point3d point = controlPoints[i].Position3d;
			nurbsCurve.Points.SetPoint(i, point.X, point.Y, point.Z, this.Weights[i]);
		}
		// Knots come from the parent's stored knot data through FillKnotVector, not from a uniform
		// spacing.
		base.FillKnotVector(nurbsCurve);
		return nurbsCurve;
	}

	internal static void ParseWeights(RationalBSplineCurveWithKnots curve, List<string> fields, ref int index)
	{
		List<string> lstrs;
		// The parent's fields, knots included, are read first. The field after them is the weight
		// list, stripped of its first and last characters.
		IfcBSplineCurveWithKnots.ReadFields(curve, fields, ref index);
		string item = fields[index++];
		string str = item.Substring(1, item.Length - 2);
		lstrs = UtilityIFC.Options.SplitParameters(str);
		for (int i = 0; i < lstrs.Count; i++)
		{
			// Parsed weights are appended, so parsing twice into one instance doubles the list.
			curve.Weights.Add(double.Parse(lstrs[i], ggBasic.NumberInfo));
		}
	}

	internal static RationalBSplineCurveWithKnots Parse(string strDef)
	{
		RationalBSplineCurveWithKnots rationalCurve;
		rationalCurve = new RationalBSplineCurveWithKnots();
		int index = 0;
		RationalBSplineCurveWithKnots.ParseWeights(rationalCurve, UtilityIFC.Options.SplitParameters(strDef), ref index);
		return rationalCurve;
	}

	internal override string STPData()
	{
		string str;
		// This throws when Weights is empty. The weights use the same separator as the other
		// files' lists and are closed by the string at lookup 5920.
		str = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatDouble(this.Weights[0]);
		for (int i = 1; i < this.Weights.Count; i++)
		{
			str = string.Concat(str, ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.Weights[i]));
		}
		return str + ResourceStrings.LookupString(5920);
	}

	internal static string RationalCurveWithKnotsKeyword = ResourceStrings.LookupString(15754);
}
