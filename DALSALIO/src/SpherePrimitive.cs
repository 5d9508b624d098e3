using System.Collections.Generic;
using RMA.OpenNURBS;
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;

/// <summary>
/// Class <c>IfcSphere</c> defines a Sphere a 3D IFC primitive.
/// <seealso cref="IfcCsgPrimitive3D"/>
/// </summary>
internal class IfcSphere : IfcCsgPrimitive3D
{
    /// <summary>
    /// Entity Key Word.
    /// </summary>
    public override string KeyWord
    {
        get { return KeywordText; }
    }

    /// <summary>
    /// Class Constructor.
    /// </summary>
    internal IfcSphere()
      : base()
    {
    }

    /// <summary>
    /// Copy-Constructor.
    /// </summary>
    /// <param name="sph">Source <c>IfcSphere</c>.</param>
    internal IfcSphere(IfcSphere sph)
      : base(sph)
    {
        Radius = sph.Radius;
    }

    /// <summary>
    /// Class Constructor.
    /// </summary>
    /// <param name="m">Source <c>STPModelData</c>.</param>
    /// <param name="center">Sphere Center Wcs <see cref="Point3d"/>.</param>
    /// <param name="radius">Sphere Radius.</param>
    /// <param name="genData">List of generic data.</param>
    internal IfcSphere(STPModelData m, Point3d center,
                       double radius, List<int> genData)
      : base(m, new Plane(center, Vector3d.ZAxis), genData)
    {
        Radius = radius;
    }

    /// <summary>
    /// Parse Implementation.
    /// </summary>
    /// <param name="sph">Destination <c>IfcSphere</c>.</param>
    /// <param name="arrFields">Source tokens.</param>
    /// <param name="ipos">Source position.</param>
    internal static void ReadFields(IfcSphere sph,
      List<string> arrFields, ref int ipos)
    {
        IfcCsgPrimitive3D.parseFields(sph, arrFields, ref ipos);
        sph.Radius = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
    }

    /// <summary>
    /// Parse Definition.
    /// </summary>
    /// <param name="strDef">Source data.</param>
    /// <returns>An <c>IfcSphere</c>.</returns>
    internal static IfcSphere Parse(string strDef)
    {
        IfcSphere sph = new IfcSphere();
        int ipos = 0;
        IfcSphere.ReadFields(sph, UtilityIFC.Options.Split(strDef), ref ipos);
        return sph;
    }

    /// <summary>
    /// Override STEP Implementation.
    /// </summary>
    /// <returns>Generated STEP File Line.</returns>
    internal override string STPData()
    {
        return base.STPData() + ',' +
          UtilityIFC.Options.FormatReal(Radius);
    }

    /// <summary>
    /// <see cref="IfcCsgPrimitive3D.GetBrep(bool)"/>
    /// </summary>
    public override Brep GetBrep(bool precise)
    {
        // The sphere is built at the origin and then moved by the placement, so the Z-axis plane
        // given at construction matters only through that placement.
        Transform t = this.GetPlacementTransform();
        Point3d center = Point3d.Origin;
        double radius = this.Radius;
        Sphere sph = new Sphere(center, radius);
        // An invalid placement leaves the sphere centred on the world origin.
        if (t.IsValid)
            sph.Transform(t);
        Brep b = sph.ToRevSurface().ToBrep();
        // The orientation is made outward, as a solid CSG operand needs. A radius that makes a
        // null brep would throw here.
        if (b.SolidOrientation == BrepSolidOrientation.Inward)
            b.Flip();
        return b;
    }

    #region Variables
    /// <summary>
    /// The radius is in file units; scale is applied by the caller, not here.
    /// </summary>
    internal double Radius;

    /// <summary>
    /// Entity Key Word.
    /// </summary>
    internal static string KeywordText = "IFCSPHERE";

    #endregion

    // End of IfcSphere Implementation.
}
