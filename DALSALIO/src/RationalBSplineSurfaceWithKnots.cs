/*
 * Extends a B-spline surface with knots by a two-dimensional grid of weights, one per control
 * point. WeightGrid is filled from a Rhino NurbsSurface, by a deep copy, or by parsing a nested
 * list field that follows the parent's knot fields. STPData writes the grid back as nested lists
 * after the parent's text. GetSurface builds a Rhino surface by first setting the control points
 * and knots and then writing each weight onto its point.
 */
using DALSALIO.IFC;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

internal class IfcRationalBSplineSurfaceWithKnots : IfcBSplineSurfaceWithKnots
{
	/// <summary>
	/// The outer list runs along U and each inner list along V. GetSurface and STPData assume that
	/// every row has as many entries as the first row.
	/// </summary>
	internal List<List<double>> WeightGrid = new List<List<double>>();

	public override string KeyWord
	{
		get
		{
			return RationalSurfaceKeyword;
		}
	}

	internal IfcRationalBSplineSurfaceWithKnots()
	{
	}

	internal IfcRationalBSplineSurfaceWithKnots(IfcRationalBSplineSurfaceWithKnots source) : base(source)
	{
		for (int i = 0; i < source.WeightGrid.Count; i++)
		{
			// Each row is copied separately, so the new grid shares no row lists with the source.
			this.WeightGrid.Add(new List<double>(source.WeightGrid[i].ToArray()));
		}
	}

	internal IfcRationalBSplineSurfaceWithKnots(STPModelData model, NurbsSurface surface, IfcBSplineSurfaceForm form, List<int> indices) : base(model, surface, form, indices)
	{
		// Rows are built in U-major order, matching the way GetSurface reads the grid back with
		// GetControlPoint(i, j).
		for (int i = 0; i < surface.Points.CountU; i++)
		{
			List<double> nums = new List<double>(surface.Points.CountV);
			for (int j = 0; j < surface.Points.CountV; j++)
			{
				nums.Add(surface.Points.GetControlPoint(i, j).Weight);
			}
			this.WeightGrid.Add(nums);
		}
	}

	internal static void ParseWeightGrid(IfcRationalBSplineSurfaceWithKnots surface, List<string> fields, ref int index)
	{
		List<double> nums;
		List<string> lstrs;
		IfcBSplineSurfaceWithKnots.ParseKnotFields(surface, fields, ref index);
		string item = fields[index++];
		// The field is a list of lists. Stripping its outer characters and splitting gives one
		// string per row, and each row is then stripped and split again.
		List<string> lstrs2 = UtilityIFC.Options.SplitParameters(item.Substring(1, item.Length - 2));
		int count = lstrs2.Count;
		for (int i = 0; i < count; i++)
		{
			nums = new List<double>();
			lstrs = UtilityIFC.Options.SplitParameters(lstrs2[i].Substring(1, lstrs2[i].Length - 2));
			for (int j = 0; j < lstrs.Count; j++)
			{
				nums.Add(UtilityIFC.Options.ParseDouble(lstrs[j]));
			}
			// Rows are appended, so parsing into a surface that already has a grid extends it.
			surface.WeightGrid.Add(nums);
		}
	}

	internal static IfcRationalBSplineSurfaceWithKnots Parse(string strDef)
	{
		IfcRationalBSplineSurfaceWithKnots rationalSurface;
		rationalSurface = new IfcRationalBSplineSurfaceWithKnots();
		int index = 0;
		IfcRationalBSplineSurfaceWithKnots.ParseWeightGrid(rationalSurface, UtilityIFC.Options.SplitParameters(strDef), ref index);
		return rationalSurface;
	}

	internal override string STPData()
	{
		// The string at lookup 1321 opens the grid and the first row. For example, a grid
		// [[1,2],[3,4]] gives: base text, the 1321 string, "1", separator, "2", the 5920 string,
		// the 2240 string, "3", separator, "4", the 5920 string, and then a final 5920 string. An
		// empty grid or an empty first row throws.
		string str = base.STPData() + ResourceStrings.LookupString(1321);
		List<double> nums = this.WeightGrid[0];
		str = string.Concat(str, UtilityIFC.Options.FormatDouble(nums[0]));
		for (int i = 1; i < nums.Count; i++)
		{
			str = string.Concat(str, ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(nums[i]));
		}
		str = str + ResourceStrings.LookupString(5920);
		for (int j = 1; j < this.WeightGrid.Count; j++)
		{
			nums = this.WeightGrid[j];
			// Each row after the first is opened by the string at lookup 2240 and closed by the
			// string at lookup 5920.
			str = string.Concat(new string[] { str, ResourceStrings.LookupString(2240), UtilityIFC.Options.FormatDouble(nums[0]) });
			for (int k = 1; k < nums.Count; k++)
			{
				str = string.Concat(str, ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(nums[k]));
			}
			str = str + ResourceStrings.LookupString(5920);
		}
		// This last closing string ends the outer list that 1321 opened.
		return str + ResourceStrings.LookupString(5920);
	}

	internal override Surface GetSurface()
	{
		ControlPoint controlPoint;
		// The surface is rational with 3 dimensions. Its orders are the degrees plus one, and its
		// point counts come from ControlPoints and its first row.
		NurbsSurface nurbsSurface = NurbsSurface.Create(3, true, this.UDegree + 1, this.VDegree + 1, this.ControlPoints.Count, this.ControlPoints[0].Count);
		this.setControlPoints(nurbsSurface);
		// Points and knots must be set before the weights, because the weights are then written
		// onto points that already exist.
		this.setKnots(nurbsSurface);
		for (int i = 0; i < this.WeightGrid.Count; i++)
		{
			// The first row's count is used for every row. WeightGrid must not have more rows or
			// columns than the surface has control points.
			int count = this.WeightGrid[0].Count;
			for (int j = 0; j < count; j++)
			{
				// ControlPoint is a struct, so the changed copy must be written back with
				// SetControlPoint, or the new weight is lost.
				controlPoint = nurbsSurface.Points.GetControlPoint(i, j);
				controlPoint.Weight = this.WeightGrid[i][j];
				nurbsSurface.Points.SetControlPoint(i, j, controlPoint);
			}
		}
		return nurbsSurface;
	}

	internal static string RationalSurfaceKeyword = ResourceStrings.LookupString(15789);
}
