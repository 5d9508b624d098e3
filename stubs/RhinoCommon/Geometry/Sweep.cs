// Stand-in for the host API (Rhino.Geometry.SweepOneRail), written from the callers in this tree.
// Sweeping is kernel work no served package does: PerformSweep gives an empty array.
using System.Collections.Generic;

namespace Rhino.Geometry
{
	public partial class SweepOneRail
	{
		public SweepOneRail() { }
		public bool ClosedSweep { get; set; }
		public double AngleToleranceRadians { get; set; } = RhinoMath.DefaultAngleTolerance;
		public double SweepTolerance { get; set; } = 0.01;
		public int MiterType { get; set; }
		public Vector3d RoadlikeUp { get; private set; } = Vector3d.Unset;
		public void SetRoadlikeUpDirection(Vector3d up) { RoadlikeUp = up; }
		public Brep[] PerformSweep(Curve rail, Curve crossSection) { return new Brep[0]; }
		public Brep[] PerformSweep(Curve rail, IEnumerable<Curve> crossSections) { return new Brep[0]; }
	}
}
