using System.Collections.Generic;
using System.Globalization; // Cultures

using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    /// <summary>Standard-issue cuboid.</summary>
    /// ENTITY IfcBlock
    ///            SUBTYPE OF (IfcCsgPrimitive3D);
    ///   XLength : IfcPositiveLengthMeasure;
    ///   YLength : IfcPositiveLengthMeasure;
    ///   ZLength : IfcPositiveLengthMeasure;
    /// END_ENTITY;
    public class IfcBlock : IfcCsgPrimitive3D
    {
        internal static string BlockKeyWord = "IFCBLOCK";
        public override string KeyWord { get { return BlockKeyWord; } }

        private double xLength; // 4
        internal double XLength { get { return xLength; } }
        private double yLength; // 5
        internal double YLength { get { return yLength; } }
        private double zLength; // 6
        internal double ZLength { get { return zLength; } }

        /// <summary>Empty constructor for parsing.</summary>
        internal IfcBlock() : base() { }

        /// <summary>Copy constructor.</summary>
        internal IfcBlock(IfcBlock b) : base(b) { this.xLength = b.xLength; this.yLength = b.yLength; this.zLength = b.zLength; }

        /// <summary>Manually set all fields.</summary>
        /// <param name="m">Parent model.</param>
        /// <param name="plane">Position geometric data.</param>
        /// <param name="x">X length.</param>
        /// <param name="y">Y length.</param>
        /// <param name="z">Z length.</param>
        public IfcBlock(STPModelData m, Rhino.Geometry.Plane plane, double x, double y, double z) : base(m, plane, new List<int>())
        { this.xLength = x; this.yLength = y; this.zLength = z; }

        /// <summary>
        /// The fields are read in record order: the inherited fields and placement first, then X, Y
        /// and Z, each moving ipos forward by one.
        /// </summary>
        internal static void ParseBlockFields(IfcBlock b, List<string> arrFields, ref int ipos)
        {
            IfcCsgPrimitive3D.parseFields(b, arrFields, ref ipos);
            // 4
            b.xLength = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
            // 5
            b.yLength = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
            // 6
            b.zLength = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        }

        /// <summary>Parse STP file data and return the correct object type.</summary>
        /// <param name="strDef">STP file line.</param>
        internal static IfcBlock Parse(string strDef)
        {
            IfcBlock b = new IfcBlock();
            int ipos = 0;
            ParseBlockFields(b, UtilityIFC.Options.parseFields(strDef), ref ipos);
            return b;
        }

        internal override string STPData()
        {
            // Lengths are written in the same X, Y, Z order that ParseBlockFields reads them.
            return base.STPData() + "," + UtilityIFC.Options.writeDouble(this.xLength) + "," +
                UtilityIFC.Options.writeDouble(this.yLength) + "," + UtilityIFC.Options.writeDouble(this.zLength);
        }

        // Geometry for Cuboid is made in XYZ directions with one corner at (0,0,0).
        public override Brep GetBrep(bool precise)
        {
            Transform u = GetPlacementTransform();
            // The box spans 0 to each length along world axes, so one corner sits at the origin.
            // The placement transform then moves it into position. For example, x=2, y=3, z=4
            // gives corners (0,0,0) and (2,3,4) before placement.
            Box b = new Box(Plane.WorldXY, new Rhino.Geometry.Interval(0, this.xLength),
                new Rhino.Geometry.Interval(0, this.yLength), new Rhino.Geometry.Interval(0, this.zLength));
            // An invalid placement transform is skipped, which leaves the box at the origin.
            if (u.IsValid == true) b.Transform(u);
            Brep brep = b.ToBrep();
            if (brep == null) return null;
            // Ensures the normals point outward, so later boolean operations treat the box as a
            // solid.
            if (brep.SolidOrientation == BrepSolidOrientation.Inward) brep.Flip();
            return brep;
        } //method
    } // class

} // ns
