/*
 * Stores integer-tagged points in an octree made of NodeOcTreeLeaf cells and looks them up by
 * position. A root cell is built from a box, from two corner points, or lazily around the first
 * inserted point. When a point falls outside the root, the root is repeatedly wrapped in a larger
 * parent until it covers the point. Each lookup and insert first tries lastLeaf, a cached leaf
 * shared with the leaves, and falls back to the root. The tolerance field is shared state that
 * lookups may change for the length of one call.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

namespace DALSALIO.Geometry
{    public class NodeOctTree
    {
        protected NodeOcTreeLeaf mRoot;


		/// <summary>
		/// Cached leaf, tried before the root when it contains the point; it is read here but never
		/// assigned in this class.
		/// </summary>
		internal NodeOcTreeLeaf lastLeaf;
		/// <summary>
		/// The constructors replace this with at least 1e-8.
		/// </summary>
		internal double tolerance = 1e-08;  
		internal int leafCapacity = 20; 

        /// <summary>
        /// Half the side of the cube created around the first point when no root exists, so that
        /// cube is 100 units wide.
        /// </summary>
        protected double mInitHalfWidth = 50;
		public NodeOctTree(double tol)
		{
            tolerance = Math.Max(1e-8, tol);
        }
		/// <summary>
		/// An invalid box leaves mRoot null, so the first Insert builds the root around that point.
		/// </summary>
		public NodeOctTree(double tol, BoundingBox bb):this(tol)
		{
			if (bb.IsValid)
			{
				mRoot = new NodeOcTreeLeaf(bb.Min.X, bb.Max.X, bb.Min.Y, bb.Max.Y, bb.Min.Z, bb.Max.Z, this); 
			}
		}
        

        /// <summary>
        /// Pads flat extents so the root cell has volume; padding compares against the raw eps,
        /// while tolerance is clamped to at least 1e-8. Example: ptA (0,0,0), ptB (4,0,0) gives
        /// sizeX 4 with Y and Z flat, so max becomes (4,4,4). A box flat in only one axis grows by
        /// the smaller of the other two sizes, and a point-like box becomes a cube of side 10*eps.
        /// </summary>
        internal NodeOctTree(double eps, int bucketSize, Point3d ptA, Point3d ptB):this(eps)
        {
			leafCapacity = bucketSize;

			Point3d min = new Point3d(Math.Min(ptA.X, ptB.X), Math.Min(ptA.Y, ptB.Y), Math.Min(ptA.Z, ptB.Z));
			Point3d max = new Point3d(Math.Max(ptA.X, ptB.X), Math.Max(ptA.Y, ptB.Y), Math.Max(ptA.Z, ptB.Z));
			double sizeX = Math.Abs(min.X - max.X);
			double sizeY = Math.Abs(min.Y - max.Y);
			double sizeZ = Math.Abs(min.Z - max.Z);
			if (sizeX < eps)
			{
				if (sizeY < eps)
				{
					if (sizeZ < eps)
					{
						max = min + new Vector3d(10 * eps, 10 * eps, 10 * eps);
					}
					else
					{
						max.X += sizeZ;
						max.Y += sizeZ;
					}
				}
				else if (sizeZ < eps)
				{
					max.X += sizeY;
					max.Z += sizeY;
				}
				else
				{
					max.X += Math.Min(sizeY, sizeZ);
				}
			}
			else if (sizeY < eps)
			{
				if (sizeZ < eps)
				{
					max.Y += sizeX;
					max.Z += sizeX;
				}
				else
				{
					max.Y += Math.Min(sizeX, sizeZ);
				}
			}
			else if (sizeZ < eps)
			{
				max.Z += Math.Min(sizeX, sizeY);
			}
			mRoot = new NodeOcTreeLeaf(min.X, max.X, min.Y, max.Y, min.Z, max.Z, this);
		}
		internal TreeNode FindNode(Point3d pt)
		{
			if (mRoot == null)
			{
				return null;
			}
			if (lastLeaf != null && lastLeaf.Contains(pt))
			{
				TreeNode result = lastLeaf.FindNode(pt);
				if (result != null)
				{
					return result;
				}
			}
			return mRoot.FindNode(pt);
		}

		/// <summary>
		/// Swaps in eps1 as the shared tolerance for this search only, and restores the saved value
		/// on every return path.
		/// </summary>
		internal TreeNode FindNodeWithTolerance(Point3d pt, double eps1)
		{
			if (mRoot == null)
			{
				return null;
			}
			double savedTolerance = tolerance;
			tolerance = eps1;
			if (lastLeaf != null && lastLeaf.Contains(pt))
			{
				TreeNode node = lastLeaf.FindNode(pt);
				if (node != null)
				{
					tolerance = savedTolerance;
					return node;
				}
			}
			TreeNode result = mRoot.FindNode(pt);
			tolerance = savedTolerance;
			return result;
		}

		/// <summary>
		/// Same search as FindNode after widening the float point to double.
		/// </summary>
		internal TreeNode FindNodeAt(Point3f ptf)
		{
			double x = ptf.X;
			double y = ptf.Y;
			double z = ptf.Z;
			Point3d point = new Point3d(x, y, z);
			if (mRoot == null)
			{
				return null;
			}
			if (lastLeaf != null && lastLeaf.Contains(point))
			{
				TreeNode result = lastLeaf.FindNode(point);
				if (result != null)
				{
					return result;
				}
			}
			return mRoot.FindNode(point);
		}
		/// <summary>
		/// Virtual so that a subclass can change how nodes are created; AddPoint, addNode and
		/// AddNode all route here.
		/// </summary>
		internal virtual TreeNode Add(int id, Point3d pt)
		{
			TreeNode treeNode = new TreeNode(id, pt);
			Insert(treeNode);
			return treeNode;
		}
		internal void AddPoint(int id, Point3f pt)
		{
			Add(id, new Point3d(pt.X, pt.Y, pt.Z));
		}
		internal TreeNode addNode(int id, Point3d pt)
		{
			return Add(id, pt);
		}
		internal TreeNode AddNode(int id, Point3d pt)
		{
			return Add(id, pt);
		}
		/// <summary>
		/// Replaces whatever list the caller passed with a new one before the root fills it.
		/// </summary>
		internal List<Box> CollectBoxes(ref List<int> leafTreeNodeIDs, bool withIDs)
		{
			List<Box> result = new List<Box>();
			leafTreeNodeIDs = new List<int>();
			mRoot.CollectBoxes(ref result, ref leafTreeNodeIDs, withIDs);
			return result;
		}
		/// <summary>
		/// Tries the cached leaf first, then the root, and grows the root only when neither
		/// contains the point.
		/// </summary>
		protected void Insert(TreeNode node)
		{
			Point3d position = node.Position;
			double x = position.X;
			double y = position.Y;
			double z = position.Z;
			if (mRoot == null)
			{
				double minX = x - mInitHalfWidth;
				double maxX = x + mInitHalfWidth;
				double minY = y - mInitHalfWidth;
				double maxY = y + mInitHalfWidth;
				double minZ = z - mInitHalfWidth;
				double maxZ = z + mInitHalfWidth;
				mRoot = new NodeOcTreeLeaf(minX, maxX, minY, maxY, minZ, maxZ, this);
				mRoot.Insert(node);
			}
			else if (lastLeaf != null && lastLeaf.Contains(position))
			{
				lastLeaf.Insert(node);
			}
			else if (mRoot.Contains(position))
			{
				mRoot.Insert(node);
			}
			else
			{
				// Each pass doubles the root's width, height and depth and keeps the old root as
				// one child. On each axis the growth goes toward the low side when the coordinate
				// is at or within tolerance above the minimum, and otherwise toward the high side.
				// Example: root [0,100] on every axis and point (150,50,-20): Z grows down, X and
				// Y grow up, the new root is X [0,200], Y [0,200], Z [-100,100], and the old root
				// becomes ChildLowXLowYHighZ.
				while (!mRoot.Contains(position))
				{
					double width = mRoot.MaxX - mRoot.MinX;
					double height = mRoot.MaxY - mRoot.MinY;
					double depth = mRoot.MaxZ - mRoot.MinZ;
					if (z <= mRoot.MinZ || z - mRoot.MinZ <= tolerance)
					{
						if (y <= mRoot.MinY || y - mRoot.MinY <= tolerance)
						{
							if (x <= mRoot.MinX || x - mRoot.MinX <= tolerance)
							{
								mRoot = new NodeOcTreeLeaf(mRoot.MinX - width, mRoot.MaxX, mRoot.MinY - height, mRoot.MaxY, mRoot.MinZ - depth, mRoot.MaxZ, this)
								{
									ChildHighXHighYHighZ = mRoot,
									IsSubdivided = true
								};
							}
							else
							{
								mRoot = new NodeOcTreeLeaf(mRoot.MinX, mRoot.MaxX + width, mRoot.MinY - height, mRoot.MaxY, mRoot.MinZ - depth, mRoot.MaxZ, this)
								{
									ChildLowXHighYHighZ = mRoot,
									IsSubdivided = true
								};
							}
						}
						else if (x <= mRoot.MinX || x - mRoot.MinX <= tolerance)
						{
							mRoot = new NodeOcTreeLeaf(mRoot.MinX - width, mRoot.MaxX, mRoot.MinY, mRoot.MaxY + height, mRoot.MinZ - depth, mRoot.MaxZ, this)
							{
								ChildHighXLowYHighZ = mRoot,
								IsSubdivided = true
							};
						}
						else
						{
							mRoot = new NodeOcTreeLeaf(mRoot.MinX, mRoot.MaxX + width, mRoot.MinY, mRoot.MaxY + height, mRoot.MinZ - depth, mRoot.MaxZ, this)
							{
								ChildLowXLowYHighZ = mRoot,
								IsSubdivided = true
							};
						}
						continue;
					}
					// From here on Z always grows upward, including when z already lies inside the
					// Z range.
					if (z > mRoot.MaxZ)
					{
						if (y <= mRoot.MinY || y - mRoot.MinY <= tolerance)
						{
							if (x <= mRoot.MinX || x - mRoot.MinX <= tolerance)
							{
								mRoot = new NodeOcTreeLeaf(mRoot.MinX - width, mRoot.MaxX, mRoot.MinY - height, mRoot.MaxY, mRoot.MinZ, mRoot.MaxZ + depth, this)
								{
									ChildHighXHighYLowZ = mRoot,
									IsSubdivided = true
								};
							}
							else
							{
								mRoot = new NodeOcTreeLeaf(mRoot.MinX, mRoot.MaxX + width, mRoot.MinY - height, mRoot.MaxY, mRoot.MinZ, mRoot.MaxZ + depth, this)
								{
									ChildLowXHighYLowZ = mRoot,
									IsSubdivided = true
								};
							}
						}
						else if (x <= mRoot.MinX || x - mRoot.MinX <= tolerance)
						{
							mRoot = new NodeOcTreeLeaf(mRoot.MinX - width, mRoot.MaxX, mRoot.MinY, mRoot.MaxY + height, mRoot.MinZ, mRoot.MaxZ + depth, this)
							{
								ChildHighXLowYLowZ = mRoot,
								IsSubdivided = true
							};
						}
						else
						{
							mRoot = new NodeOcTreeLeaf(mRoot.MinX, mRoot.MaxX + width, mRoot.MinY, mRoot.MaxY + height, mRoot.MinZ, mRoot.MaxZ + depth, this)
							{
								ChildLowXLowYLowZ = mRoot,
								IsSubdivided = true
							};
						}
						continue;
					}
					if (y <= mRoot.MinY || y - mRoot.MinY <= tolerance)
					{
						if (x <= mRoot.MinX || x - mRoot.MinX <= tolerance)
						{
							mRoot = new NodeOcTreeLeaf(mRoot.MinX - width, mRoot.MaxX, mRoot.MinY - height, mRoot.MaxY, mRoot.MinZ, mRoot.MaxZ + depth, this)
							{
								ChildHighXHighYLowZ = mRoot,
								IsSubdivided = true
							};
						}
						else
						{
							mRoot = new NodeOcTreeLeaf(mRoot.MinX, mRoot.MaxX + width, mRoot.MinY - height, mRoot.MaxY, mRoot.MinZ, mRoot.MaxZ + depth, this)
							{
								ChildLowXHighYLowZ = mRoot,
								IsSubdivided = true
							};
						}
						continue;
					}
					if (y > mRoot.MaxY)
					{
						if (x <= mRoot.MinX || x - mRoot.MinX <= tolerance)
						{
							mRoot = new NodeOcTreeLeaf(mRoot.MinX - width, mRoot.MaxX, mRoot.MinY, mRoot.MaxY + height, mRoot.MinZ, mRoot.MaxZ + depth, this)
							{
								ChildHighXLowYLowZ = mRoot,
								IsSubdivided = true
							};
						}
						else
						{
							mRoot = new NodeOcTreeLeaf(mRoot.MinX, mRoot.MaxX + width, mRoot.MinY, mRoot.MaxY + height, mRoot.MinZ, mRoot.MaxZ + depth, this)
							{
								ChildLowXLowYLowZ = mRoot,
								IsSubdivided = true
							};
						}
						continue;
					}
					if (x <= mRoot.MinX || x - mRoot.MinX <= tolerance)
					{
						mRoot = new NodeOcTreeLeaf(mRoot.MinX - width, mRoot.MaxX, mRoot.MinY, mRoot.MaxY + height, mRoot.MinZ, mRoot.MaxZ + depth, this)
						{
							ChildHighXLowYLowZ = mRoot,
							IsSubdivided = true
						};
					}
					else
					{
						mRoot = new NodeOcTreeLeaf(mRoot.MinX, mRoot.MaxX + width, mRoot.MinY, mRoot.MaxY + height, mRoot.MinZ, mRoot.MaxZ + depth, this)
						{
							ChildLowXLowYLowZ = mRoot,
							IsSubdivided = true
						};
					}
				}
				// Sets the flag again after growth, then inserts into the enlarged root.
				mRoot.IsSubdivided = true;
				mRoot.Insert(node);
			}
		}
		internal void RemoveNode(TreeNode node)
		{
			// The loop body runs at most once because the update sets treeNode to null. Removal is
			// attempted only when the root contains the node's position; otherwise nothing
			// happens.
			for (TreeNode treeNode = node; treeNode != null; treeNode = null)
			{
				if (mRoot.Contains(node.Position))
				{
					mRoot.Remove(node);
					break;
				}
			}
		}
	}	
}
