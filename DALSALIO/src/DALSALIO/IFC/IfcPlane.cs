using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcPlane is an IfcElementarySurface, which is positioned in 3-space according to details given at its ancestor.
  /// </summary>
  /// <remarks>
  /// Figure 256 - Definition of IfcPlane The orientation of the plane is given by the Position.P[3] direction of the associated placement. 
  /// <br/>Formal Propositions: 
  /// <ol><li>WR1 : The axis in the IfcPlacement2D must be 2-dimensional.</li></ol>
 /// </remarks>
  /// Keyword: IFCPLANE
  public class IfcPlane : IfcElementarySurface
  {
    internal static string PlaneKeyword = "IFCPLANE";
    public override string KeyWord
    {
      get
      {
        return PlaneKeyword;
      }
    }
    internal IfcPlane() : base() { }
    internal IfcPlane(IfcPlane l) : base(l) {}
    /// <summary>
    /// Both public constructors pass an empty generation list, so no extra generation data is
    /// attached.
    /// </summary>
    public IfcPlane(IfcAxis2Placement3D placement) : 
      base( placement, new List<int>()) { }
    public IfcPlane(STPModelData m, Plane p) : 
      base(m, p, new List<int>()) { }
    internal IfcPlane(STPModelData m, Plane p,
      List<int> genData) : base(m, p, genData)
		{
		}
    /// <summary>
    /// The plane comes straight from the placement; a plane without a placement cannot supply it.
    /// </summary>
    internal Plane PlaneGeometry
    {
      get
      {
        return Placement.Plane;
      }
    }
    internal static IfcPlane Parse(string strDef)
    {
      IfcPlane cln = new IfcPlane();
      int ipos = 0;
      ReadFields(cln, UtilityIFC.Options.Args(strDef), ref ipos);
      return cln;
    }
    /// <summary>
    /// A plane adds no fields of its own; all arguments are consumed by the elementary surface
    /// parser.
    /// </summary>
    internal static void ReadFields(IfcPlane a, List<string> arrFields,
      ref int ipos)
		{
			IfcElementarySurface.parseFields(a, arrFields, ref ipos);
		}
  }// eoc
}// eons
