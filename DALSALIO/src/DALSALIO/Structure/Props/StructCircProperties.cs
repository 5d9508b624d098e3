using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// A solid round section of diameter hnp.
    /// </summary>
    public partial class StructCircProperties : StructBaseProperties, IStructCircProfile
    {
        internal double hnp;

        public double Diameter { get { return hnp; } }

        public StructCircProperties() : base()
        {
        }

        public StructCircProperties(string name, double diam) : base(name)
        {
            hnp = diam;
        }

        internal StructCircProperties(StructCircProperties p) : base(p)
        {
            hnp = p.hnp;
        }

        /// <summary>
        /// Fills only values left at zero, as the tube does.
        /// </summary>
        internal virtual void CalcSectionProperties()
        {
            if (A == 0) A = Math.PI * hnp * hnp / 4;
            if (Iyy == 0 || Izz == 0) Iyy = Izz = Math.PI * Math.Pow(hnp, 4) / 64;
            if (It == 0) It = Math.PI * Math.Pow(hnp, 4) / 32;
        }

        public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
        {
            return new StructCircProperties("", hnp + (((StructCircProperties)sect2).hnp - hnp) * scale);
        }

        public override StructBaseProperties extrapSect2d(double scale)
        {
            return new StructCircProperties("", hnp * scale);
        }

        public override StructBaseProperties scale(double scale)
        {
            return new StructCircProperties("", hnp * scale);
        }

        public override void genGeomXSect(double tol)
        {
            Circle c = new Circle(new Point3d(0, -hnp / 2, 0), new Point3d(0, hnp / 2, 0), new Point3d(0, 0, hnp / 2));
            mGeom = calcXSectFromCurve(new List<Curve>(new Curve[] { new ArcCurve(c) }), null, tol);
        }

        public override string ToString()
        {
            if (haveRealName) return mName;
            return "D" + (hnp * 1000).ToString(ggBasic.NumberInfo);
        }

        internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData)
        {
            return new IfcCircleProfileDef(md, name, hnp / 2, genData);
        }
    }
}
