using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// Properties for a typical EN10056 angle
    /// </summary>
    public class StructAngleProperties : StructBasePropertiesTypPerim, IStructAngleProfile
    {
        /// <summary>
        /// Toe fillet radius
        /// </summary>
        internal double RootRadiusValue;
        /// <summary>
        /// Edge onlegger radius
        /// </summary>
        internal double EdgeRadiusValue;

        /// <summary>
        /// Toe fillet radius
        /// </summary>
        public double FilletRadius { get { return RootRadiusValue; } }
        /// <summary>
        /// Edge onlegger radius
        /// </summary>
        public double EdgeRadius { get { return EdgeRadiusValue; } }

        /// <summary>
        /// Constructor for angle properties (new section)
        /// </summary>
        public StructAngleProperties() : base("") { }

        /// <summary>
        /// The emain constructor for a single angle
        /// </summary>
        /// <param name="name">The name of the angle</param>
        /// <param name="depth">The angle's depth (h=w)</param> 
        /// <param name="width">The angle's width</param>    
        /// <param name="webThick">The web thickness</param>
        /// <param name="flangeThick">The flange thickness</param>
        public StructAngleProperties(string name, double depth, double width, double webThick, double flangeThick, double rr, double redge) : base(name)
        {
            h = depth;
            b = width;
            tw = webThick;
            tf = flangeThick;
            RootRadiusValue = rr;
            EdgeRadiusValue = redge;
        }

        /// <summary>
        /// Constructor for angle properties
        /// </summary>
        /// <param name="name">The name of the angle</param>
        /// <param name="depth">The angle's depth (h=w)</param>     
        /// <param name="width">The angle's width</param>  
        /// <param name="webThick">The web thickness</param>
        /// <param name="flangeThick">The flange thickness</param>
        public StructAngleProperties(string name, double depth, double width, double webThick, double flangeThick) : base(name)
        {
            h = depth;
            b = width;
            tw = webThick;
            tf = flangeThick;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="p">Base</param>
        public StructAngleProperties(StructAngleProperties p) : base(p)
        {
            tw = p.WebThickness;
            tf = p.FlangeThickness;
            RootRadiusValue = p.RootRadiusValue;
            EdgeRadiusValue = p.EdgeRadiusValue;
        }

        /// <summary>
        /// Array initiailiser constructor for angle properties
        /// </summary>
        /// <param name="name">The name of the angle</param>
        /// <param name="dims">The array which must have 6 elements in this order: depth, width, web thickness, flange thickness, root radius, edge radius</param>
        public StructAngleProperties(string name, double[] dims) : base(name)
        {
            // dims must hold at least six values in the documented order, otherwise indexing
            // throws.
            h = dims[0];
            b = dims[1];
            tw = dims[2];
            tf = dims[3];
            RootRadiusValue = dims[4];
            EdgeRadiusValue = dims[5];
        }

        /// <summary>
        /// Constructor from 85210 string definition
        /// </summary>
        /// <param name="def">The 85210 string properites definition. eg XSe70/7</param>
        public StructAngleProperties(string def) : base("")
        {
            mName = def;
            // Drops the first two characters and splits the rest on '/'. The first value sets both
            // legs and the second sets both thicknesses, each divided by 1000.
            String[] pvals = def.Substring(2, def.Length - 2).Split('/');
            h = b = double.Parse(pvals[0], ggBasic.niDOT) / 1000.0;
            tw = double.Parse(pvals[1], ggBasic.niDOT) / 1000.0;
            tf = tw;
        }

        /// <summary>
        /// Extrapolate section properties for an angle
        /// </summary>
        /// <param name="sect2">End section at second point</param>
        /// <param name="scale">An extrapolation scale factor</param>
        /// <returns>A new section properties</returns>
        public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
        {
            StructAngleProperties sc2 = (StructAngleProperties)sect2;
            // Linear interpolation of the legs: scale 0 gives this section and 1 gives sect2.
            // Depth 100 to 200 at scale 0.25 gives 125. Thicknesses stay those of this section.
            // Radii are not passed, so the result has none. sect2 must be an angle or the cast
            // throws.
            double depth = h + (sc2.h - h) * scale;
            double width = b + (sc2.b - b) * scale;
            return new StructAngleProperties("", depth, width, WebThickness, FlangeThickness);
        }

        /// <summary>
        /// Extrapolate section properties for an angle
        /// </summary>
        /// This is used for tapered members
        /// <param name="scale">An extrapolation scale factor</param>
        /// <returns>A new section properties</returns>
        public override StructBaseProperties extrapSect2d(double scale)
        {
            // Only the legs are scaled; thicknesses keep their values. Depth 100 at scale 1.5
            // becomes 150 with the same thickness. Radii are not carried over.
            return new StructAngleProperties("", h * scale, b * scale, WebThickness, FlangeThickness);
        }

        /// <summary>
        /// Scale the section
        /// </summary>
        /// <param name="scale">The scale factor</param>
        /// <returns>A new scaled section</returns>
        public override StructBaseProperties scale(double scale)
        {
            // All four dimensions scale together. Radii are not carried to the new section.
            return new StructAngleProperties("", h * scale, b * scale, WebThickness * scale, FlangeThickness * scale);
        }

        /// <summary>
        /// Generate the base angle section with option for fillet at the corner
        /// </summary>
        /// <param name="fillet">True to include the root and edge fillets</param>
        /// <returns>The closed outline of the angle</returns>
        protected Curve getCurve(bool fillet)
        {
            PolyCurve outline = new PolyCurve();

            if (!fillet)
            {
                outline.Append(new LineCurve(new Point3d(0, -b / 2 + WebThickness, h / 2), new Point3d(0, -b / 2, h / 2)));
                outline.Append(new LineCurve(new Point3d(0, -b / 2, h / 2), new Point3d(0, -b / 2, -h / 2)));
                outline.Append(new LineCurve(new Point3d(0, -b / 2, -h / 2), new Point3d(0, b / 2, -h / 2)));
                outline.Append(new LineCurve(new Point3d(0, b / 2, -h / 2), new Point3d(0, b / 2, -h / 2 + FlangeThickness)));
                outline.Append(new LineCurve(new Point3d(0, b / 2, -h / 2 + FlangeThickness), new Point3d(0, -b / 2 + WebThickness, -h / 2 + FlangeThickness)));
                outline.Append(new LineCurve(new Point3d(0, -b / 2 + WebThickness, -h / 2 + FlangeThickness), new Point3d(0, -b / 2 + WebThickness, h / 2)));
                return outline;
            }

            // The first segment starts EdgeRadiusValue short of the web's inner face so the final
            // toe arc can meet it. With a zero radius this matches the unfilleted outline.
            outline.Append(new LineCurve(new Point3d(0, -b / 2 + WebThickness - EdgeRadiusValue, h / 2), new Point3d(0, -b / 2, h / 2)));
            outline.Append(new LineCurve(new Point3d(0, -b / 2, h / 2), new Point3d(0, -b / 2, -h / 2)));
            outline.Append(new LineCurve(new Point3d(0, -b / 2, -h / 2), new Point3d(0, b / 2, -h / 2)));
            // The flange side stops short of the flange thickness by the edge radius, leaving room
            // for the toe arc. With radius 0 it reaches the full thickness.
            Point3d startpt = new Point3d(0, b / 2, -h / 2 + (FlangeThickness - EdgeRadiusValue));
            outline.Append(new LineCurve(new Point3d(0, b / 2, -h / 2), startpt));

            Point3d endpt;
            Point3d midpt;
            Arc arc;

            // bottom web toe fillet
            if (EdgeRadiusValue > 0)
            {
                endpt = new Point3d(0, b / 2 - EdgeRadiusValue, -h / 2 + FlangeThickness);
                // Midpoint of the toe arc, 45° round from its centre at (b/2 - r, -h/2 +
                // FlangeThickness - r). For r = 10 the point sits 7.07 along each axis from that
                // centre, which fixes the arc's bulge direction.
                midpt = new Point3d(0, b / 2 - EdgeRadiusValue + (EdgeRadiusValue / Math.Sqrt(2.0)), -h / 2 + FlangeThickness - EdgeRadiusValue + (EdgeRadiusValue / Math.Sqrt(2.0)));
                arc = new Arc(startpt, midpt, endpt);
                outline.Append(new ArcCurve(arc));
            }
            else
            {
                // With no toe rounding the next straight segment starts where the flange side line
                // ended, keeping the polycurve contiguous.
                endpt = startpt;
            }

            // flange toe fillet
            startpt = new Point3d(0, -b / 2 + WebThickness + RootRadiusValue, -h / 2 + FlangeThickness);
            outline.Append(new LineCurve(endpt, startpt));
            if (RootRadiusValue > 0)
            {
                endpt = new Point3d(0, -b / 2 + WebThickness, -h / 2 + FlangeThickness + RootRadiusValue);
                // Root fillet centre is (-b/2 + WebThickness + r, -h/2 + FlangeThickness + r).
                // The midpoint is taken back toward the inside corner so the arc is concave,
                // filling the root.
                midpt = new Point3d(0, -b / 2 + WebThickness + RootRadiusValue - (RootRadiusValue / Math.Sqrt(2.0)), -h / 2 + FlangeThickness + RootRadiusValue - (RootRadiusValue / Math.Sqrt(2.0)));
                arc = new Arc(startpt, midpt, endpt);
                outline.Append(new ArcCurve(arc));
            }
            else
            {
                // Same continuity rule as the toe: without a root radius the web line starts at
                // the square inner corner.
                endpt = startpt;
            }

            // rest of the profile
            outline.Append(new LineCurve(endpt, new Point3d(0, -b / 2 + WebThickness, h / 2 - EdgeRadiusValue)));
            if (EdgeRadiusValue > 0)
            {
                // Closing toe arc from the inner web face to the top edge. It ends at the point
                // where the outline began, so the polycurve closes only when EdgeRadiusValue
                // matches the offset used on the first segment.
                arc = new Arc(new Point3d(0, -b / 2 + WebThickness, h / 2 - EdgeRadiusValue), new Point3d(0, -b / 2 + WebThickness - EdgeRadiusValue + (EdgeRadiusValue / Math.Sqrt(2.0)), h / 2 - EdgeRadiusValue + (EdgeRadiusValue / Math.Sqrt(2.0))), new Point3d(0, -b / 2 + WebThickness - EdgeRadiusValue, h / 2));
                outline.Append(new ArcCurve(arc));
            }

            return outline;
        }

        /// <summary>
        /// Generate a cross section geometry
        /// </summary>
        /// <param name="tol">A working tolerance</param>
        public override void genGeomXSect(double tol)
        {
            // The filleted outline and the square outline are both passed, so the section data can
            // be computed with and without roundings.
            var outline = getCurve(true); var outline2 = getCurve(false);
            mGeom = calcXSectFromCurve(new List<Curve>(new Curve[] { outline }), new List<Curve>(new Curve[] { outline2 }), tol);
        }

        internal override bool meshSection(double len, ref Mesh mesh3d, ref Mesh mesh3dNoCap, ref Mesh mesh3dNoFillet, ref Mesh mesh3dNoCapNoFillet)
        {
            List<Point3d> pt = new List<Point3d>(6);
            pt.Add(new Point3d(0, -b / 2 + WebThickness, h / 2));
            pt.Add(new Point3d(0, -b / 2, h / 2));
            pt.Add(new Point3d(0, -b / 2, -h / 2));
            pt.Add(new Point3d(0, b / 2, -h / 2));
            pt.Add(new Point3d(0, b / 2, -h / 2 + FlangeThickness));
            pt.Add(new Point3d(0, -b / 2 + WebThickness, -h / 2 + FlangeThickness));
            // The cap is two quads, 0-1-2-5 (web) and 2-3-4-5 (flange), which together cover the L
            // without overlap.
            List<int> capno = new List<int>(new int[] { 0, 1, 2, 5, 2, 3, 4, 5 });
            // Edge index pairs walking the six corners in order and closing back from 5 to 0.
            List<int> line = new List<int>(new int[] { 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 0 });
            StructSectMesh csect = new StructSectMesh(pt, capno, line);
            var m3d = GeomXsect.CreateMeshFromSection(csect, len);
            // Same outline with an empty cap list gives the open-ended extrusion.
            csect = new StructSectMesh(pt, new List<int>(), line);
            var m3dNoCap = GeomXsect.CreateMeshFromSection(csect, len);

            mesh3d = m3d;
            mesh3dNoCap = m3dNoCap;
            // The mesh is built from the square corners only, so the no-fillet variants are plain
            // copies of the meshes above.
            mesh3dNoCapNoFillet = mesh3dNoCap.DuplicateMesh();
            mesh3dNoFillet = mesh3d.DuplicateMesh();
            return true;
        }

        /// <summary>
        /// String representation of an angle
        /// </summary>
        /// <returns>If a name is set, the name is returned, otherwise it is reconstructed manually</returns>
        public override string ToString()
        {
            // When haveRealName is set the stored name is returned unchanged. Otherwise a name is built
            // from the dimensions in the ggBasic.NumberInfo format.
            if (haveRealName)
            {
                return mName;
            }
            else
            {
                return "XSe" + h.ToString(ggBasic.NumberInfo) + "x" + b.ToString(ggBasic.NumberInfo) + "x" + WebThickness.ToString(ggBasic.NumberInfo) + "x" + FlangeThickness.ToString(ggBasic.NumberInfo);
            }
        }

        internal override IFC.IfcProfileDef getIFC(IFC.STPModelData md, string name, List<int> genData)
        {
            // The angle's own root and edge radii go to the exchange profile. The trailing 0 is
            // passed as given.
            return new LShapeProfileDef(md, name, h, b, WebThickness, RootRadiusValue, EdgeRadiusValue, 0, genData);
        }
    }

    /// <summary>
    /// Properties of a typical EN10056 double angle
    /// </summary>
    /// <seealso cref="DALSALIO.Structure.Props.StructAngleProperties" />
    public class StructAngleDoubleProperties : StructAngleProperties
    {
        /// <summary>
        /// The separation distance for the double angle. Clearance between the angle edges.
        /// </summary>
        internal double Spacing;

        /// <summary>
        /// Constructor for angle properties
        /// </summary>
        public StructAngleDoubleProperties() : base() { }

        /// <summary>
        /// Constructor for angle properties
        /// </summary>
        /// <param name="name">The name of the angle</param>
        /// <param name="depth">The angle's depth (h=w)</param>     
        /// <param name="width">The angle's width</param>  
        /// <param name="webThick">The web thickness</param>
        /// <param name="flangeThick">The flange thickness</param>
        /// <param name="spacing">The double angle separation distance</param>
        public StructAngleDoubleProperties(string name, double depth, double width, double webThick, double flangeThick, double spacing) :
            base(name, depth, width, webThick, flangeThick)
        {
            // Spacing is the clear gap between the two angles. Zero puts them in contact.
            Spacing = spacing;
        }

        /// <summary>
        /// Copy constructor for angle properties
        /// </summary>
        /// <param name="p">Base</param>
        public StructAngleDoubleProperties(StructAngleDoubleProperties p) : base(p)
        {
            Spacing = p.Spacing;
        }

        /// <summary>
        /// Array initialiser constructor for angle properties
        /// </summary>
        /// <param name="name">Section name</param>
        /// <param name="dims">An array of properties {depth, width, web thickness, flange thickness, root radius, edge radius, spacing}</param>
        public StructAngleDoubleProperties(string name, double[] dims)
        {
            mName = name;
            h = dims[0];
            b = dims[1];
            tw = dims[2];
            tf = dims[3];
            RootRadiusValue = dims[4];
            EdgeRadiusValue = dims[5];
            // The seventh array element is the spacing, so dims must hold at least seven values.
            Spacing = dims[6];
        }

        /// <summary>
        /// Extrapolate section properties for a double angle between two sections
        /// </summary>
        /// <param name="sect2">End section at second point</param>
        /// <param name="scale">An extrapolation scale factor</param>
        /// <returns>A new section properties</returns>
        public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
        {
            StructAngleDoubleProperties sc2 = (StructAngleDoubleProperties)sect2;
            double depth = h + (sc2.h - h) * scale;
            double width = b + (sc2.b - b) * scale;
            return new StructAngleDoubleProperties("", depth, width, WebThickness, FlangeThickness, Spacing);
        }

        /// <summary>
        /// Extrapolate section properties for a double angle
        /// </summary>
        /// <param name="scale">Scale the section</param>
        /// <returns>A new section properties</returns>
        public override StructBaseProperties extrapSect2d(double scale)
        {
            return new StructAngleDoubleProperties("", h * scale, b * scale, WebThickness, FlangeThickness, Spacing);
        }

        /// <summary>
        /// Scale the section
        /// </summary>
        /// <param name="scale">The scale factor</param>
        /// <returns>A new scaled section</returns>
        public override StructBaseProperties scale(double scale)
        {
            return new StructAngleDoubleProperties("",
                h * scale,
                b * scale,
                WebThickness * scale,
                FlangeThickness * scale,
                Spacing * scale);
        }

        /// <summary>
        /// Generate a cross section geometry
        /// </summary>
        /// <param name="tol">A working tolerance</param>
        public override void genGeomXSect(double tol)
        {
            Curve outline0 = getCurve(true);
            Curve outline0_2 = outline0;
            // Mirroring in the world XY plane negates Z, turning the angle upside down. The shift
            // by b/2 then puts the outer web face at y = 0.
            outline0_2.Transform(Transform.Mirror(Plane.WorldXY));
            outline0_2.Transform(Transform.Translation(new Vector3d(0, b / 2, 0)));
            Curve outline1 = outline0_2.DuplicateCurve();
            // Mirroring in the ZX plane negates Y, giving the second angle back to back with the
            // first about y = 0.
            outline1.Transform(Transform.Mirror(Plane.WorldZX));
            if (Spacing != 0)
            {
                // Each angle moves half the spacing away from the centre, so the clear gap between
                // them equals Spacing.
                outline0_2.Transform(Transform.Translation(new Vector3d(0, Spacing / 2, 0)));
                outline1.Transform(Transform.Translation(new Vector3d(0, -Spacing / 2, 0)));
            }
	        List<Curve> outlines = new List<Curve>(new Curve[] { outline0_2, outline1 });
            Curve outline2 = getCurve(false);
            // The square outlines get the same mirror, shift and spacing as the filleted ones.
            // This keeps both curve sets aligned for the section calculation.
            outline2.Transform(Transform.Mirror(Plane.WorldXY));
            outline2.Transform(Transform.Translation(new Vector3d(0, b / 2, 0)));
            outline0 = outline2.DuplicateCurve();
            outline0.Transform(Transform.Mirror(Plane.WorldZX));
            if (Spacing != 0)
            {
      	        outline2.Transform(Transform.Translation(new Vector3d(0, Spacing / 2, 0)));
                outline0.Transform(Transform.Translation(new Vector3d(0, -Spacing / 2, 0)));
            }
            // Both angles are passed as separate closed curves, so the section data covers the
            // pair as one section.
            mGeom = calcXSectFromCurve(outlines, new List<Curve>(new Curve[] { outline2, outline0 }), tol);
        }

        internal override bool meshSection(double len, ref Mesh mesh3d, ref Mesh mesh3dNoCap, ref Mesh mesh3dNoFillet, ref Mesh mesh3dNoCapNoFillet)
        {
            List<Point3d> pt = new List<Point3d>(8);
            // Eight corners describe the pair as a single outline in the order listed. The cap and
            // edge lists below index into them.
            pt.Add(new Point3d(0, -b,      h / 2      ));
            pt.Add(new Point3d(0,  b,      h / 2      ));
            pt.Add(new Point3d(0,  b,      h / 2 - FlangeThickness ));
            pt.Add(new Point3d(0,  WebThickness,       h / 2 - FlangeThickness ));
            pt.Add(new Point3d(0,  WebThickness,      -h / 2      ));
            pt.Add(new Point3d(0, -WebThickness,      -h / 2      ));
            pt.Add(new Point3d(0, -WebThickness,       h / 2 - FlangeThickness ));
            pt.Add(new Point3d(0, -b,      h / 2 - FlangeThickness ));
            // Two quads form the cap: 0-1-2-7 for the top band and 3-4-5-6 for the stem below it.
            List<int> capno = new List<int>(new int[] {0, 1, 2, 7, 3, 4, 5, 6});
            // Edges run round all eight corners and close from 7 back to 0.
            List<int> line = new List<int>(new int[] { 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 0 });
            StructSectMesh csect = new StructSectMesh(pt, capno, line);
            var m3d = GeomXsect.CreateMeshFromSection(csect, len);
            mesh3d = m3d;
            csect = new StructSectMesh(pt, new List<int>(), line);
            mesh3dNoCap = GeomXsect.CreateMeshFromSection(csect, len);
            // As with the single angle, the no-fillet meshes are copies because no roundings are
            // meshed.
            mesh3dNoCapNoFillet = mesh3dNoCap.DuplicateMesh();
            mesh3dNoFillet = mesh3d.DuplicateMesh();
            return true;
        }

        /// <summary>
        ///  String representation of the angle
        /// </summary>
        /// <returns>If a name is set, the name is returned, otherwise it is reconstructed manually</returns>
        public override string ToString()
        {
            if (haveRealName)
            {
                return mName;
            }
            else
            {
                return "XSe" + h.ToString(ggBasic.NumberInfo) + "x" + b.ToString(ggBasic.NumberInfo) + "x" + WebThickness.ToString(ggBasic.NumberInfo) + "x" + FlangeThickness.ToString(ggBasic.NumberInfo);
            }
        }

        internal override IFC.IfcProfileDef getIFC(IFC.STPModelData md, string name, List<int> genData)
        {
            // The base profile is cast to a parameterised profile so its position can be set. The
            // cast gives null if another profile type is returned.
            var angle = base.getIFC(md, "Angle0", genData) as IFC.IfcParameterizedProfileDef;
            // The base single-angle profile is placed at -(Spacing + b)/2 along x, pointing in
            // -x. Mirroring then gives the partner angle on the other side of the axis.
            angle.mPosition = new IFC.IfcAxis2Placement2D(md, new Point2d(-(Spacing + b) / 2, 0), new Vector2d(-1, 0), genData).StepId;
            var angle2 = new MirroredProfileDef(md, "Angle1", angle, "", genData);
            // The two angles are exported together as one composite profile under the requested
            // name.
            return new CompositeProfileDef(md, name, angle, angle2, "", genData);
        }
    }
}
