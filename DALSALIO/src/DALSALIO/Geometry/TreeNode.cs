/*
 * Holds an integer id and a 3D position for one octree point, and tests strict nearness to another
 * point.
 */
using Rhino.Geometry;

namespace DALSALIO.Geometry
{
	public class TreeNode
	{
		internal int Id;
		internal Point3d Position = new Point3d(0.0, 0.0, 0.0);
		internal TreeNode()
		{
		}
		internal TreeNode(int id, double x, double y, double z)
		{
			Id = id;
			Position = new Point3d(x, y, z);
		}
		internal TreeNode(int id, Point3d position)
		{
			Id = id;
			Position = position;
		}
		internal virtual bool IsWithinDistance(Point3d pt, double eps)
		{
			// The test is strict, so a distance exactly equal to eps counts as not within.
			return Position.DistanceTo(pt) < eps;
		}
	}
}
