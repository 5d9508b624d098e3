using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcOrientedEdge represents a directed instances of an IfcEdge. At the start vertex, an instance of IfcVertex is related (EdgeStart[1]). At the end vertex of the oriented edge, another instance of IfcVertex is related (EdgeEnd[1]). The same vertex instance may be related as start and/or end vertex to more than one oriented edge.
  /// </summary>
  /// <remarks>
  /// Figure 176 - Definition of IfcOrientedEdge An IfcOrientedEdge provides a specific(outward) directed edge that is referenced by an IfcEdgeLoop. As such it cumulatively provides directed vertices for the possible representation of topologically bound surfaces.
  ///
  /// Note: There is only explicit geometry at the end points of the oriented edge. If there is associated geometry defined in the attributes of the parent edge element, it is not related to an oriented edge.
  ///
  /// As an IfcOrientedEdge represents a subtype of the partial strong supertype IfcEdge, it corresponds to a general edge each of which may have a non-manifold configuration. In the topological and geometric boundary representation of a solid, such a non-manifold configuration can occur in a closed(IfcClosedShell) as well as in an open(IfcOpenShell) boundary representation.
  ///
  /// NOTE:There is no explicit relation to the IfcFace. Instead it is part of a non-repeated edge loop bounding a face which signifies that it provides part of the face. The orientation of this loop is anticlockwise with respect to the external normal of the containing face, allowing the determination of the 3D orientation of the directed edge. If there is a need to compose the individual curves from the vertices of the oriented edge, the parent 3D curve is reproduced with respect to the representing parameter subrange, using the orientation of the edge defined in the attribute Orientation. By this means, the vertices of the oriented edge absorb corresponding points of the parent edge curve.
  /// </remarks>
  /// Keyword: IFCORIENTEDEDGE
  public class IfcOrientedEdge : IfcEdge
  {
    internal static string OrientedEdgeKeyword = "IFCORIENTEDEDGE";
    public override string KeyWord
    {
      get
      {
        return OrientedEdgeKeyword;
      }
    }
    /// <summary>
    /// Instance number of the parent edge, resolved through the model each time EdgeElement is
    /// read.
    /// </summary>
    internal int EdgeRef;
    internal IfcEdge EdgeElement
    {
      get
      {
        // The cast yields null when the instance is not an edge.
        return Model.Instances[EdgeRef] as IfcEdge;
      }
    }
    internal bool Sense = true;
    internal IfcOrientedEdge() : base() { }
    internal IfcOrientedEdge(IfcOrientedEdge i)
      : base(i)
    {
      EdgeRef = i.EdgeRef;
      Sense = i.Sense;
    }
    /// <summary>
    /// With sense false the parent's end vertex becomes this edge's start and the parent's start
    /// its end, so the oriented edge runs opposite to its parent.
    /// </summary>
    public IfcOrientedEdge(IfcEdge e, bool sense)
      : base(e.Model.Instances[sense ? e.StartIndex : e.EndIndex] as IfcVertex,
      e.Model.Instances[sense ? e.EndIndex : e.StartIndex] as IfcVertex,
      new List<int>())
    {
      EdgeRef = e.iInstance;
      Sense = sense;
    }
    internal IfcOrientedEdge(IfcEdge e, bool s, List<int> g)
      : base(e.Model.Instances[s ? e.StartIndex : e.EndIndex] as IfcVertex,
      e.Model.Instances[s ? e.EndIndex : e.StartIndex] as IfcVertex,
      g)
    {
      EdgeRef = e.iInstance;
      Sense = s;
    }
    /// <summary>
    /// A new parent edge is created over the same two vertices and with the same generation data,
    /// and this edge refers to it with the default sense of true.
    /// </summary>
    internal IfcOrientedEdge(IfcVertexPoint iVertexPoint,
      IfcVertexPoint iVertexPoint_2, List<int> genData)
      : base(iVertexPoint, iVertexPoint_2, genData)
    {
      IfcEdge edge = new IfcEdge(iVertexPoint, iVertexPoint_2, genData);
      EdgeRef = edge.iInstance;
    }

    internal static IfcOrientedEdge Parse(string strDef)
    {
      IfcOrientedEdge ioe = new IfcOrientedEdge();
      int ipos = 0;
      ReadFields(ioe, UtilityIFC.Options.Args(strDef), ref ipos);
      return ioe;
    }
    internal static void ReadFields(IfcOrientedEdge ioe, List<string> arrFields,
      ref int ipos)
    {
      // Only definitions with more than two arguments carry the inherited edge fields; with
      // exactly two, the edge reference and sense are read from the first two positions.
      int maxPos = arrFields.Count;
      int argsize = 2;
      if (maxPos > argsize)
        IfcEdge.ReadFields(ioe, arrFields, ref ipos);
      ioe.EdgeRef = UtilityIFC.Options.Int(arrFields[ipos++]);
      ioe.Sense = UtilityIFC.Options.Logical(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      // The edge reference and sense follow the inherited fields, the same order ReadFields reads
      // them.
      return base.STPData() +
        "," + UtilityIFC.Options.Ref(EdgeRef) +
        "," + UtilityIFC.Options.Logical(Sense);
    }

    /// <summary>
    /// The parent's curve is reversed when Sense is false, so the returned curve runs from this
    /// edge's start vertex to its end vertex.
    /// </summary>
    internal override Curve getCurve()
    {
      IfcEdge iEdge = EdgeElement;
      if (iEdge != null)
      {
        Curve c = iEdge.getCurve();
        if (!Sense)
          c.Reverse();
        return c;
      }
      return null;
    }
    /// <summary>
    /// The root node is always requested expanded, whatever the caller passes.
    /// </summary>
    public override void RequestRootNode(Forms.TreeNodeBase node, bool expand)
    {
      base.RequestRootNode(node, true);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
      base.RequestNodes(treeView, node);
      // The parent edge is shown beneath this node as a collapsed root node.
      Model.Instances[EdgeRef].RequestRootNode(node, false);
    }
  }// eoc IfcOrientedEdge
}//eons
