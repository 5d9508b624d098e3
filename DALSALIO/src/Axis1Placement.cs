/*
 * Models a one-axis placement: an origin from IfcPlacement plus an optional direction reference
 * kept as a step id in the shared model. Parse and ReadFields fill the base fields first and then
 * take the direction reference from the next field. STPData writes the fields in the same order,
 * so reading and writing stay aligned. Plane and AxisLine both build on Origin and Direction. The
 * tree-view methods add the direction as a child node when one is set.
 */
using System.Collections.Generic;

using Rhino.Geometry;

using DALSALIO.Forms;
using DALSALIO.IFC;

/// <summary>
/// Axis placement that writes the IFCAXIS1PLACEMENT keyword; its Direction falls back to world X
/// when it is unset.
/// </summary>
internal class IfcAxis1Placement : IfcPlacement
{
    internal new static string TypeKeyword = "IFCAXIS1PLACEMENT";
    public override string KeyWord { get { return TypeKeyword; } }

    /// <summary>
    /// Step id resolved through model.get; Direction and the tree-view methods treat values of zero
    /// or less as unset.
    /// </summary>
    private int directionId;

    internal Vector3d Direction
    {
        get
        {
            if (directionId <= 0)
                return Vector3d.XAxis;

            return (model.get(directionId) as IfcDirection).DirectionVector;
        }
    }

    internal IfcAxis1Placement() : base() { }
    internal IfcAxis1Placement(IfcAxis1Placement a) : base((IfcPlacement)a) { directionId = a.directionId; }
    /// <summary>
    /// Points at the model's shared X-axis direction record instead of creating a new one.
    /// </summary>
    internal IfcAxis1Placement(STPModelData a, List<int> b) : base(a, b) { directionId = a.XAxis.StepId; }
    internal IfcAxis1Placement(STPModelData a, Point3d b, List<int> c) : base(a, b, c) { }
    internal IfcAxis1Placement(STPModelData a, Point3d b, Vector3d c, List<int> d) : base(a, b, d) 
    {
        if (c.IsParallelTo(Vector3d.ZAxis) != 0)
            return;

        directionId = new IfcDirection(a, c, d).StepId;
    }

    internal override string STPData()
    {
        // When model.SPWriter is set, the record writes no field text at all.
        if (model.SPWriter)
            return "";

        return base.STPData() + "," + UtilityIFC.Options.FormatRefValue(directionId);
    }

    internal static IfcAxis1Placement Parse(string strDef)
    {
        IfcAxis1Placement myPlacement = new IfcAxis1Placement();
        int ipos = 0;
        ReadFields(myPlacement, UtilityIFC.Options.Split(strDef), ref ipos);

        return myPlacement;
    }

    internal static void ReadFields(IfcAxis1Placement a, List<string> b, ref int ipos)
    {
        IfcPlacement.parseFields(a, b, ref ipos);
        // Direction is the last field of the record and is read after the location that
        // parseFields consumed.
        a.directionId = UtilityIFC.Options.ParseRefValue(b[ipos++]);
    }

    public override Plane Plane
    {
        get
        {
            Vector3d y = Direction;

            Point3d pt = Origin;
            // For Direction = world X the second vector is Z × X = world Y, so the plane's X axis
            // follows the direction and its Y is world Y.
            Vector3d znorm = Vector3d.CrossProduct(Vector3d.ZAxis, y);

            Plane plane = new Plane(pt, y, znorm);

            return plane;
        }
    }

    internal Line AxisLine()
    {
        Point3d a = Origin;
        return new Line(a, a + Direction);
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        base.RequestRootNode(node, expand || directionId > 0);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);

        if (directionId > 0)
            model.get(directionId).RequestRootNode(node, false);
    }
}
