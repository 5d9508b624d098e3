// Stand-in for the host API (Rhino.RhinoMath, Rhino.UnitSystem), written from the callers in this tree.
using System;

namespace Rhino
{
	public enum UnitSystem
	{
		None = 0, Microns = 1, Millimeters = 2, Centimeters = 3, Meters = 4, Kilometers = 5,
		Microinches = 6, Mils = 7, Inches = 8, Feet = 9, Miles = 10, CustomUnits = 11,
		Angstroms = 12, Nanometers = 13, Decimeters = 14, Dekameters = 15, Hectometers = 16,
		Megameters = 17, Gigameters = 18, Yards = 19, Unset = 255
	}

	public static partial class RhinoMath
	{
		public const double UnsetValue = -1.23432101234321e+308;
		public const float UnsetSingle = -1.234321e+38f;
		public const double ZeroTolerance = 2.3283064365386963e-10;
		public const double SqrtEpsilon = 1.490116119385000000e-8;
		public const double DefaultAngleTolerance = Math.PI / 180.0;

		public static double ToRadians(double degrees) { return degrees * Math.PI / 180.0; }
		public static double ToDegrees(double radians) { return radians * 180.0 / Math.PI; }
		public static bool IsValidDouble(double x) { return x != UnsetValue && !double.IsNaN(x) && !double.IsInfinity(x); }
		public static bool IsValidSingle(float x) { return x != UnsetSingle && !float.IsNaN(x) && !float.IsInfinity(x); }
		public static double Clamp(double value, double min, double max) { return value < min ? min : (value > max ? max : value); }
		public static int Clamp(int value, int min, int max) { return value < min ? min : (value > max ? max : value); }

		// metres per unit
		static double Meters(UnitSystem u)
		{
			switch (u)
			{
				case UnitSystem.Microns: return 1e-6;
				case UnitSystem.Millimeters: return 1e-3;
				case UnitSystem.Centimeters: return 1e-2;
				case UnitSystem.Meters: return 1.0;
				case UnitSystem.Kilometers: return 1e3;
				case UnitSystem.Microinches: return 2.54e-8;
				case UnitSystem.Mils: return 2.54e-5;
				case UnitSystem.Inches: return 0.0254;
				case UnitSystem.Feet: return 0.3048;
				case UnitSystem.Yards: return 0.9144;
				case UnitSystem.Miles: return 1609.344;
				case UnitSystem.Angstroms: return 1e-10;
				case UnitSystem.Nanometers: return 1e-9;
				case UnitSystem.Decimeters: return 0.1;
				case UnitSystem.Dekameters: return 10.0;
				case UnitSystem.Hectometers: return 100.0;
				case UnitSystem.Megameters: return 1e6;
				case UnitSystem.Gigameters: return 1e9;
				default: return 1.0;
			}
		}

		/// <summary>Factor that turns a length in unit 'from' into unit 'to'.</summary>
		public static double UnitScale(UnitSystem from, UnitSystem to) { return Meters(from) / Meters(to); }
	}
}
