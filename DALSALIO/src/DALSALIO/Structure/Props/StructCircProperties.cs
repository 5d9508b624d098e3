/*
 * Models a solid round section by its diameter alone: it derives area and inertias, interpolates
 * or scales new unnamed sections, builds its outline as a circle and writes an IFC circle profile.
 * Unless the section came from the catalogue, its name falls back to the diameter in millimetres.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// A solid round section, given by its diameter.
    /// </summary>
    public partial class StructCircProperties : StructBaseProperties, IStructCircProfile
    {
        internal double diameter;

        public double Diameter { get { return diameter; } }

        public StructCircProperties() : base()
        {
        }

        public StructCircProperties(string name, double diam) : base(name)
        {
            diameter = diam;
        }

        internal StructCircProperties(StructCircProperties p) : base(p)
        {
            diameter = p.diameter;
        }

        /// <summary>
        /// Fills only values left at zero, as the tube does.
        /// </summary>
        internal virtual void CalcSectionProperties()
        {
            // For diameter 0.1: A = π·0.01/4 ≈ 0.00785, Iyy = Izz ≈ 4.91e-6, It ≈ 9.82e-6; It is
            // twice the bending inertia.
            if (A == 0) A = Math.PI * diameter * diameter / 4;
            // If either bending value is zero, both are overwritten.
            if (Iyy == 0 || Izz == 0) Iyy = Izz = Math.PI * Math.Pow(diameter, 4) / 64;
            if (It == 0) It = Math.PI * Math.Pow(diameter, 4) / 32;
        }

        public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
        {
            // Linear in scale: 0 gives this diameter and 1 gives sect2's; sect2 must be a circle
            // or the cast throws.
            return new StructCircProperties("", diameter + (((StructCircProperties)sect2).diameter - diameter) * scale);
        }

        public override StructBaseProperties extrapSect2d(double scale)
        {
            return new StructCircProperties("", diameter * scale);
        }

        public override StructBaseProperties scale(double scale)
        {
            return new StructCircProperties("", diameter * scale);
        }

        public override void genGeomXSect(double tol)
        {
            // Three points on the circle in the YZ plane put the centre at the origin, with radius
            // diameter/2.
            Circle c = new Circle(new Point3d(0, -diameter / 2, 0), new Point3d(0, diameter / 2, 0), new Point3d(0, 0, diameter / 2));
            mGeom = calcXSectFromCurve(new List<Curve>(new Curve[] { new ArcCurve(c) }), null, tol);
        }

        public override string ToString()
        {
            if (haveRealName) return mName;
            // Diameter 0.1 is written as D100.
            return "D" + (diameter * 1000).ToString(ggBasic.NumberInfo);
        }

        internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData)
        {
            // IFC takes the radius, so the diameter is halved.
            return new IfcCircleProfileDef(md, name, diameter / 2, genData);
        }
    }
}
