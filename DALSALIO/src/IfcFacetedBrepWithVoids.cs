/*
 * Holds two solid entities that refer to other entities only by StepId and look them up in
 * mModel.Entities when geometry is asked for. Both referenced entities and the model must be in
 * place before GetBrep is called. IfcFacetedBrepWithVoids keeps the ids of inner shells, reads and
 * writes them after the base brep fields, and subtracts those shells from its precise Brep once,
 * caching the result. IfcFixedReferenceSweptAreaSolid keeps a directrix curve id, a trimming
 * interval and a direction id. Its GetBrep places each profile on a frame at the curve start,
 * sweeps it, caps the open ends and joins the pieces into one solid.
 */
using System;
using System.Collections.Generic;

using DALSALIO;
using DALSALIO.IFC;
using DALSALIO.Forms;
using DALSALIO.Geometry;
using Rhino.Geometry;
using Rhino.Collections;


/// <summary>
/// A faceted brep whose outer shell comes from the base class and whose voids are listed separately
/// as shell StepIds.
/// </summary>
internal class IfcFacetedBrepWithVoids : IfcFacetedBrep
{
    #region Properties
    public override string KeyWord
    {
        get
        {
            return VoidedBrepKeyword;
        }
    }
    /// <summary>
    /// StepIds of the void shells, kept in order. GetBrep resolves them through mModel.Entities and
    /// STPData writes them in this order.
    /// </summary>
    internal List<int> ShellIds = new List<int>();

    #endregion

    #region Constructors

    internal IfcFacetedBrepWithVoids() : base() { }
    /// <summary>
    /// The list is copied, so adding ids to one object does not change the other.
    /// </summary>
    internal IfcFacetedBrepWithVoids(IfcFacetedBrepWithVoids other) : base(other) { this.ShellIds = new List<int>(other.ShellIds.ToArray()); }
    /// <summary>
    /// Only the StepIds of the voids are stored. The shells must therefore be present in
    /// mModel.Entities by the time GetBrep is called.
    /// </summary>
    internal IfcFacetedBrepWithVoids(IfcClosedShell outer, List<IfcClosedShell> voids, List<int> genData) : base(outer, genData) { this.ShellIds = voids.ConvertAll<int>(shell => shell.StepId); }
    /// <summary>
    /// The outer shell is built from the mesh by the base constructor; the void ids are then
    /// appended in the order given.
    /// </summary>
    internal IfcFacetedBrepWithVoids(STPModelData model, Rhino.Geometry.Mesh mesh, List<IfcClosedShell> voids, List<int> genData) : base(model, mesh, genData)
    {
        for (int i = 0; i < voids.Count; i++)
        {
            this.ShellIds.Add(voids[i].StepId);
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Hides IfcFacetedBrep.Parse with new. A call made through the base type's Parse gives a plain
    /// IfcFacetedBrep without shell ids.
    /// </summary>
    internal static new IfcFacetedBrepWithVoids Parse(string strDef)
    {
        IfcFacetedBrepWithVoids brep = new IfcFacetedBrepWithVoids();
        int pos = 0;
        ParseShellIds(brep, UtilityIFC.Options.Split(strDef), ref pos);
        return brep;
    }

    internal static void ParseShellIds(IfcFacetedBrepWithVoids brep, List<string> fields, ref int pos)
    {
        IfcManifoldSolidBrep.ReadBrepFields(brep, fields, ref pos);
        // The field right after the base brep fields holds the list of void references; pos moves
        // past it by one.
        brep.ShellIds = UtilityIFC.Options.ParseRefs(fields[pos++]);
    }

    /// <summary>
    /// Appends the void list in parentheses. For ShellIds {12, 15} the result is base text, ",(",
    /// the formatted 12, ",", the formatted 15 and ")". An empty list gives ",()".
    /// </summary>
    internal override string STPData()
    {
        string text = base.STPData() + ",(";
        if (this.ShellIds.Count > 0)
        {
            text += UtilityIFC.Options.FormatRefValue(this.ShellIds[0]);
            for (int i = 1; i < this.ShellIds.Count; i++)
            {
                text += "," + UtilityIFC.Options.FormatRefValue(this.ShellIds[i]);
            }
        }
        return text + ")";
    }

    /// <summary>
    /// Imprecise requests go straight to the base. The precise result is built once, cached in
    /// mBrepPrecise and handed out as a duplicate, so callers cannot alter the cache.
    /// </summary>
    public override Rhino.Geometry.Brep GetBrep(bool precise)
    {
        if (!precise)
        {
            return base.GetBrep(false);
        }
        if (this.mBrepPrecise == null)
        {
            this.mBrepPrecise = base.GetBrep(precise);
            List<Rhino.Geometry.Brep> list = new List<Rhino.Geometry.Brep>(this.ShellIds.Count);
            for (int i = 0; i < this.ShellIds.Count; i++)
            {
                // The cast throws InvalidCastException if the id names an entity of another type.
                // Voids whose Brep comes back null are skipped.
                Rhino.Geometry.Brep voidBrep = ((IfcClosedShell)mModel.Entities[this.ShellIds[i]]).getBrep(0);
                if (voidBrep != null)
                {
                    list.Add(voidBrep);
                }
            }
            if (list.Count > 0)
            {
                // Runs only when at least one void Brep was built. Only the first piece of the
                // difference is kept, and if the difference returns null the undifferenced brep
                // stays cached.
                Rhino.Geometry.Brep[] array = Rhino.Geometry.Brep.CreateBooleanDifference(new Rhino.Geometry.Brep[]
                {
                    this.mBrepPrecise
                }, list, mModel.Tolerance);
                if (array != null)
                {
                    this.mBrepPrecise = array[0];
                }
            }
        }
        return this.mBrepPrecise.DuplicateBrep();
    }
    #endregion

    #region Object Model
    internal static string VoidedBrepKeyword = "IFCFACETEDBREPWITHVOIDS";
    #endregion
}





/// <summary>
/// A swept solid whose directrix and fixed reference direction are held as StepIds, with an
/// optional parameter interval trimming the directrix.
/// </summary>
internal class IfcFixedReferenceSweptAreaSolid : IfcSweptAreaSolid
{

    #region Properties
    public override string KeyWord
    {
        get
        {
            return FixedReferenceKeyword;
        }
    }
    /// <summary>
    /// CurveId and DirectionId are StepIds into mModel.Entities. Directrix and FixedReference
    /// resolve them on every access with as, so an entity of another type gives null.
    /// </summary>
    internal int CurveId;
    internal double StartParam;
    internal double EndParam;
    internal int DirectionId;
    internal IfcCurve Directrix
    {
        get
        {
            return mModel.Entities[this.CurveId] as IfcCurve;
        }
    }
    internal IfcDirection FixedReference
    {
        get
        {
            return mModel.Entities[this.DirectionId] as IfcDirection;
        }
    }
    #endregion

    #region Constructors

    internal IfcFixedReferenceSweptAreaSolid() : base() { }
    internal IfcFixedReferenceSweptAreaSolid(IfcFixedReferenceSweptAreaSolid other) : base(other)
    {
        this.CurveId = other.CurveId;
        this.StartParam = other.StartParam;
        this.EndParam = other.EndParam;
        this.DirectionId = other.DirectionId;
    }
    /// <summary>
    /// Finds or creates an IfcDirection for the vector in the profile's model, then continues
    /// through the constructor below.
    /// </summary>
    internal IfcFixedReferenceSweptAreaSolid(IfcProfileDef profile, IfcBoundedCurve directrix, Vector3d fixedReference, List<int> genData) : this(profile, directrix, IfcDirection.FindOrCreate(profile.mModel, fixedReference, genData), genData) { }
    /// <summary>
    /// The base position is WorldXY. StartParam and EndParam stay at 0, which GetBrep reads as
    /// sweeping the whole directrix.
    /// </summary>
    internal IfcFixedReferenceSweptAreaSolid(IfcProfileDef profile, IfcCurve directrix, IfcDirection fixedReference, List<int> genData) : base(profile, Rhino.Geometry.Plane.WorldXY, genData)
    {
        this.CurveId = directrix.StepId;
        this.DirectionId = fixedReference.StepId;
    }

    #endregion

    #region Methods
    /// <summary>
    /// Reads the base swept-area fields, then the curve reference, start, end and direction
    /// reference, the same order STPData writes them in.
    /// </summary>
    internal static void ParseFields(IfcFixedReferenceSweptAreaSolid solid, List<string> fields, ref int pos)
    {
        IfcSweptAreaSolid.parseFields(solid, fields, ref pos);
        solid.CurveId = UtilityIFC.Options.ParseRefValue(fields[pos++]);
        solid.StartParam = double.Parse(fields[pos++], ggBasic.NumberInfo);
        solid.EndParam = double.Parse(fields[pos++], ggBasic.NumberInfo);
        solid.DirectionId = UtilityIFC.Options.ParseRefValue(fields[pos++]);
    }
    internal static IfcFixedReferenceSweptAreaSolid Parse(string strDef)
    {
        IfcFixedReferenceSweptAreaSolid solid = new IfcFixedReferenceSweptAreaSolid();
        int pos = 0;
        ParseFields(solid, UtilityIFC.Options.Split(strDef), ref pos);
        return solid;
    }

    /// <summary>
    /// Joins the base output with the four fields of this class, separated by commas, in the order
    /// ParseFields reads them back.
    /// </summary>
    internal override string STPData()
    {
        string[] array = new string[9];
        array[0] = base.STPData();
        array[1] = ",";
        array[2] = UtilityIFC.Options.FormatRefValue(this.CurveId);
        array[3] = ",";
        array[4] = UtilityIFC.Options.FormatReal(this.StartParam);
        array[5] = ",";
        array[6] = UtilityIFC.Options.FormatReal(this.EndParam);
        array[7] = ",";
        array[8] = UtilityIFC.Options.FormatRefValue(this.DirectionId);
        return string.Concat(array);
    }

    /// <summary>
    /// Returns null when the sweep of any profile fails, when joining gives nothing, or when any
    /// exception is thrown.
    /// </summary>
    public override Rhino.Geometry.Brep GetBrep(bool precise)
    {
        IfcCurve ifcCurve = this.Directrix;

        Rhino.Geometry.Curve curve = null;

        // Zero at both ends is read as no trimming, so the whole directrix is swept.
        if (this.StartParam == 0.0 && this.EndParam == 0.0)
        {
            curve = ifcCurve.getCurve();
        }
        else
        {
            curve = ifcCurve.getCurve(new Rhino.Geometry.Interval(this.StartParam, this.EndParam));
        }
        Vector3d direction = (mModel.Entities[this.DirectionId] as IfcDirection).DirectionVector;
        Vector3d tangentAtStart = curve.TangentAtStart;
        // The frame's X axis is the fixed direction and its Y axis is tangent × direction. If the
        // direction is parallel to the start tangent, this cross product is zero.
        Vector3d vectorY = Vector3d.CrossProduct(tangentAtStart, direction);

        Rhino.Geometry.Brep brep = null;

        List<Rhino.Geometry.Curve> profiles = this.GetProfileCurves(precise);
        List<Rhino.Geometry.Curve> startEdges = new List<Rhino.Geometry.Curve>();
        List<Rhino.Geometry.Curve> endEdges = new List<Rhino.Geometry.Curve>();
        List<Rhino.Geometry.Brep> breps = new List<Rhino.Geometry.Brep>();
        // Maps profile coordinates given in WorldXY onto the frame at the directrix start point.
        Rhino.Geometry.Transform transform = Rhino.Geometry.Transform.ChangeBasis(new Rhino.Geometry.Plane(curve.PointAtStart, direction, vectorY), Rhino.Geometry.Plane.WorldXY);

        try
        {
            for (int i = 0; i < profiles.Count; i++)
            {
                // The profile is transformed on a copy, so the curves returned by GetProfileCurves
                // are not moved.
                Rhino.Geometry.Curve profile = profiles[i].DuplicateCurve();
                profile.Transform(transform);
                brep = DALSALIO.DALSALIORhino.GGRhino.mySweep1(curve, profile, false, vectorY, mModel.Tolerance);
                if (brep == null)
                {
                    return null;
                }
                breps.Add(brep);

                //find the naked edge curves, if any, and add them to list
                List<Rhino.Geometry.Curve> nakedEdgeCurves = BasicOpenNurbs.GetNakedEdgeCurves(brep);
                if (nakedEdgeCurves != null)
                {
                    Rhino.Geometry.Curve[] loops = Rhino.Geometry.Curve.JoinCurves(nakedEdgeCurves, mModel.Tolerance);
                    int loopCount = loops.Length;
                    // The first two joined loops are taken as the start and end edges. Any further
                    // loops are dropped, and with fewer than two loops this profile adds no edges.
                    if (loopCount >= 2)
                    {
                        startEdges.Add(loops[0]);
                        endEdges.Add(loops[1]);
                    }
                }
                // startEdges and endEdges build up over all profiles and are capped together on the
                // last pass; the end caps are only tried when start capping gives a non-null result.
                Rhino.Geometry.Brep[] caps = i == profiles.Count - 1 ? Rhino.Geometry.Brep.CreatePlanarBreps(startEdges) : null;
                if (caps != null)
                {
                    // GetUpperBound(0) >= 0 means the array has at least one cap.
                    if (caps.GetUpperBound(0) >= 0)
                    {
                        breps.AddRange(caps);
                    }
                    caps = Rhino.Geometry.Brep.CreatePlanarBreps(endEdges);
                    if (caps != null && caps.GetUpperBound(0) >= 0)
                    {
                        breps.AddRange(caps);
                    }
                }
            }
            // Pieces are joined at 2.1 times the model tolerance; for example, a tolerance of 0.01
            // joins at 0.021. If the result is not exactly one piece, the pieces are merged into
            // one brep instead.
            Rhino.Geometry.Brep[] joined = Rhino.Geometry.Brep.JoinBreps(breps, 2.1 * mModel.Tolerance);
            if (joined != null && joined.Length == 1)
            {
                brep = joined[0];
            }
            else
            {
                brep = Rhino.Geometry.Brep.MergeBreps(joined, mModel.Tolerance);
            }
            if (brep == null)
            {
                return null;
            }
            brep.Faces.SplitKinkyFaces();
            // A solid that faces inward is flipped so it is always returned with outward
            // orientation.
            if (brep.SolidOrientation == Rhino.Geometry.BrepSolidOrientation.Inward)
            {
                brep.Flip();
            }
            return brep;
        }
        catch (Exception)
        {
        }
        return null;
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        // The node is forced open whenever either reference id is positive.
        base.RequestRootNode(node, expand || this.CurveId > 0 || this.DirectionId > 0);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);
        // The directrix and the direction entities are added as child nodes under this node.
        mModel.Entities[this.CurveId].RequestRootNode(node, false);
        mModel.Entities[this.DirectionId].RequestRootNode(node, false);
    }

    /// <summary>
    /// Returns the whole directrix, not trimmed by StartParam and EndParam, after the transform.
    /// Returns null when Directrix does not resolve to a curve.
    /// </summary>
    internal override Rhino.Geometry.Curve GetTransformedCurve(Rhino.Geometry.Transform xform)
    {
        IfcCurve ifcCurve = this.Directrix as IfcCurve;
        if (ifcCurve != null)
        {
            Rhino.Geometry.Curve curve = ifcCurve.getCurve();
            curve.Transform(xform);
            return curve;
        }
        return null;
    }

    /// <summary>
    /// Without a fixed reference, the plane's normal is the transformed start tangent. With one,
    /// the plane passes through the start point, the start point plus the direction, and the start
    /// point plus tangent × direction, all transformed.
    /// </summary>
    internal override Rhino.Geometry.Plane GetStartProfilePlane(Rhino.Geometry.Transform xform)
    {
        IfcCurve ifcCurve = this.Directrix as IfcCurve;
        Rhino.Geometry.Curve curve = ifcCurve.getCurve();
        Rhino.Geometry.Point3d from = curve.PointAtStart;
        Rhino.Geometry.Vector3d vector3d = curve.TangentAtStart;
        IfcDirection ifcDirection = this.FixedReference as IfcDirection;
        if (ifcDirection == null)
        {
            Rhino.Geometry.Point3d to = from + vector3d;
            from.Transform(xform);
            to.Transform(xform);
            return new Rhino.Geometry.Plane(from, to - from);
        }
        Rhino.Geometry.Vector3d vector3d2 = ifcDirection.DirectionVector;
        vector3d2.Unitize();
        vector3d.Unitize();
        Rhino.Geometry.Vector3d vector3d3 = Rhino.Geometry.Vector3d.CrossProduct(vector3d, vector3d2);
        Rhino.Geometry.Point3d to2 = from + vector3d2;
        Rhino.Geometry.Point3d to3 = from + vector3d3;
        from.Transform(xform);
        to2.Transform(xform);
        to3.Transform(xform);
        IfcDerivedProfileDef ifcDerivedProfileDef = this.Profile as IfcDerivedProfileDef;
        Rhino.Geometry.Plane plane = new Rhino.Geometry.Plane(from, to2, to3);
        // For a derived profile, its transform is applied to the unit X and Y axes, and the
        // resulting vectors become the returned plane's axes at the same origin.
        if (ifcDerivedProfileDef != null)
        {
            Rhino.Geometry.Transform transform = ifcDerivedProfileDef.Transform;
            Rhino.Geometry.Point3d point3d = new Rhino.Geometry.Point3d(0.0, 0.0, 0.0);
            Rhino.Geometry.Point3d point3d2 = new Rhino.Geometry.Point3d(1.0, 0.0, 0.0);
            Rhino.Geometry.Point3d point3d3 = new Rhino.Geometry.Point3d(0.0, 1.0, 0.0);
            point3d.Transform(transform);
            point3d2.Transform(transform);
            point3d3.Transform(transform);
            Rhino.Geometry.Vector3d dirX = point3d2 - point3d;
            Rhino.Geometry.Vector3d dirY = point3d3 - point3d;
            // The profile's axis vectors are re-expressed through the change of basis between this
            // plane and WorldXY before being used as the plane's axes.
            transform = Rhino.Geometry.Transform.ChangeBasis(plane, Rhino.Geometry.Plane.WorldXY);
            dirX.Transform(transform);
            dirY.Transform(transform);
            return new Rhino.Geometry.Plane(from, dirX, dirY);
        }
        return plane;
    }


    #endregion

    #region Object Model

    /// <summary>
    /// This class writes and reads itself under this keyword.
    /// </summary>
    internal static string FixedReferenceKeyword = "IFCFIXEDREFERENCESWEPTAREASOLID";
    #endregion
}
