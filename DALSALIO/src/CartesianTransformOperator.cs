/*
 * Holds an IFC Cartesian transformation operator as entity ids for an axis direction, a reference
 * direction and a location point, plus a uniform scale, and turns them into a Rhino Transform.
 * ReadAttributes fills the ids and the scale from parsed fields in the same order that STPData
 * writes them back, after the base item's own fields. Transformation looks up the location, then
 * composes a translation, the axis rotation from BuildAxisRotation and the scale from ScaleAround.
 * Both of those are virtual, so subclasses can change the rotation or the scaling. The ids resolve
 * through ModelContext.Entities on each access, so the referenced entities must be registered
 * there before any property or Transformation is read.
 */
using System;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;

using DALSALIO.Forms;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
internal abstract class IfcCartesianTransformationOperator : IfcGeometricRepresentationItem
{
    /// <summary>
    /// An id of 0 marks an absent reference; BuildAxisRotation and the tree methods skip any id
    /// that is not positive.
    /// </summary>
    private int idDirRef  = 0;
    private int idNorRef  = 0;
    private int idCooRef = 0;

    internal IfcDirection AxisDirection
    {
        get
        {
            return ModelContext.Entities[idDirRef] as IfcDirection;
        }
    }

    internal IfcDirection RefDirection
    {
        get
        {
            return ModelContext.Entities[idNorRef] as IfcDirection;
        }
    }

    internal IfcCartesianPoint LocationPoint
    {
        get
        {
            return ModelContext.Entities[idCooRef] as IfcCartesianPoint;
        }
    }

    internal double ScaleFactor
    {
        get { return this.sf; }
        set { this.sf = value; }
    }

    private double sf = 1.0;

    protected IfcCartesianTransformationOperator()
    {
    }

    protected IfcCartesianTransformationOperator(IfcCartesianTransformationOperator o)
    : base(o)
    {
        this.idDirRef = o.idDirRef;
        this.idNorRef = o.idNorRef;
        this.idCooRef = o.idCooRef;
        this.sf = o.sf;
    }

    protected IfcCartesianTransformationOperator(STPModelData m, List<int> genData)
    : base(m, genData)
    {
        // Without an explicit location, the operator refers to the model's shared origin point.
        this.idCooRef = m.InstanceZero.id;
    }

    protected IfcCartesianTransformationOperator(STPModelData m, IfcDirection dir, IfcDirection nor, IfcCartesianPoint coo, double sc, List<int> genData)
    : base(m, genData)
    {
        // Null directions leave their ids at 0, but coo is dereferenced, so a location must be
        // given.
        if (dir != null)
            this.idDirRef = dir.id;
        if (nor != null)
            this.idNorRef = nor.id;
        this.idCooRef = coo.id;
        this.sf = sc;
    }

    internal override string STPData()
    {
        string[] strData = new string[9];

        strData[0] = base.STPData();
        strData[1] = ",";
        strData[2] = UtilityIFC.Options.Int2IFC(this.idDirRef);
        strData[3] = ",";
        strData[4] = UtilityIFC.Options.Int2IFC(this.idNorRef);
        strData[5] = ",";
        strData[6] = UtilityIFC.Options.Int2IFC(this.idCooRef);
        strData[7] = ",";
        strData[8] = UtilityIFC.Options.Double2IFC(this.sf);

        return String.Concat(strData);
    }

    internal static void ReadAttributes(IfcCartesianTransformationOperator o, List<string> fields, ref int idx)
    {
        IfcGeometricRepresentationItem.parseFields(o, fields, ref idx);

        o.idDirRef = UtilityIFC.Options.IFCRef2Int(fields[idx++]);
        o.idNorRef = UtilityIFC.Options.IFCRef2Int(fields[idx++]);
        o.idCooRef = UtilityIFC.Options.IFCRef2Int(fields[idx++]);
        o.sf = UtilityIFC.Options.IFC2Double(fields[idx++]);
        // A parsed scale of exactly 0.0 is replaced by 1.0, so the scale transform never collapses
        // geometry to a point.
        if (o.sf == 0.0)
            o.sf = 1.0;
    }


    internal Transform Transformation
    {
        get
        {
            IfcCartesianPoint o = ModelContext.Entities[idCooRef] as IfcCartesianPoint;

            Point3d pt0 = o.Position3d;

            // Scaling is done about the origin first, then rotation, then translation by the
            // location.
            return Transform.Translation(pt0.X, pt0.Y, pt0.Z)
                 * BuildAxisRotation() * ScaleAround(Point3d.Origin);
        }
    }

    internal virtual Transform ScaleAround(Point3d p)
    {
        return Transform.Scale(p, this.sf);
    }

    protected virtual Transform BuildAxisRotation()
    {
        Transform m = Transform.Identity;

        // Each present direction is copied as given into a matrix column, the axis into the first
        // and the reference into the second; the third column and any absent one stay as identity
        // columns. With axis (0,1,0) and reference (-1,0,0), X maps to Y and Y maps to -X, a
        // quarter turn about Z.
        if (idDirRef > 0)
        {
            Vector3d v1 = this.AxisDirection.DirectionVector;

            m.M00 = v1.X;
            m.M10 = v1.Y;
            m.M20 = v1.Z;
        }

        if (idNorRef > 0)
        {
            Vector3d v2 = this.RefDirection.DirectionVector;

            m.M01 = v2.X;
            m.M11 = v2.Y;
            m.M21 = v2.Z;
        }

        return m;
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        // The expand argument is not used; the node is expanded when any of the three references
        // is set.
        base.RequestRootNode(node, this.idDirRef > 0
            || this.idNorRef > 0 || this.idCooRef > 0);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);
        // Each set reference adds its entity as an unexpanded child under this node.
        if (this.idDirRef > 0)
            ModelContext.Entities[this.idDirRef].RequestRootNode(node, false);
        if (this.idNorRef > 0)
            ModelContext.Entities[this.idNorRef].RequestRootNode(node, false);
        if (this.idCooRef > 0)
            ModelContext.Entities[this.idCooRef].RequestRootNode(node, false);
    }
}
}
