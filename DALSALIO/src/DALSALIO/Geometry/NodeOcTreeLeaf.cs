/*
 * Stores TreeNode items in an axis-aligned box that can split into up to eight octant children,
 * each a NodeOcTreeLeaf sharing the owning NodeOctTree's tolerance, leafCapacity and lastLeaf.
 * Insert walks down by comparing the item's Position with the cell midpoints. At an unsplit cell
 * it adds the item unless that Id is already stored there, and calls SubDivide(List) once the cell
 * would exceed leafCapacity. FindNode and Remove walk down the same way but also enter the
 * neighbouring octant when the point lies within tolerance of a midpoint plane, so items near a
 * split plane are still reached. CollectBoxes flattens the tree into boxes with item counts, and
 * the distance methods measure a point against this cell's box.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.Geometry
{
    public class NodeOcTreeLeaf
    {
        /// <summary>
        /// One child per octant, named by which half of each axis it covers (Low is Min..Mid, High
        /// is Mid..Max); each stays null until a cell is created for that octant, and every method
        /// below either checks for null or creates the cell on demand.
        /// </summary>
        internal NodeOcTreeLeaf ChildLowXLowYLowZ;
        internal NodeOcTreeLeaf ChildHighXLowYLowZ;
        internal NodeOcTreeLeaf ChildLowXHighYLowZ;
        internal NodeOcTreeLeaf ChildHighXHighYLowZ;
        internal NodeOcTreeLeaf ChildLowXLowYHighZ;
        internal NodeOcTreeLeaf ChildHighXLowYHighZ;
        internal NodeOcTreeLeaf ChildLowXHighYHighZ;
        internal NodeOcTreeLeaf ChildHighXHighYHighZ;
        /// <summary>
        /// Set to true only by SubDivide(List) when a cell actually splits; nothing here sets it
        /// back to false, even after Remove has emptied every child.
        /// </summary>
        internal bool IsSubdivided = false;

        /// <summary>
        /// Cell bounds exactly as passed to the constructor; the constructor does not check that
        /// each Min is below its Max.
        /// </summary>
        internal double MinX;
        internal double MaxX;
        internal double MinY;
        internal double MaxY;
        internal double MinZ;
        internal double MaxZ;

        /// <summary>
        /// Cached midpoints that every routing decision compares against; in Insert and
        /// SubDivide(List) a coordinate exactly on a midpoint goes to the Low side.
        /// </summary>
        internal double MidX;
        internal double MidY;
        internal double MidZ;
        public override string ToString()
        {
            // Concatenates looked-up resource strings interleaved with the Min, then Max, then Mid
            // coordinates.
            return string.Concat(new object[] {
                ResourceStrings.LookupString(120331), MinX,
                ResourceStrings.LookupString(120371), MinY,
                ResourceStrings.LookupString(120371), MinZ,
                ResourceStrings.LookupString(120375), MaxX,
                ResourceStrings.LookupString(120371), MaxY,
                ResourceStrings.LookupString(120371), MaxZ,
                ResourceStrings.LookupString(120375), MidX,
                ResourceStrings.LookupString(120371), MidY,
                ResourceStrings.LookupString(120371), MidZ });
        }

        /// <summary>
        /// Items held directly by this cell; read only while IsSubdivided is false, and cleared by
        /// Insert after a split moves them into children.
        /// </summary>
        protected List<TreeNode> mNodes = new List<TreeNode>();

        /// <summary>
        /// Owning tree shared by every cell; it supplies tolerance and leafCapacity and receives
        /// lastLeaf from Insert.
        /// </summary>
        NodeOctTree mOwner;
        /// <summary>
        /// All children start null, so a new cell is a leaf until SubDivide(List) splits it;
        /// midpoints are computed once here, for example x0=0, x1=10 gives MidX=5.
        /// </summary>
        public NodeOcTreeLeaf(double x0, double x1, double y0, double y1, double z0, double z1, NodeOctTree owner)
        {
            mOwner = owner;
            ChildLowXLowYLowZ = null;
            ChildHighXLowYLowZ = null;
            ChildLowXHighYLowZ = null;
            ChildHighXHighYLowZ = null;

            ChildLowXLowYHighZ = null;
            ChildHighXLowYHighZ = null;
            ChildLowXHighYHighZ = null;
            ChildHighXHighYHighZ = null;

            MinX = x0;
            MaxX = x1;
            MinY = y0;
            MaxY = y1;
            MinZ = z0;
            MaxZ = z1;

            MidX = (x0 + x1) / 2.0;
            MidY = (y0 + y1) / 2.0;
            MidZ = (z0 + z1) / 2.0;
        }

        /// <summary>
        /// Retorna true si el punto p se encuentra dentro de esta hoja.
        /// </summary>
        public bool Contains(Point3d p)
        {
            // Each face is widened by the owner's tolerance: with MinX=0 and tolerance 0.01,
            // p.X=-0.005 passes while p.X=-0.02 returns false; a point inside the box on all three
            // axes returns true.
            if (p.X<MinX) { if (MinX-p.X> mOwner.tolerance) { return false; } }
            if (p.X>MaxX) { if (p.X-MaxX>mOwner.tolerance) { return false; } }
            if (p.Y<MinY){ if (MinY-p.Y>mOwner.tolerance) { return false; } }
            if (p.Y>MaxY) { if (p.Y-MaxY > mOwner.tolerance) { return false; } }
            if (p.Z<MinZ) { if (MinZ-p.Z > mOwner.tolerance) { return false; } }
            if (p.Z>MaxZ) { if (p.Z-MaxZ > mOwner.tolerance) { return false; } }
            return true;
        }

        void SubDivide()
        {
            // Subdivide this node into its eight children by calling the constructor 
            // of this class again but this time with bounding box limits corresponding 
            // to the correct child node.
            ChildLowXLowYLowZ = new NodeOcTreeLeaf(MinX, MidX, MinY, MidY, MinZ, MidZ, mOwner);
            ChildHighXLowYLowZ = new NodeOcTreeLeaf(MidX, MaxX, MinY, MidY, MinZ, MidZ, mOwner);
            ChildLowXHighYLowZ = new NodeOcTreeLeaf(MidX, MaxX, MidY, MaxY, MinZ, MidZ, mOwner);
            ChildHighXHighYLowZ = new NodeOcTreeLeaf(MinX, MidX, MidY, MaxY, MinZ, MidZ, mOwner);

            ChildLowXLowYHighZ = new NodeOcTreeLeaf(MinX, MidX, MinY, MidY, MidZ, MaxZ, mOwner);
            ChildHighXLowYHighZ = new NodeOcTreeLeaf(MidX, MaxX, MinY, MidY, MidZ, MaxZ, mOwner);
            ChildLowXHighYHighZ = new NodeOcTreeLeaf(MidX, MaxX, MidY, MaxY, MidZ, MaxZ, mOwner);
            ChildHighXHighYHighZ = new NodeOcTreeLeaf(MinX, MidX, MidY, MaxY, MidZ, MaxZ, mOwner);
        }


        /// <summary>
        /// Returns the node that lies within the tree tolerance of the given point.
        /// </summary>
        internal TreeNode FindNode(Point3d a)
        {
            // At an unsplit cell, returns the first stored item, in insertion order, whose
            // IsWithinDistance accepts the point under the owner's tolerance, or null when none
            // does or mNodes is empty; IsWithinDistance is virtual and an override may change the
            // item it is called on.
            TreeNode n;
            if (!IsSubdivided)
            {
                for (int i = 0; i < mNodes.Count; i++)
                {
                    TreeNode node = mNodes[i];
                    if (node.IsWithinDistance(a, mOwner.tolerance))
                        return node;
                }
                return null;
            }
            else
            {
                // Each half-space test also admits points up to tolerance past the midpoint.
                // Example: MidZ=10, tolerance 0.1, a.Z=10.05 passes this test (0.05 <= 0.1) and
                // the High-Z test below, so the low-Z children are tried first and then the high-Z
                // ones.
                if (a.Z <= MidZ || (a.Z - MidZ) <= mOwner.tolerance)
                {
                    if (a.Y <= MidY || (a.Y - MidY) <= mOwner.tolerance)
                    {
                        if (a.X <= MidX || (a.X - MidX) <= mOwner.tolerance)
                        {
                            // Octants that were never created are skipped, and a child returning
                            // null lets the search go on to the next candidate octant.
                            if (ChildLowXLowYLowZ != null)
                            {
                                n = ChildLowXLowYLowZ.FindNode(a);
                                if (n != null)
                                    return n;
                            }
                        }
                        if (a.X > MidX || (MidX - a.X) <= mOwner.tolerance)
                        {
                            if (ChildHighXLowYLowZ != null)
                            {
                                n = ChildHighXLowYLowZ.FindNode(a);
                                if (n != null)
                                    return n;
                            }
                        }
                    }
                    if (a.Y > MidY || (MidY - a.Y) <= mOwner.tolerance)
                    {
                        if (a.X <= MidX || (a.X - MidX) <= mOwner.tolerance)
                        {
                            if (ChildLowXHighYLowZ != null)
                            {
                                n = ChildLowXHighYLowZ.FindNode(a);
                                if (n != null)
                                    return n;
                            }
                        }
                        if (a.X > MidX || (MidX - a.X) <= mOwner.tolerance)
                        {
                            if (ChildHighXHighYLowZ != null)
                            {
                                n = ChildHighXHighYLowZ.FindNode(a);
                                if (n != null)
                                    return n;
                            }
                        }
                    }
                }
                // Evaluated even after the low-Z block ran without a match, since a point within
                // tolerance of MidZ is a candidate for both halves.
                if (a.Z > MidZ || (MidZ - a.Z) <= mOwner.tolerance)
                {
                    if (a.Y <= MidY || (a.Y - MidY) <= mOwner.tolerance)
                    {
                        if (a.X <= MidX || (a.X - MidX) <= mOwner.tolerance)
                        {
                            if (ChildLowXLowYHighZ != null)
                            {
                                n = ChildLowXLowYHighZ.FindNode(a);
                                if (n != null)
                                    return n;
                            }
                        }
                        if (a.X > MidX || (MidX - a.X) <= mOwner.tolerance)
                        {
                            if (ChildHighXLowYHighZ != null)
                            {
                                n = ChildHighXLowYHighZ.FindNode(a);
                                if (n != null)
                                    return n;
                            }
                        }
                    }
                    if (a.Y > MidY || (MidY - a.Y) <= mOwner.tolerance)
                    {
                        if (a.X <= MidX || (a.X - MidX) <= mOwner.tolerance)
                        {
                            if (ChildLowXHighYHighZ != null)
                            {
                                n = ChildLowXHighYHighZ.FindNode(a);
                                if (n != null)
                                    return n;
                            }
                        }
                        if (a.X > MidX || (MidX - a.X) <= mOwner.tolerance)
                        {
                            if (ChildHighXHighYHighZ != null)
                            {
                                n = ChildHighXHighYHighZ.FindNode(a);
                                if (n != null)
                                    return n;
                            }
                        }
                    }
                }
                // Reached when no candidate child holds a matching item.
                return null;
            }
        }

        /// <summary>
        /// Appends depth first in child field order and keeps marcas index-aligned with nodoslista:
        /// an unsplit cell adds its full box and its item count, and a missing child of a split
        /// cell adds its octant's box with count 0 only when incluirVacios is true. Both lists are
        /// appended to, never cleared.
        /// </summary>
        internal void CollectBoxes(ref List<Box> nodoslista, ref List<int> marcas, bool incluirVacios)
        {
            if (IsSubdivided)
            {
                if (ChildLowXLowYLowZ != null)
                {
                    ChildLowXLowYLowZ.CollectBoxes(ref nodoslista, ref marcas, incluirVacios);
                }
                else if (incluirVacios)
                {
                    // Boxes are built on the world XY plane, so the three intervals are the world
                    // X, Y and Z extents of the missing octant.
                    nodoslista.Add(new Box(Plane.WorldXY,
                                           new Interval(MinX, MidX), 
                                           new Interval(MinY, MidY), 
                                           new Interval(MinZ, MidZ)));
                    // Count 0 marks a missing octant and keeps marcas the same length as
                    // nodoslista.
                    marcas.Add(0);
                }

                if (ChildHighXLowYLowZ != null)
                {
                    ChildHighXLowYLowZ.CollectBoxes(ref nodoslista, ref marcas, incluirVacios);
                }
                else if (incluirVacios)
                {
                    nodoslista.Add(new Box(Plane.WorldXY,
                                           new Interval(MidX, MaxX), 
                                           new Interval(MinY, MidY), 
                                           new Interval(MinZ, MidZ)));
                    marcas.Add(0);
                }

                if (ChildLowXHighYLowZ != null)
                {
                    ChildLowXHighYLowZ.CollectBoxes(ref nodoslista, ref marcas, incluirVacios);
                }
                else if (incluirVacios)
                {
                    nodoslista.Add(new Box(Plane.WorldXY,
                                           new Interval(MinX, MidX), 
                                           new Interval(MidY, MaxY), 
                                           new Interval(MinZ, MidZ)));
                    marcas.Add(0);
                }

                if (ChildHighXHighYLowZ != null)
                {
                    ChildHighXHighYLowZ.CollectBoxes(ref nodoslista, ref marcas, incluirVacios);
                }
                else if (incluirVacios)
                {
                    nodoslista.Add(new Box( Plane.WorldXY,
                                            new Interval(MidX, MaxX), 
                                            new Interval(MidY, MaxY), 
                                            new Interval(MinZ, MidZ)));
                    marcas.Add(0);
                }

                if (ChildLowXLowYHighZ != null)
                {
                    ChildLowXLowYHighZ.CollectBoxes(ref nodoslista, ref marcas, incluirVacios);
                }
                else if (incluirVacios)
                {
                    nodoslista.Add(new Box( Plane.WorldXY,
                                            new Interval(MinX, MidX), 
                                            new Interval(MinY, MidY), 
                                            new Interval(MidZ, MaxZ)));
                    marcas.Add(0);
                }

                if (ChildHighXLowYHighZ != null)
                {
                    ChildHighXLowYHighZ.CollectBoxes(ref nodoslista, ref marcas, incluirVacios);
                }
                else if (incluirVacios)
                {
                    nodoslista.Add(new Box( Plane.WorldXY,
                                            new Interval(MidX, MaxX), 
                                            new Interval(MinY, MidY), 
                                            new Interval(MidZ, MaxZ)));
                    marcas.Add(0);
                }

                if (ChildLowXHighYHighZ != null)
                {
                    ChildLowXHighYHighZ.CollectBoxes(ref nodoslista, ref marcas, incluirVacios);
                }
                else if (incluirVacios)
                {
                    nodoslista.Add(new Box( Plane.WorldXY,
                                            new Interval(MinX, MidX), 
                                            new Interval(MidY, MaxY), 
                                            new Interval(MidZ, MaxZ)));
                    marcas.Add(0);
                }

                if (ChildHighXHighYHighZ != null)
                {
                    ChildHighXHighYHighZ.CollectBoxes(ref nodoslista, ref marcas, incluirVacios);
                }
                else if (incluirVacios)
                {
                    nodoslista.Add(new Box( Plane.WorldXY,
                                            new Interval(MidX, MaxX), 
                                            new Interval(MidY, MaxY), 
                                            new Interval(MidZ, MaxZ)));
                    marcas.Add(0);
                }
            }
            else
            {
                // An unsplit cell with no items is left out unless incluirVacios is set, in which
                // case it adds its box with count 0.
                if (!incluirVacios && mNodes.Count == 0)
                    return;

                Box nodo = new Box(Plane.WorldXY, new Interval(MinX, MaxX), new Interval(MinY,MaxY), new Interval(MinZ, MaxZ));
                nodoslista.Add(nodo);
                marcas.Add(mNodes.Count);
            }
        }


        /// <summary>
        /// Insert the node in the tree.
        /// </summary>
        public void Insert(TreeNode node)
        {
            // Routing here compares Position with the midpoints without tolerance, so exactly one
            // octant is chosen per level: with MidX=5, p.X=5 goes low and p.X=5.0001 goes high.
            var p = node.Position;
            if (IsSubdivided)
            {
                if (p.Z <= MidZ)
                {
                    if (p.Y <= MidY)
                    {
                        if (p.X <= MidX)
                        {
                            // A missing octant is created with the half-box its name describes,
                            // then the insert recurses into it.
                            if (ChildLowXLowYLowZ == null)
                                ChildLowXLowYLowZ = new NodeOcTreeLeaf(MinX, MidX, MinY, MidY, MinZ, MidZ, mOwner);
                            ChildLowXLowYLowZ.Insert(node);
                            return;
                        }
                        else
                        {
                            if (ChildHighXLowYLowZ == null)
                                ChildHighXLowYLowZ = new NodeOcTreeLeaf(MidX, MaxX, MinY, MidY, MinZ, MidZ, mOwner);
                            ChildHighXLowYLowZ.Insert(node);
                            return;
                        }
                    }
                    else
                    {

                        if (p.X <= MidX)
                        {
                            if (ChildLowXHighYLowZ == null)
                                ChildLowXHighYLowZ = new NodeOcTreeLeaf(MinX, MidX, MidY, MaxY, MinZ, MidZ, mOwner);
                            ChildLowXHighYLowZ.Insert(node);
                            return;
                        }
                        else
                        {
                            if (ChildHighXHighYLowZ == null)
                            {
                                ChildHighXHighYLowZ = new NodeOcTreeLeaf(MidX, MaxX, MidY, MaxY, MinZ, MidZ, mOwner);
                            }
                            ChildHighXHighYLowZ.Insert(node);
                            return;
                        }
                    }
                }
                else
                {
                    if (p.Y <= MidY)
                    {
                        if (p.X <= MidX)
                        {
                            if (ChildLowXLowYHighZ == null)
                                ChildLowXLowYHighZ = new NodeOcTreeLeaf(MinX, MidX, MinY, MidY, MidZ, MaxZ, mOwner);
                            ChildLowXLowYHighZ.Insert(node);
                            return;
                        }
                        else
                        {
                            if (ChildHighXLowYHighZ == null)
                                ChildHighXLowYHighZ = new NodeOcTreeLeaf(MidX, MaxX, MinY, MidY, MidZ, MaxZ, mOwner);
                            ChildHighXLowYHighZ.Insert(node);
                            return;
                        }
                    }
                    else
                    {
                        if (p.X <= MidX)
                        {
                            if (ChildLowXHighYHighZ == null)
                                ChildLowXHighYHighZ = new NodeOcTreeLeaf(MinX, MidX, MidY, MaxY, MidZ, MaxZ, mOwner);
                            ChildLowXHighYHighZ.Insert(node);
                            return;
                        }
                        else
                        {
                            if (ChildHighXHighYHighZ == null)
                            {
                                ChildHighXHighYHighZ = new NodeOcTreeLeaf(MidX, MaxX, MidY, MaxY, MidZ, MaxZ, mOwner);
                            }
                            ChildHighXHighYHighZ.Insert(node);
                            return;
                        }
                    }
                }
            }
            else
            {
                // Make sure that a node with the same id is not already stored...
                bool exists = false;
                // The duplicate check covers only this cell's items; an item whose Id is already
                // stored here is ignored without notice.
                for (int i = 0; i < mNodes.Count; i++)
                {
                    if ( mNodes[i].Id == node.Id)
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    // Records this cell in the owner as the cell the insert reached; it is set
                    // before any split below.
                    mOwner.lastLeaf = this;
                    // With leafCapacity 4, counts 0 to 3 simply add, and the fifth item takes the
                    // split branch unless the cell is already too small, in which case it keeps
                    // growing past capacity.
                    if (mNodes.Count < mOwner.leafCapacity || IsTooSmallToSplit())
                    {
                        mNodes.Add(node);
                    }
                    else
                    {
                        // The new item is added first so the split distributes it with the others;
                        // SubDivide reads mNodes through its parameter, so Clear must come after
                        // it, leaving the items only in the children.
                        mNodes.Add(node);
                        SubDivide(mNodes);
                        mNodes.Clear();
                    }
                }
            }
        }

       

        /// <summary>
        /// Removes the node from the tree.
        /// Returns true if it was successfull.
        /// </summary>
        public bool Remove(TreeNode node)
        {
            // Descends with tolerance-widened half-space tests like FindNode's, trying each
            // candidate octant in turn and returning true on the first child that removes the
            // item, false if none does; cells are neither merged nor pruned after a removal.
            var p = node.Position;
            if (IsSubdivided)
            {
                double x = p.X, y = p.Y, z = p.Z;
                if (z <= MidZ || (z - MidZ) <= mOwner.tolerance)
                {
                    if (y <= MidY || (y - MidY) <= mOwner.tolerance)
                    {
                        if (x <= MidX || (x - MidX) <= mOwner.tolerance)
                        {
                            if (ChildLowXLowYLowZ != null)
                                if (ChildLowXLowYLowZ.Remove(node))
                                    return true;
                        }
                        if (x > MidX || (MidX - x) <= mOwner.tolerance)
                        {
                            if (ChildHighXLowYLowZ != null)
                                if (ChildHighXLowYLowZ.Remove(node))
                                    return true;
                        }
                    }
                    if (y > MidY || (y - MidY) <= mOwner.tolerance)
                    {
                        if (x <= MidX || (x - MidX) <= mOwner.tolerance)
                        {
                            if (ChildLowXHighYLowZ != null)
                                if (ChildLowXHighYLowZ.Remove(node))
                                    return true;
                        }
                        if (x > MidX || (MidX - x) <= mOwner.tolerance)
                        {
                            if (ChildHighXHighYLowZ != null)
                                if (ChildHighXHighYLowZ.Remove(node))
                                    return true;
                        }
                    }
                }
                if (z > MidZ || (MidZ - z) <= mOwner.tolerance)
                {
                    if (y <= MidY || (y - MidY) <= mOwner.tolerance)
                    {
                        if (x <= MidX || (x - MidX) <= mOwner.tolerance)
                        {
                            if (ChildLowXLowYHighZ != null)
                                if (ChildLowXLowYHighZ.Remove(node))
                                    return true;
                        }
                        if (x > MidX || (MidX - x) <= mOwner.tolerance)
                        {
                            if (ChildHighXLowYHighZ != null)
                                if (ChildHighXLowYHighZ.Remove(node))
                                    return true;
                        }
                    }
                    if (y > MidY || (MidY - y) <= mOwner.tolerance)
                    {
                        if (x <= MidX || (x - MidX) <= mOwner.tolerance)
                        {
                            if (ChildLowXHighYHighZ != null)
                                if (ChildLowXHighYHighZ.Remove(node))
                                    return true;
                        }
                        if (x > MidX || (MidX - x) <= mOwner.tolerance)
                        {
                            // The last candidate's result is returned directly, as no octant
                            // remains to try.
                            if (ChildHighXHighYHighZ != null)
                                return ChildHighXHighYHighZ.Remove(node);
                        }
                    }
                }
                return false;
            }
            else
            {
                // At an unsplit cell the match is by Id only, not by position, and only the first
                // match is removed.
                int refid = node.Id;
                for (int i = 0; i < mNodes.Count; i++)
                {
                    if (mNodes[i].Id == refid)
                    {
                        mNodes.Remove(mNodes[i]);
                        return true;
                    }
                }
                return false;
            }
        }
        
        /// <summary>
        /// Called to split a leaf with too many objects into subparts
        /// </summary>
        /// <param name="nodes">Objects to sub divide</param>
        public void SubDivide(List<TreeNode> nodes)
        {
            // Children are reset first so the octants are rebuilt only from the groups formed
            // below.
            this.ChildLowXLowYLowZ = null;
            this.ChildHighXLowYLowZ = null;
            this.ChildLowXHighYLowZ = null;
            this.ChildHighXHighYLowZ = null;

            this.ChildLowXLowYHighZ = null;
            this.ChildHighXLowYHighZ = null;
            this.ChildLowXHighYHighZ = null;
            this.ChildHighXHighYHighZ = null;

            // This is the recursion's stopping rule. A child keeps its items once it holds no more
            // than leafCapacity, or once the cell is no larger than the tolerance on every axis,
            // so points that cannot be separated, such as identical positions, stop splitting.
            if (nodes.Count <= mOwner.leafCapacity || IsTooSmallToSplit())
            {
                // Stopping case: the items stay in this cell, which remains unsplit.
                for (int i = 0; i < nodes.Count; i++)
                    mNodes.Add(nodes[i]);
                return;
            }

            // From here the cell is split and its items are handed to the children; this method
            // does not put them in mNodes.
            IsSubdivided = true;
            List<TreeNode> nodes1 = new List<TreeNode>();
            List<TreeNode> nodes2 = new List<TreeNode>();
            List<TreeNode> nodes3 = new List<TreeNode>();
            List<TreeNode> nodes4 = new List<TreeNode>();
            List<TreeNode> nodes5 = new List<TreeNode>();
            List<TreeNode> nodes6 = new List<TreeNode>();
            List<TreeNode> nodes7 = new List<TreeNode>();
            List<TreeNode> nodes8 = new List<TreeNode>();

            // Each item goes into exactly one group, numbered 1 to 8 in child field order, and a
            // coordinate up to tolerance above a midpoint still counts as low. Example: MidX=5,
            // tolerance 0.01, p.X=5.005 lands in a low-X group.
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNode node = nodes[i];
                Point3d p = node.Position;

                #region FORMA I
                // Una forma más sencilla de hacer las cosas parece contabilizar los nodos que pertenecen a cada hijo
                // del nodo, iterando por nodo. Cada nuevo nodo que se crea en caso de excedencia de la capacidad se
                // rellena de forma adecuada.
                if (p.Z <= MidZ || (p.Z - MidZ) <= mOwner.tolerance)
                {
                    if (p.Y <= MidY || (p.Y - MidY) <= mOwner.tolerance)
                    {
                        if (p.X <= MidX || (p.X - MidX) <= mOwner.tolerance)
                        {
                            nodes1.Add(nodes[i]);
                        }
                        else
                        {
                            nodes2.Add(nodes[i]);
                        }
                    }
                    else if (p.X <= MidX || (p.X - MidX) <= mOwner.tolerance)
                    {
                        nodes3.Add(nodes[i]);
                    }
                    else
                    {
                        nodes4.Add(nodes[i]);
                    }
                }
                else if (p.Y <= MidY || (p.Y - MidY) <= mOwner.tolerance)
                {
                    if (p.X <= MidX || (p.X - MidX) <= mOwner.tolerance)
                    {
                        nodes5.Add(nodes[i]);
                    }
                    else
                    {
                        nodes6.Add(nodes[i]);
                    }
                }
                else if (p.X <= MidX || (p.X - MidX) <= mOwner.tolerance)
                {
                    nodes7.Add(nodes[i]);
                }
                else
                {
                    nodes8.Add(nodes[i]);
                }
                #endregion
            }

            // Only groups with items get a child cell, so empty octants stay null; each child
            // recurses with its own group and may split again or keep its items.
            if (nodes1.Count > 0)
            {
                ChildLowXLowYLowZ = new NodeOcTreeLeaf(MinX, MidX, MinY, MidY, MinZ, MidZ, mOwner);
                ChildLowXLowYLowZ.SubDivide(nodes1);
            }

            if (nodes2.Count > 0)
            {
                ChildHighXLowYLowZ = new NodeOcTreeLeaf(MidX, MaxX, MinY, MidY, MinZ, MidZ, mOwner);
                ChildHighXLowYLowZ.SubDivide(nodes2);
            }
           

            if (nodes3.Count > 0)
            {
                ChildLowXHighYLowZ = new NodeOcTreeLeaf(MinX, MidX, MidY, MaxY, MinZ, MidZ, mOwner);
                ChildLowXHighYLowZ.SubDivide(nodes3);
            }
            

            if (nodes4.Count > 0)
            {
                ChildHighXHighYLowZ = new NodeOcTreeLeaf(MidX, MaxX, MidY, MaxY, MinZ, MidZ, mOwner);
                ChildHighXHighYLowZ.SubDivide(nodes4);
            }

            if (nodes5.Count > 0)
            {
                ChildLowXLowYHighZ = new NodeOcTreeLeaf(MinX, MidX, MinY, MidY, MidZ, MaxZ, mOwner);
                ChildLowXLowYHighZ.SubDivide(nodes5);
            }

            if (nodes6.Count > 0)
            {
                ChildHighXLowYHighZ = new NodeOcTreeLeaf(MidX, MaxX, MinY, MidY, MidZ, MaxZ, mOwner);
                ChildHighXLowYHighZ.SubDivide(nodes6);
            }


            if (nodes7.Count > 0)
            {
                ChildLowXHighYHighZ = new NodeOcTreeLeaf(MinX, MidX, MidY, MaxY, MidZ, MaxZ, mOwner);
                ChildLowXHighYHighZ.SubDivide(nodes7);
            }

            if (nodes8.Count > 0)
            {
                ChildHighXHighYHighZ = new NodeOcTreeLeaf(MidX, MaxX, MidY, MaxY, MidZ, MaxZ, mOwner);
                ChildHighXHighYHighZ.SubDivide(nodes8);
            }
        }

        /// <summary>
        /// All three extents must be within tolerance, so a cell thin on only one or two axes still
        /// splits. Example: tolerance 0.01 with extents 0.008, 0.005 and 0.02 returns false.
        /// </summary>
        private bool IsTooSmallToSplit()
        {
            return (MaxX - MinX) <= mOwner.tolerance
                && (MaxY - MinY) <= mOwner.tolerance
                && (MaxZ - MinZ) <= mOwner.tolerance;
        }

        /// <summary>
        /// Returns the maximum Euclidean distance from the given point to the
        /// bounding box of a leaf. Used to quality check the distances in a
        /// nearest neighbour calculation.
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        /// <param name="z">The z coordinate</param>
        /// <returns>A double specifying the distance in the units of the 
        /// input points</returns>
        public double MaximumDistance(double x, double y, double z)
        {
            // Square root of MaximumDistanceSquared; the squared form gives the same ordering
            // without the root.
            return Math.Sqrt(MaximumDistanceSquared(x, y, z));
        }

        /// <summary>
        /// Returns the squared maximum Euclidean distance from the given point 
        /// to the bounding box of a leaf. Used to quality check the distances in 
        /// a nearest neighbour calculation. This function is used if we don't
        /// want to use the sqrt back in the recursive routine.
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        /// <param name="z">The z coordinate</param>
        /// <returns>A double specifying the distance in the units of the 
        /// sq. input points</returns>
        public double MaximumDistanceSquared(double x, double y, double z)
        {
            // Per axis, takes the distance from the coordinate to the farther face; a coordinate
            // exactly on the midpoint uses the half-width, since both faces are equally far.
            // Example: MinX=0, MaxX=10, x=2 gives dx=8, x=5 gives dx=5, x=-3 gives dx=13.
            double dx = MidX - MinX;

            if (x < MidX)
                dx = MaxX - x;
            else if (x > MidX)
                dx = x - MinX;
            double dy = MidY - MinY;
            if (y < MidY)
            {
                dy = MaxY - y;
            }
            else if (y > MidY)
            {
                dy = y - MinY;
            }
            double dz = MidZ - MinZ;
            if (z < MidZ)
            {
                dz = MaxZ - z;
            }
            else if (z > MidZ)
            {
                dz = z - MinZ;
            }

            // Sum of the squared per-axis distances, which is the squared distance to the box
            // corner farthest from the point.
            return (dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// Returns the minimum distance to the nearest point that is within
        /// this leaf. Used to quality check the distances in a nearest 
        /// neighbour calculation.
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        /// <param name="z">The z coordinate</param>
        /// <returns>A double specifying the distance in the units of the 
        /// input points</returns>
        public double MinimumDistance(double x, double y, double z)
        {
            // Square root of MinimumDistanceSquared, in the units of the input points.
            return Math.Sqrt(MinimumDistanceSquared(x, y, z));
        }

        /// <summary>
        /// Returns the minimum squared distance to the nearest point that is 
        /// within this leaf. Used to quality check the distances in a nearest 
        /// neighbour calculation. This function is used if we don't
        /// want to use the sqrt back in the recursive routine.
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        /// <param name="z">The z coordinate</param>
        /// <returns>A double specifying the distance in the units of the 
        /// sq. input points</returns>
        public double MinimumDistanceSquared(double x, double y, double z)
        {
            // Per axis, 0 when the coordinate lies within [Min, Max], otherwise the gap to the
            // nearer face, so a point inside the box gives 0. Example: box 0..10 on every axis and
            // point (13, 5, -4) give dx=3, dy=0, dz=4 and a result of 25.
            double dx = 0.0;

            if (x < MinX)
                dx = MinX - x;
            else if (x > MaxX)
                dx = x - MaxX;
            double dy = 0.0;
            if (y < MinY)
            {
                dy = MinY - y;
            }
            else if (y > MaxY)
            {
                dy = y - MaxY;
            }
            double dz = 0.0;
            if (z < MinZ)
            {
                dz = MinZ - z;
            }
            else if (z > MaxZ)
            {
                dz = z - MaxZ;
            }

            return (dx * dx + dy * dy + dz * dz);
        }
    }
}
