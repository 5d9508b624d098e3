/*
 * Represents a surface made by extruding a profile's outer curve along a direction for a given
 * depth, taking profile and placement handling from SweptSurface. Its own two fields follow the
 * inherited ones in both parsing and STPData. GetSurface builds the extrusion in profile
 * coordinates and then applies the placement transform.
 */
using System.Collections.Generic;
using Rhino.Geometry;

internal class IfcSurfaceOfLinearExtrusion : SweptSurface
{
	internal static string ExtrudedKeyWord = "IFCSURFACEOFLINEAREXTRUSION";

	internal int DirectionId;

	internal double Depth;

	public override string KeyWord
	{
		get
		{
			return ExtrudedKeyWord;
		}
	}

	internal DALSALIO.IFC.IfcDirection Direction
	{
		get
		{
			return mModel.Entities[DirectionId] as DALSALIO.IFC.IfcDirection;
		}
	}

	internal IfcSurfaceOfLinearExtrusion()
	{
	}

	internal IfcSurfaceOfLinearExtrusion(IfcSurfaceOfLinearExtrusion other)
		: base((SweptSurface)other)
	{
		DirectionId = other.DirectionId;
		Depth = other.Depth;
	}

	internal IfcSurfaceOfLinearExtrusion(DALSALIO.IFC.STPModelData model, DALSALIO.IFC.IfcProfileDef profile, Plane position, Vector3d extrusion, List<int> ids)
		: base(model, profile, position, ids)
	{
		// The vector is split into a length, stored as Depth, and a direction entity; GetSurface
		// multiplies the two back together.
		Depth = extrusion.Length;
		DirectionId = new DALSALIO.IFC.IfcDirection(model, extrusion, ids).StepId;
	}

	internal static void ReadExtrusionAttributes(IfcSurfaceOfLinearExtrusion entity, List<string> fields, ref int index)
	{
		SweptSurface.ReadSurfaceAttributes(entity, fields, ref index);
		entity.DirectionId = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
		entity.Depth = DALSALIO.IFC.UtilityIFC.Options.ParseReal(fields[index++]);
	}

	internal static IfcSurfaceOfLinearExtrusion Parse(string strDef)
	{
		IfcSurfaceOfLinearExtrusion surface = new IfcSurfaceOfLinearExtrusion();
		int startIndex = 0;
		ReadExtrusionAttributes(surface, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref startIndex);
		return surface;
	}

	internal override string STPData()
	{
		string[] array = new string[5];
		array[0] = base.STPData();
		array[1] = ",";
		array[2] = DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(DirectionId);
		array[3] = ",";
		array[4] = DALSALIO.IFC.UtilityIFC.Options.FormatReal(Depth);
		return string.Concat(array);
	}

	internal override Surface GetSurface()
	{
		Curve curve = GetProfileCurve();
		// With a direction vector of (0,0,1) and a Depth of 3, the profile is extruded 3 units
		// along local Z before the placement moves the result.
		Surface surface = Surface.CreateExtrusion(curve, Direction.DirectionVector * Depth);
		surface.Transform(GetPlacementTransform());
		return surface;
	}
}
