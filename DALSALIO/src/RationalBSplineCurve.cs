/*
 * Holds a rational B-spline curve as its parent's curve data plus one weight per control point. An
 * instance is filled from a Rhino NurbsCurve, by copying another instance, or by parsing a
 * parameter string. Parse splits the string, lets the parent read its own fields and then reads
 * the weight list that follows. STPData writes the parent's text and appends the weights at that
 * same position, so the two methods must stay in step. getCurve turns the stored data back into a
 * Rhino curve.
 */
using DALSALIO;
using DALSALIO.IFC;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

internal class RationalBSplineCurve : NonRationalBSplineCurve
{
	internal List<double> Weights;

	public override string KeyWord
	{
		get
		{
			return RationalCurveKeyword;
		}
	}

	internal RationalBSplineCurve()
	{
		this.Weights = new List<double>();
	}

	internal RationalBSplineCurve(RationalBSplineCurve source) : base(source)
	{
		// The list is copied, so changing the new curve's weights leaves the source's weights
		// untouched.
		this.Weights = new List<double>(source.Weights.ToArray());
	}

	internal RationalBSplineCurve(STPModelData model, NurbsCurve curve, bool flag, List<int> indices) : base(model, curve, flag, indices)
	{
		// Weights are stored in control point order, so Weights[i] belongs to ControlPoints[i]
		// wherever they are read back.
		this.Weights = new List<double>(curve.Points.Count);
		for (int i = 0; i < curve.Points.Count; i++)
		{
			this.Weights.Add(curve.Points[i].Weight);
		}
	}

	internal static void ParseWeights(RationalBSplineCurve curve, List<string> fields, ref int index)
	{
		List<string> lstrs;
		// The parent consumes its own fields and advances index. The next field is the weight
		// list, whose first and last characters are stripped before it is split into single
		// values.
		NonRationalBSplineCurve.ParseFields(curve, fields, ref index);
		string item = fields[index++];
		string str = item.Substring(1, item.Length - 2);
		lstrs = UtilityIFC.Options.SplitParameters(str);
		for (int i = 0; i < lstrs.Count; i++)
		{
			// Weights are appended, not replaced, so parsing into a curve that already has weights
			// adds to them.
			curve.Weights.Add(double.Parse(lstrs[i], ggBasic.NumberInfo));
		}
	}

	internal static RationalBSplineCurve Parse(string strDef)
	{
		RationalBSplineCurve rationalCurve;
		rationalCurve = new RationalBSplineCurve();
		int index = 0;
		RationalBSplineCurve.ParseWeights(rationalCurve, UtilityIFC.Options.SplitParameters(strDef), ref index);
		return rationalCurve;
	}

	internal override string STPData()
	{
		string str;
		// This needs at least one weight, because Weights[0] throws on an empty list. For example,
		// weights 1 and 0.5 give the base text, the string at lookup 2240, "1", the separator,
		// "0.5" and then the string at lookup 5920.
		str = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatDouble(this.Weights[0]);
		for (int i = 1; i < this.Weights.Count; i++)
		{
			str = string.Concat(str, ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.Weights[i]));
		}
		return str + ResourceStrings.LookupString(5920);
	}

	internal override Curve getCurve()
	{
		NurbsCurve dmViewNurbsCurveGivenDegree;
		List<IfcCartesianPoint> controlPoints = this.ControlPoints;
		// The order is Degree + 1, so a degree 3 curve gets order 4. Weights must have at least as
		// many entries as ControlPoints, or the loop throws.
		dmViewNurbsCurveGivenDegree = new NurbsCurve(4, true, this.Degree + 1, controlPoints.Count);
		for (int i = 0; i < controlPoints.Count; i++)
		{
			Point3d point = controlPoints[i].Position3d;
			dmViewNurbsCurveGivenDegree.Points.SetPoint(i, point.X, point.Y, point.Z, this.Weights[i]);
		}
		// Knots are rebuilt as uniform knots with spacing 1 rather than being read from stored
		// values.
		dmViewNurbsCurveGivenDegree.Knots.CreateUniformKnots(1);
		return dmViewNurbsCurveGivenDegree;
	}

	internal static string RationalCurveKeyword = ResourceStrings.LookupString(15832);
}
