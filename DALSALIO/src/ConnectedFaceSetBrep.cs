using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.Forms;

/// <summary>
/// The abstract supertype IfcConnectedFaceSet provides a generalized concept for collections of faces. 
/// </summary>
/// <remarks>
/// The number of faces of the collection determines their usage in the context of creating a topological structure.
///
/// With two faces, the topological element uses:
///
/// •A determinative closed or open shell to generate a surface of revolution or
/// •A shell to bound a volume that describes half a solid domain of removal by using IfcCsgPrimitive3D
///
/// If there are more than two faces then a closed or open topologically determinative shell, face sets(IfcFaceSet, IfcIfcTriangulatedFaceSet) for tessellated purposes and faceted B-reps (IfcFacetedBrep, IfcFacetedBrepWithVoids) defined by their limiting connected face sets can be produced.
///
/// Formal Propositions:
///
/// •WR21 : Every face of the connected face set shall be part of exactly two faces of the connected face set.
///
/// •WR22 : All closed loops of edges in the connected face set shall be either inner or outer bounds of a face within the connected face set.
///
/// •WR31 : Every inner or outer bound of a face in the connected face set shall be composed of a closed loop of directed edges from the connected face set.
///
/// •WR32 : Every edge shall be related to a well-defined outer or inner bound of a face within the connected face set.
/// </remarks>
/// Keyword: IFCCONNECTEDFACESET
internal class ConnectedFaceSetBrep : IfcConnectedFaceSet, IfcShell, IfcInterface
{
  internal static string FaceSetKeyword = "IFCCONNECTEDFACESET";
  public override string KeyWord { get { return FaceSetKeyword; } }
  internal ConnectedFaceSetBrep() : base() { }
  internal ConnectedFaceSetBrep(ConnectedFaceSetBrep l) : base(l) { }
  internal static ConnectedFaceSetBrep Parse(string strDef) { ConnectedFaceSetBrep l = new ConnectedFaceSetBrep(); int ipos = 0; parseCFS(l, strDef, ref ipos); return l; }
  internal ConnectedFaceSetBrep(STPModelData m, Brep b,
    List<int> genData) : base(m, b, genData) { }
  internal ConnectedFaceSetBrep(IfcFace l, List<int> g)
    : base(new List<IfcFace>() { l }, g) { }
  internal ConnectedFaceSetBrep(List<IfcFace> l, List<int> g)
    : base(l, g) { }
  /// <summary>
  /// Forwards to the two-argument overload with true as the second argument.
  /// </summary>
  public Brep getBrep(int maxFaces)
	{
		return getBrep(maxFaces, true);
	}
	/// <summary>
	/// Returns null rather than an empty face set when conversion yields no faces or fails.
	/// </summary>
	internal static ConnectedFaceSetBrep FromBrep(STPModelData m, Brep b, double t, List<int> d) { var l = convertBrep(m, b, t, d); if (l != null) { if (l.Count > 0) return new ConnectedFaceSetBrep(l, d); } return null; }
  /// <summary>
  /// Builds the face set from a mesh; the conversion itself is left to the base constructor.
  /// </summary>
  internal ConnectedFaceSetBrep(STPModelData m, Mesh b,
            List<int> genData) : base(m, b, genData) { }
} // eoc
