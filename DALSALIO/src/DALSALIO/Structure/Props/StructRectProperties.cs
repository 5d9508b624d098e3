/*
 * Models a solid rectangle by depth and width: it interpolates or scales new unnamed sections,
 * builds its centred outline and writes an IFC rectangle profile.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// A solid rectangle, depth along Z and width along Y.
    /// </summary>
    public partial class StructRectProperties : StructBasePropertiesTyp, IStructRectProfile
    {
        public StructRectProperties(string name, double depth, double width) : base(name)
        {
            h = depth;
            b = width;
        }

        /// <summary>
        /// Nothing to add: h and b are copied by the base.
        /// </summary>
        internal StructRectProperties(StructRectProperties p) : base(p)
        {
        }

        public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
        {
            StructRectProperties s2 = (StructRectProperties)sect2;
            // At scale 0.5, between 0.3 deep by 0.2 wide and 0.5 deep by 0.4 wide, this gives 0.4
            // deep by 0.3 wide; sect2 must be a rectangle or the cast throws.
            return new StructRectProperties("", h + (s2.h - h) * scale, b + (s2.b - b) * scale);
        }

        public override StructBaseProperties extrapSect2d(double scale)
        {
            return new StructRectProperties("", h * scale, b * scale);
        }

        public override StructBaseProperties scale(double scale)
        {
            return new StructRectProperties("", h * scale, b * scale);
        }

        public override void genGeomXSect(double tol)
        {
            // Centred on the origin in the YZ plane and closed by repeating the first corner.
            Polyline pl = new Polyline(new Point3d[] { new Point3d(0, -b / 2, h / 2), new Point3d(0, b / 2, h / 2), new Point3d(0, b / 2, -h / 2), new Point3d(0, -b / 2, -h / 2), new Point3d(0, -b / 2, h / 2) });
            mGeom = calcXSectFromCurve(new List<Curve>(new Curve[] { new PolylineCurve(pl) }), null, tol);
        }

        /// <summary>
        /// Written as Parse reads it back: 'R', width, 'x', depth, in millimetres.
        /// </summary>
        public override string ToString()
        {
            if (haveRealName) return mName;
            // Width 0.2 and depth 0.3 give R200x300.
            return "R" + (b * 1000).ToString(ggBasic.NumberInfo) + "x" + (h * 1000).ToString(ggBasic.NumberInfo);
        }

        internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData)
        {
            // Depth goes first, then width, the reverse of the text form.
            return new IfcRectangleProfileDef(md, name, h, b, genData);
        }
    }
}
