/*
 * Defines wall entities that are built from Rhino geometry and read from or written to STEP
 * records. The constructors take either an open axis (a line, an arc or any open curve) or a
 * closed planar outline. For an axis, CreateShape attaches a material layer set usage, places the
 * wall at the axis start, and builds two representations: the axis itself and a body made from an
 * offset band around the axis, extruded and then clipped. For an outline, the wall is extruded by
 * the thickness of the layer set. Parse and ReadAttributes read the predefined type after the base
 * fields, STPData writes it back, and GetBaseCurve recovers the axis and its dimensions.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.Collections;
using Rhino.Display;
using Rhino.UI;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
    public class IfcWall : IfcBuildingElement
    {
        public override string KeyWord => KeyWordText;
        public IfcWallTypeEnum PredefinedType
        {
            get { return predefinedTypeValue; }
            set { predefinedTypeValue = value; }
        }
        /// <summary>
        /// Identifies the predefined types of a wall from which the type required may be set.
        /// </summary>
        internal IfcWallTypeEnum predefinedTypeValue = IfcWallTypeEnum.NOTDEFINED;

        /// <summary>
        /// IfcWall is one of the most commonly used element types and is defined as a vertical construction that bounds a space. Quite commonly, an IfcWall is used to create space boundaries (see the IfcRelSpaceBoundary entity for more information.)
        /// 
        /// The geometric representation of IfcWall is usually defined by a-rectangular- profile that is swept along the- principle routing path of the element. The principle geometric representation might either be defined with a Axis curve and an extruded area solid, or by defining a swept solid for each individual lift. 
        /// 
        /// Additional geometric representations are often reused, such as the- BoundingBox- representation, the Axis curve, and also the SurfaceModel representation.
        /// </summary>
        internal IfcWall() { }
        internal IfcWall(IfcWall a) : base(a) { predefinedTypeValue = a.predefinedTypeValue; }
        internal IfcWall(IfcBuildingElement a) : base(a) { }
        /// <summary>
        /// Public entry point that passes an empty genData list to the base constructor.
        /// </summary>
        public IfcWall(IfcProduct container, IfcRepresentationItem optRep) : base(container, optRep, new List<int>())
        {
        }

        /// <summary>
        /// The base constructor receives null as its third argument, between the wall type and the
        /// representation item.
        /// </summary>
        internal IfcWall(IfcProduct container, IfcWallType fullType, IfcRepresentationItem item, List<int> lis) : base(container, fullType, null, item, lis)
        {
        }
        internal IfcWall(IfcProduct container, IfcRepresentationItem item, List<int> lis) : base(container, item, lis)
        {
        }

        /// <summary>
        /// Most IfcWall elements are defined as "single wall", which means the centre line is defined as a straight line, or just a sweeping curve of some type, such as an arc (for a curved wall). Those are applied in this constructor.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="q"></param>
        /// <param name="c"></param>
        /// <param name="height"></param>
        /// <param name="offset"></param>
        /// <param name="positive"></param>
        /// <param name="clippings"></param>
        /// <param name="genData"></param>
        internal IfcWall(IfcProduct container, IfcWallType q, Line c, double height, double offset, bool positive, List<Plane> clippings, List<int> genData) : base(container, q, null, genData)
        {
            // Wrapping the Line as a LineCurve sends CreateShape into its rectangle branch, which
            // skips curve offsetting.
            CreateShape(container, q, new LineCurve(c), height, offset, positive, clippings, genData);
        }
        internal IfcWall(IfcProduct container, IfcWallType q, Arc c, double height, double offset, bool positive, List<Plane> clippings, List<int> genData) : base(container, q, null, genData)
        {
            // An ArcCurve is not a LineCurve, so CreateShape builds the band by offsetting the arc
            // twice.
            CreateShape(container, q, new ArcCurve(c), height, offset, positive, clippings, genData);
        }

        /// <summary>
        /// Builds a wall from a closed planar outline. Here height does not set the extrusion
        /// depth; it moves the outline along the plane normal. For example, with height 3 both the
        /// outline and the placement origin shift 3 units along the plane's Z axis.
        /// </summary>
        internal IfcWall(IfcProduct container, IfcWallType q, Curve c, double height, bool positive, double tolerance, List<int> genData) : base(container, q, null, genData)
        {
            IfcMaterialLayerSet ml = ((IfcTypeObject)q).GetMaterialLayerSet();
            if (ml == null) throw new Exception("Material set for wall not specified: " + q.ToString());
            // An open curve is rejected here, because an open curve should go through the axis
            // constructors.
            if (!c.IsClosed) throw new Exception(ResourceStrings.LookupString(31612));

            Plane p = new Plane();
            bool success = c.TryGetPlane(out p, tolerance);

            // A curve for which TryGetPlane fails throws at this point.
            if (success == false) throw new Exception("Each material set must contain at least one item with non-zero, positive thickness.");

            Curve c1 = c.DuplicateCurve();
            // Shifts smaller than the tolerance are ignored, so the plane from TryGetPlane is kept
            // unchanged.
            if (Math.Abs(height) > tolerance)
            {
                Vector3d v = p.ZAxis;
                v.Unitize();
                c1.Translate(height * v);
                p = new Plane(p.Origin + height * v, p.XAxis, p.YAxis);
            }
            // Expresses the outline in the plane's own coordinates so that the profile lies on
            // WorldXY. The placement created below puts it back in position.
            c1.Transform(Transform.ChangeBasis(Plane.WorldXY, p));

            IfcProfileDef profile = IfcProfileDef.FromCurve(mModel, "wall", c1, tolerance, genData);
            if (profile == null) throw new Exception(ResourceStrings.LookupString(31529));

            // The extrusion depth is the recalculated thickness of the layer set, not the height
            // parameter.
            IfcExtrudedAreaSolid body = new IfcExtrudedAreaSolid(profile, Plane.WorldXY, ml.RecalculateThickness(), genData);
            Placement = new IfcLocalPlacement(mModel, container, this, p, genData);
            // The result is not stored; the shape receives this wall as its product.
            new IfcProductDefinitionShape("", "", body, this, genData);
        }

        internal IfcWall(IfcProduct container, IfcWallType fullType, Curve c, double height, double offset, bool positive, List<Plane> clippings, List<int> genData) : base(container, fullType, null, genData)
        {
            CreateShape(container, fullType, c, height, offset, positive, clippings, genData);

        }
        /// <summary>
        /// Converts an open axis into a placement, an axis representation and a clipped extruded
        /// body, and assigns the layer set usage. The offset is measured from the axis to the first
        /// face of the band, and positive picks the side on which the thickness is added.
        /// </summary>
        internal void CreateShape(IfcProduct container, IfcWallType fullType, Curve c, double height, double offset, bool positive, List<Plane> clippings, List<int> genData)
        {
            double tol = mModel.Tolerance;

            // Closed curves are refused, because this path always expects an open axis.
            if (c.IsClosed) // closed signifies that the IfcWall is a non-axis oriented closed curve, for example, a closed polyline.
            {
                throw new Exception("A wall must have a converted IfcPolyline profile definition whose Points array has at least 2 members, but this one has ");
            }

            {
                IfcMaterialLayerSet mlayers = ((IfcTypeObject)fullType).GetMaterialLayerSet();
                if (mlayers == null) throw new Exception("Material set for wall not specified: " + fullType.ToString());

                STPModelData sdb = fullType.mModel;
                // Records the layer usage along AXIS2, with its sense taken from positive and its
                // offset taken from offset, so that GetBaseCurve can read these values back later.
                MaterialLayerSetUsage mlsUse = new MaterialLayerSetUsage(sdb, mlayers, IfcLayerSetDirectionEnum.AXIS2, (positive ? IfcDirectionSenseEnum.POSITIVE : IfcDirectionSenseEnum.NEGATIVE), offset, genData);
                AssignMaterial(mlsUse);

                // Local X follows the start tangent, and local Y is Z crossed with that tangent.
                // For example, a tangent of (1,0,0) gives Y = (0,1,0), to the left of the
                // direction of travel in plan.
                Vector3d v = c.TangentAtStart;
                v.Unitize();
                Vector3d v1 = Vector3d.CrossProduct(Vector3d.ZAxis, v);
                Plane p = new Plane(c.PointAtStart, v, v1);

                Placement = new IfcLocalPlacement(mModel, container, this, p, genData);
                Curve c1 = c.DuplicateCurve();
                // After this transform the axis starts at the local origin and leaves along +X.
                // The band coordinates below depend on that.
                c1.Transform(Transform.ChangeBasis(Plane.WorldXY, p));
                // The axis representation is added first, and the body is added after it.
                IfcShapeRepresentation shapeRep = IfcShapeRepresentation.FromCurve(sdb, c1, tol, genData);

                List<IfcRepresentation> repItems = new List<IfcRepresentation>();
                repItems.Add(shapeRep);

                // since this is usually an Axis curve, we have to create a polycurve on it to use as the boundary curve of the swept boundary rep
                double depth = mlayers.RecalculateThickness();

                // A straight axis gives a rectangle directly. For example, with length 5, offset
                // 0.1, positive true and depth 0.3, offset2 is 0.4 and the corners are (0,0.1),
                // (5,0.1), (5,0.4) and (0,0.4).
                if (c is LineCurve)
                {
                    double wallLength = ((LineCurve)c).Line.Length;
                    double offset2 = offset + (positive ? 1 : -1) * depth;
                    Polyline pline = new Polyline();
                    pline.Add(new Point3d(0, offset, 0));
                    pline.Add(new Point3d(wallLength, offset, 0));
                    pline.Add(new Point3d(wallLength, offset2, 0));
                    pline.Add(new Point3d(0, offset2, 0));
                    // Repeating the first point closes the polyline, which a profile needs.
                    pline.Add(pline[0]);
                    c1 = new PolylineCurve(pline);
                }
                else
                {
                    // A curved axis is first shifted by |offset|. The point (0,offset,0) selects
                    // the side from the sign of offset.
                    if (Math.Abs(offset) > mModel.Tolerance)
                    {
                        Curve[] curves = c1.Offset(new Point3d(0, offset, 0), Vector3d.ZAxis, Math.Abs(offset), tol, CurveOffsetCornerStyle.None);
                        if (curves.Length == 0) throw new Exception("Offset failed in IfcWall.");
                        else if (curves.Length == 1) c1 = curves[0];
                        else
                        {
                            // When the offset returns several pieces, they are joined. If they
                            // still do not form one curve, they are chained into a PolyCurve so
                            // that c1 stays a single curve.
                            curves = Curve.JoinCurves(curves, tol, false);
                            if (curves.Length > 1)
                            {
                                PolyCurve curves2 = new PolyCurve();
                                for (int i = 0; i < curves.Length; i++)
                                {
                                    curves2.Append(curves[i]);
                                }
                                c1 = curves2;
                            }
                            else
                                c1 = curves[0];
                        }
                    }
                    // Offsets the shifted axis by the layer depth toward local +Y when positive is
                    // true and toward -Y otherwise, which produces the second edge of the band.
                    Curve[] curves3 = c1.Offset(c1.PointAtStart + new Vector3d(0, (positive ? 1 : -1) * depth, 0), Vector3d.ZAxis, depth, tol, CurveOffsetCornerStyle.None);
                    if (curves3 == null || curves3.Length == 0)
                    {
                        // When the side point fails on a closed curve, the centroid of the
                        // enclosed area is used as the side point instead.
                        if (c1.IsClosed)
                        {
                            AreaMassProperties amp = AreaMassProperties.Compute(c1);
                            curves3 = c1.Offset(amp.Centroid, Vector3d.ZAxis, depth, tol, CurveOffsetCornerStyle.None);
                            if (curves3 == null || curves3.Length == 0) throw new Exception("Offset failed in IfcWall.");
                        }
                        else throw new Exception("Offset failed in IfcWall.");
                    }
                    Curve c2;
                    if (curves3.Length == 1) c2 = curves3[0];
                    else
                    {
                        curves3 = Curve.JoinCurves(curves3, tol, false);
                        if (curves3.Length > 1)
                        {
                            PolyCurve curves4 = new PolyCurve();
                            for (int i = 0; i < curves3.Length; i++)
                            {
                                curves4.Append(curves3[i]);
                            }
                            c2 = curves4;
                        }
                        else
                            c2 = curves3[0];
                    }
                    // Joins both edges with two straight end segments into one closed outline.
                    // Only the first joined curve is used.
                    curves3 = Curve.JoinCurves(new List<Curve>() { c1, c2, new LineCurve(c1.PointAtEnd, c2.PointAtEnd), new LineCurve(c2.PointAtStart, c1.PointAtStart) }, tol, false);
                    c1 = curves3[0];
                }

                // The profile takes the wall's Name, or "Wall" when the name is empty.
                IfcProfileDef profileDef = IfcProfileDef.FromCurve(sdb, string.IsNullOrEmpty(Name) ? "Wall" : Name, c1, tol, genData);
                // Here height does set the extrusion depth, along the local Z axis of the
                // placement.
                IfcExtrudedAreaSolid body = new IfcExtrudedAreaSolid(profileDef, Plane.WorldXY, height, genData);
                // The clipping planes are applied to the body before it is wrapped as the second
                // representation.
                repItems.Add(new IfcShapeRepresentation(new List<IfcRepresentationItem> { setClippings(body, clippings, genData) }));

                // Attaches both the axis representation and the body representation to this wall.
                new IfcProductDefinitionShape(repItems, this, genData);
            }

        }
        internal static IfcWall Parse(string str)
        {
            IfcWall s = new IfcWall();
            int i = 0;
            ReadAttributes(s, UtilityIFC.Options.Split(str), ref i);
            return s;
        }

        /// <summary>
        /// Reads the base element fields first, then one predefined-type field unless the model's
        /// export flag is 2x3. The index i is advanced past every field that is consumed.
        /// </summary>
        internal static void ReadAttributes(IfcWall s, List<string> arrFields, ref int i)
        {
            IfcBuildingElement.parseFields(s, arrFields, ref i);
            if (Schema.ifc2x3 != UtilityIFC.ModelData.ExportFlag)
            {
                string typ = arrFields[i++];
                // Only dotted values are parsed, so "$" keeps NOTDEFINED. The Substring call
                // strips the first and last characters, so ".SOLIDWALL." becomes "SOLIDWALL". A
                // name that does not parse is swallowed by the empty catch.
                if (typ[0] == '.')
                {
                    try
                    {
                        s.predefinedTypeValue = (IfcWallTypeEnum)Enum.Parse(typeof(IfcWallTypeEnum), typ.Substring(1, typ.Length - 2));
                    }
                    catch (Exception)
                    { }//let it go and keep the default value NOTDEFINED.
                }
            }
        }
        /// <summary>
        /// Mirrors ReadAttributes: nothing is appended for 2x3, ",$" is written for NOTDEFINED, and
        /// otherwise ",.NAME." is written.
        /// </summary>
        internal override string STPData()
        {
            return base.STPData() + (mModel.ExportFlag == Schema.ifc2x3 ? "" :
                predefinedTypeValue == IfcWallTypeEnum.NOTDEFINED ? ",$" : ",." + predefinedTypeValue + ".");
        }
        /// <summary>
        /// Returns the axis in world coordinates, or null when no bounded curve is found. Each ref
        /// argument is overwritten only when its source exists. Offset, sense and thickness require
        /// a layer set usage, and height requires an extruded area solid, so the caller's values
        /// survive otherwise.
        /// </summary>
        internal Curve GetBaseCurve(ref double height, ref double offset, ref double thick, ref bool pos)
        {
            MaterialLayerSetUsage mls = GetMaterialSelect() as MaterialLayerSetUsage;
            if (mls != null)
            {
                MaterialLayerSetUsage mls2 = mls;
                offset = mls2.Depth;
                pos = mls2.Sense == IfcDirectionSenseEnum.POSITIVE;
                thick = mls2.ComputeThickness();
            }
            Plane p = new Plane();
            IfcSweptAreaSolid ss = null;
            List<IfcBooleanOperand> lsvoid = new List<IfcBooleanOperand>();
            IfcBoundedCurve icu = FindBoundedCurve(ref p, ref ss, lsvoid);
            if (icu != null)
            {
                if (ss is IfcExtrudedAreaSolid)
                {
                    IfcExtrudedAreaSolid c = (IfcExtrudedAreaSolid)ss;
                    height = c.Depth;
                }
                Curve cu = icu.getCurve();
                // The curve is stored in local coordinates, and PlacementTransform maps it back to
                // world space.
                cu.Transform(PlacementTransform);
                return cu;
            }
            return null;
        }
        /// <summary>
        /// Returns 0 when the wall has no layer set usage, and otherwise returns the thickness
        /// computed from the usage.
        /// </summary>
        internal double GetLayerThickness()
        {
            MaterialLayerSetUsage mls = GetMaterialSelect() as MaterialLayerSetUsage;
            return mls != null ? mls.ComputeThickness() : 0;
        }

        internal static readonly string KeyWordText = "IFCWALL";
    }
    /// <summary>
    /// Shares every constructor path and the attribute layout with IfcWall; only the keyword
    /// differs.
    /// </summary>
    public class IfcWallStandardCase : IfcWall
    {
        public override string KeyWord => KeyWordText3;
        /// <summary>
        /// IfcWall is one of the most commonly used element types and is defined as a vertical construction that bounds a space. Quite commonly, an IfcWall is used to create space boundaries (see the IfcRelSpaceBoundary entity for more information.)
        /// </summary>
        internal IfcWallStandardCase() { }
        internal IfcWallStandardCase(IfcWallStandardCase a) : base(a) { }
        /// <summary>
        /// Public constructors that forward an empty genData list to the internal overloads.
        /// </summary>
        public IfcWallStandardCase(IfcProduct container, IfcWallType type, Line c, double height, double offset, bool positive, List<Plane> clippings) : this(container, type, c, height, offset, positive, clippings, new List<int>())
        {

        }
        public IfcWallStandardCase(IfcProduct container, IfcWallType type, Arc c, double height, double offset, bool positive, List<Plane> clippings) : this(container, type, c, height, offset, positive, clippings, new List<int>())
        {

        }
        internal IfcWallStandardCase(IfcProduct container, IfcWallType type, Line c, double height, double offset, bool positive, List<Plane> clippings, List<int> genData) : base(container, type, c, height, offset, positive, clippings, genData)
        {
        }
        internal IfcWallStandardCase(IfcProduct container, IfcWallType type, Arc c, double height, double offset, bool positive, List<Plane> clippings, List<int> genData) : base(container, type, c, height, offset, positive, clippings, genData)
        {
        }

        internal static IfcWallStandardCase Parse(string strDef)
        {
            IfcWallStandardCase ms = new IfcWallStandardCase();
            int ipos = 0;
            ReadAttributes(ms, UtilityIFC.Options.Split(strDef), ref ipos);
            return ms;
        }

        /// <summary>
        /// Reads exactly the same fields as IfcWall, including the predefined type when the schema
        /// is not 2x3.
        /// </summary>
        internal static void ReadAttributes(IfcWallStandardCase a, List<string> arrFields, ref int ipos)
        {
            IfcWall.ReadAttributes(a, arrFields, ref ipos);
        }

        internal static readonly string KeyWordText3 = "IFCWALLSTANDARDCASE";
    }
}
