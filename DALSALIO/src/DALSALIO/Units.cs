/*
 * Keeps static conversion tables whose entries follow the member order of the unit enums, so each
 * factor getter casts its enum to an index and reads one entry. The parse methods map unit names
 * to enum members. parseLength and parseForce also store an unknown name and its factor in the
 * last slot of their shared static arrays, and later lookups see that stored value.
 * getXformUnitToSI turns IFC length unit names into factors to metres. An instance holds one
 * chosen unit for each quantity.
 */
using System;
using Rhino;
using Rhino.Geometry;

namespace DALSALIO
{
    /// <summary>
    /// Represents units from the various modelling shells (IFC, FEA)
    /// and has a reference to Rhino's USystem
    /// </summary>
    public class Units
    {
        public enum Force { N, kN, MN, lbf, kip, user};
        public enum Moment { Nm, Nmm, kNm, lbfFt, lbfIn, kipIn, user };
        public enum Stress { Pa, kPa, MPa, GPa, Nm2, Nmm2, kipin2, PSI, PSF, ksi, user };
        public enum ForcePerLength { NewtonPerMetre, KiloNewtonPerMetre, PoundsPerInch, PoundsPerFoot, KipPerInch, KipPerFoot };
        public enum Mass { kg, t, kt, g, lb, ton, slug, kips2ft, kips2in, lbs2ft, lbs2in, kip, user };
        public enum Length { m, cm, mm, ft, inch};
        public enum Area { m2, mm2, ft2, inch2, yd2, cm2};
        public enum Volume { m3, cm3, mm3, yd3, ft3, inch3, litre, USgallon };
        internal enum Temperature { K, C, F, user };
        internal enum Energy { J, kJ, MJ, kWh, inlbf, ftlbf, Cal, Btu, user };
        internal enum Time { s, ms, min, h, d, user };

        static public double MetreToFeet;
        static public double FeetToMetre;

        /// <summary>
        /// Has one entry for each Force member. The final slot belongs to user and is filled by
        /// parseForce.
        /// </summary>
        static string[] mForceStrings = new string[]{ "N", "kN", "MN", "lbf", "kip", "" };
        /// <summary>
        /// These factors convert from SI: a value in newtons times the factor gives the value in
        /// the unit, so 1000 N times 1.0e-3 is 1 kN.
        /// </summary>
        static internal double[] mForceConversion = { 1.0, 1.0e-3, 1.0e-6, 2.2480894387E-01, 2.2480894387E-4, 0 };
        static internal double[] mMomentConversion = { 1.0, 1.0e+3, 1.0e-3, 0.73756214728, 8.8507457676, 8.8507457676e-3, 0 };

        static string[] mLengthStrings = new string[] { "m", "cm", "mm", "ft", "inch", ""};
        /// <summary>
        /// Has six entries while Length has five members, and the sixth slot takes a custom factor
        /// from parseLength. The factors convert from metres, so 2 m times 3.28084 is about 6.56
        /// ft.
        /// </summary>
        static internal double[] mLengthConversion = new double[] { 1.0, 100, 1000.0, 3.28084, 39.3708, 0 };

        /// <summary>
        /// Area and volume factors also convert from SI, so 1 m2 times 1.0e+6 is 1,000,000 mm2.
        /// </summary>
        static internal double[] mAreaConversion = new double[] { 1.0, 1.0e+6, 10.7639111056, 1550.0031, 1.19599005, 1.0e+4};
        static internal double[] mVolumeConversion = new double[] { 1.0, 1.0e+6, 1.0e+9, 1.30795062, 3.53146667e+1, 6.10237441e+4, 1.0e+3, 2.64172052e+2 };
        static internal double[] mMassConversion = new double[] { 1.0, 1.0E-3, 1.0E-6, 1000.0, 2.20462262185, 984.207E-6, 68.5401E-3, 68.5218E-6, 5710.04E-9, 68.5218E-3, 5.71004E-3, 0.00220462, 0 };

        /// <summary>
        /// Has one entry for each Stress member. Nm2 has the same factor as Pa, and Nmm2 the same
        /// as MPa.
        /// </summary>
        static internal double[] mStressConversions = new double[] { 1, 1.0e-3, 1.0e-6, 1.0e-9, 1.0, 1.0e-6,
            1.4503773800721813E-07,1.4503773800721815E-04,2.0884417972831127E-02,1.4503773800721813E-07,1.00000000000000 };

        /// <summary>
        /// These factors convert toward SI, the opposite direction to the other tables: 2 kN/m
        /// times 1.0E+3 is 2000 N/m.
        /// </summary>
        static internal double[] mForcePerLengthConversion = { 1.0, 1.0E+3, 175.13, 14.59389, 175.13E+3, 14.594E+3 };

        /// <summary>
        /// FeetToMetre is derived as the reciprocal, so the two values always agree.
        /// </summary>
        static Units()
        {
            MetreToFeet = 3.2808399;
            FeetToMetre = 1.0 / MetreToFeet;
        }

        internal enum Acceleration : int{ ms2, cms2, mms2, fts2, ins2, g, pg, mg, Gal, user };

        /// <summary>
        /// There is no bounds check, so a value cast to Force outside its members throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static double getForceUnitFactor(Units.Force f)
        {
            return mForceConversion[(int)f];
        }

        public static double getMomentUnitFactor(Units.Moment m)
        {
            return mMomentConversion[(int)m];
        }

        public static double GetPressureUnitFactor(Units.Stress s)
        {
            return mStressConversions[(int)s];
        }

        public static double getForcePerLengthUnitFactor(Units.ForcePerLength s)
        {
            return mForcePerLengthConversion[(int)s];
        }

        public static double getMassFactor(Units.Mass m)
        {
            return mMassConversion[(int)m];
        }

        /// <summary>
        /// Rhino unit systems with no matching Length member fall back to metres.
        /// </summary>
        internal static Length Convert(UnitSystem sys)
        {
            switch (sys)
            {
                case UnitSystem.Meters: return Length.m;
                case UnitSystem.Centimeters: return Length.cm; ;
                case UnitSystem.Millimeters: return Length.mm;
                case UnitSystem.Feet: return Length.ft;
                case UnitSystem.Inches: return Length.inch;
                default: return Length.m;
            }
        }

        public static double getAreaUnitFactor(Units.Area a)
        {
            return mAreaConversion[(int)a];
        }

        public static double getVolumeUnitFactor(Units.Volume v)
        {
            return mVolumeConversion[(int)v];
        }

        internal Units()
        {
        }

        /// <summary>
        /// Each instance field records one unit choice per quantity, and length has three separate
        /// choices.
        /// </summary>
        internal Units.Force mForce;
        internal Units.Length mLenLarge;
        internal Units.Length mLenSmall;
        internal Units.Length mLenSec;
        internal Units.Mass mMass;
        internal Units.Time mTime;
        internal Units.Temperature mTemp;
        internal Units.Stress mStress;
        internal Units.Acceleration mGroundAccel;
        internal Units.Energy mEnergy;

        /// <summary>
        /// Compares case-insensitively against every name except the last slot, because
        /// GetUpperBound(0) is 5 here. An unmatched name overwrites slot 5 of both arrays and the
        /// method returns Length.m. The stored custom name is never matched itself, and a later
        /// unknown name replaces it.
        /// </summary>
        internal static Length parseLength(string length, double factor)
        {
            int i;
            for(i = 0; i < mLengthStrings.GetUpperBound(0);++i)
                if (string.Compare(length, mLengthStrings[i], true) == 0)
                    return (Length)i;

            // if we land here, the name of the unit was not found
            mLengthStrings[i] = length;
            mLengthConversion[i] = factor;
            return Length.m;
        }

        /// <summary>
        /// Works like parseLength, but an unmatched name goes into the user slot and Force.user is
        /// returned, so getForceUnitFactor(Force.user) then yields the stored factor.
        /// </summary>
        internal static Force parseForce(string force, double factor)
        {
            int i;
            for (i = 0; i < mForceStrings.GetUpperBound(0); ++i)
                if (string.Compare(force, mForceStrings[i], true) == 0)
                    return (Force)i;

            // if we land here, the name of the unit wa not found
            mForceStrings[i] = force;
            mForceConversion[i] = factor;
            return Force.user;
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive, so "mpa" fails while a numeric string such as "2"
        /// parses to MPa. Any input that throws maps to Stress.user.
        /// </summary>
        internal static Stress parseStress(string stress, double factor)
        {
            try
            {
              object newForce =  Enum.Parse(typeof(Stress), stress);
              return (Stress)newForce;
            }
            catch (Exception)
            {
                return Stress.user;
            }
        }

        /// <summary>
        /// Converts the various strings of IFC length Units to
        /// a transformation factor :
        /// </summary>
        /// <param name="strUnit"> String value of given unit.</param>
        /// <returns></returns>
        public static double getXformUnitToSI(string strUnit)
        {
            // Trim throws on a null argument. Each comparison ignores case, so " feet " gives
            // 0.3048.
            string unitName = strUnit.Trim();
            double unit = 1.0;
            if (string.Compare("MILLIMETRES", unitName, true) == 0)
            {
                unit = 0.001;
            }
            if (string.Compare("CENTIMETRES", unitName, true) == 0)
            {
                unit = 0.01;
            }
            if (string.Compare("FEET", unitName, true) == 0)
            {
                unit = 0.3048;
            }
            if (string.Compare("INCH", unitName, true) == 0)
            {
                unit = 0.0254;
            }
            // A factor other than 1.0 means a name matched. Otherwise METRES returns 1.0 silently,
            // and any other name prints an error and still returns 1.0.
            if (unit != 1.0)
                return unit;
            if (string.Compare("METRES", unitName, true) != 0)
                ggBasic.printMessage("ERROR: could not find unit conversion factor: " + unitName + "\n");
            return unit;
        }
    }
}
