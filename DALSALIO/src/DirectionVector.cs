/*
 * Represents an IFC vector as a reference to an IfcDirection plus a magnitude. Constructors create
 * the direction entity in the model and record the length; ParseFields and STPData read and write
 * the reference, then the magnitude, in that order. GetScaledDirection rebuilds a vector by
 * multiplying the stored direction by the magnitude.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;
using Forms = System.Windows.Forms;

/// <summary>
/// https://standards.buildingsmart.org/IFC/DEV/IFC4_2/FINAL/HTML/schema/ifcgeometricconstraintresource/lexical/ifcvector.htm
/// </summary>
internal class DirectionVector: IfcGeometricRepresentationItem
{
	internal int DirectionRef;
	internal double Magnitude;

	public override string KeyWord => DirectionKeyword;

	internal static string DirectionKeyword = "IFCVECTOR";

	internal DirectionVector() { }
	internal DirectionVector(DirectionVector obj)
			: base(obj)
	{
		DirectionRef = obj.DirectionRef;
		Magnitude = obj.Magnitude;
	}

	internal DirectionVector(
			STPModelData m,
			Vector3d paraV3d,
			List<int> aliasIDs)
			: base(m, aliasIDs)
	{
		this.DirectionRef = new IfcDirection(m, paraV3d, aliasIDs).Id;
		this.Magnitude = paraV3d.Length;
	}

	internal DirectionVector(
			STPModelData m,
			IfcCartesianPoint origin,
			IfcCartesianPoint p,
			List<int> aliasIDs)
			: base(m, aliasIDs)
	{
		Point3d O = origin.Position3d;
		Point3d P = p.Position3d;
		// Points at the same height, within ModelContext.Tolerance, give a 2D direction and a 2D
		// length. The vector runs from p to origin: origin (3,4,0) and p (0,0,0) give (3,4) and
		// magnitude 5.
		if (Math.Abs(O.Z - P.Z) < ModelContext.Tolerance)
		{
			Vector2d vec = new Vector2d(O.X - P.X, O.Y - P.Y);
			IfcDirection direction2d = new IfcDirection(m, vec, aliasIDs);
			this.DirectionRef = direction2d.Id;
			this.Magnitude = vec.Length;
		}

		else
		{
			// Otherwise the full 3D difference is used, so any Z gap adds to the magnitude.
			Vector3d vec = O - P;
			IfcDirection direction = new IfcDirection(m, vec, aliasIDs);
			this.DirectionRef = direction.Id;
			this.Magnitude = vec.Length;
		}
	}

	internal static void ParseFields(DirectionVector me, List<string> x, ref int fieldIndex)
	{
		IfcGeometricRepresentationItem.parseFields(me, x, ref fieldIndex);
		me.DirectionRef = UtilityIFC.Options.parseInt(x[fieldIndex++]);
		me.Magnitude = UtilityIFC.Options.parseDouble(x[fieldIndex++]);
	}

	internal static DirectionVector Parse(string strDef)
	{
		DirectionVector me = new DirectionVector();
		int sIndex = 0;
		ParseFields(me, UtilityIFC.Options.parseFields(strDef), ref sIndex);
		return me;
	}

	internal Rhino.Geometry.Vector3d GetScaledDirection()
	{
		// DirectionRef must name an IfcDirection in the pool, or the cast throws.
		return ((IfcDirection)_model.Pool[DirectionRef]).DirectionVector * Magnitude;
	}

	internal IfcDirection GetDirection()
	{
		return (IfcDirection)_model.Pool[DirectionRef];
	}

	internal override string STPData()
	{
		return (base.STPData()
				+ "," + UtilityIFC.Options.getReference(DirectionRef)
				+ ","
				+ UtilityIFC.Options.getFieldValue(Magnitude));
	}

}
