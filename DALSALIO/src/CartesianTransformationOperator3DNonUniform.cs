/*
 * Extends the 3D operator with two more scale factors, which are parsed after all inherited fields
 * and written after the inherited STPData text in the same order. ScaleAround turns the inherited
 * ScaleFactor and the two extra factors into a non-uniform Rhino scale about a point.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using DALSALIO.IFC;


internal class CartesianTransformationOperator3DNonUniform : IfcCartesianTransformationOperator3D {

	#region DATA
	internal static String OperatorKeyWord = ResourceStrings.LookupString(1027);
	public override string KeyWord { get { return OperatorKeyWord; } }
	/// <summary>
	/// Both extra factors default to 1.0, so they leave their axes unscaled unless a constructor or
	/// ParseFields sets them.
	/// </summary>
	double scale2 = 1.0;
	double scale3 = 1.0;
	internal double ScaleX { get { return scale2; } }
	internal double ScaleY { get { return scale3; } }
	#endregion DATA

	#region c&d
	internal CartesianTransformationOperator3DNonUniform() { }
	internal CartesianTransformationOperator3DNonUniform(CartesianTransformationOperator3DNonUniform p): base(p){
		scale2 = p.scale2;
		scale3 = p.scale3;
	}
	/// <summary>
	/// ScaleFactor has to be set after the base constructor, because that constructor fixes the
	/// scale at 1.0.
	/// </summary>
	internal CartesianTransformationOperator3DNonUniform(STPModelData model, Plane place, double scale, double scale2, double scale3, List<int> genData): base(model, place, genData){
		ScaleFactor = scale;
		this.scale2 = scale2;
		this.scale3 = scale3;
	}
	#endregion c&d

	#region iN&Out
	internal static CartesianTransformationOperator3DNonUniform Parse(string strDef)
	{
		CartesianTransformationOperator3DNonUniform p = new CartesianTransformationOperator3DNonUniform();
		int pos = 0;
		ParseFields(p, UtilityIFC.Options.Split(strDef), ref pos);
		return p;
	}
	internal static void ParseFields(CartesianTransformationOperator3DNonUniform p, List<string> args, ref int pos)
	{
	    IfcCartesianTransformationOperator3D.ParseFields(p, args, ref pos);
	    p.scale2 = UtilityIFC.Options.ParseReal(args[pos++]);
	    p.scale3 = UtilityIFC.Options.ParseReal(args[pos++]);
    }
	internal override string STPData() { return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(scale2) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(scale3); }
    #endregion iN&Out

	#region EXTENT Func
	/// <summary>
	/// ScaleFactor scales along X, ScaleX along Y and ScaleY along Z, in a world-aligned plane at
	/// offset; the operator's own axes play no part. With factors 2, 3 and 4 about (1,0,0), the
	/// point (2,1,1) maps to (3,3,4).
	/// </summary>
	internal override Transform ScaleAround(Point3d offset) { return Transform.Scale(new Plane(offset, Vector3d.XAxis, Vector3d.YAxis), ScaleFactor, ScaleX, ScaleY); }
	#endregion EXTENT Func
}
