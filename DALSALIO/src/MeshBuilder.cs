/*
 * Builds a Rhino mesh over a three- or four-sided Brep face from its edge curves, and separately
 * builds connector lines from polyline corner points. MeshFromBrepEdges duplicates the Brep edges
 * and passes three-sided faces, and four-sided faces that collapse to three sides, to
 * BuildMeshFromCurves; otherwise it meshes the four-sided face itself. Both mesh routines follow
 * the same path. They chain the boundary curves end to start within edgeLength/3 and divide them.
 * They then build an ordered list of rows of vertex indices, straight lines across the face whose
 * interior points are pulled onto the Brep. Finally they stitch each adjacent pair of rows with
 * quads and triangles. FindCornerConnectorLines splits a base polyline at sharp turns and returns
 * two lines per corner point of the other polylines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Runtime;
using Rhino.ApplicationSettings;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.DocObjects.Custom;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Collections;


using System.Runtime.InteropServices.ComTypes;

/// <summary>
/// Holds only static methods and no fields, so calls share no state; each mesh call builds and
/// returns its own new Mesh.
/// </summary>
class MeshBuilder
{

    //from input brep "brep" and its boundary curves "crv1", "crv2", "crv3", create a mesh.
    internal static Mesh BuildMeshFromCurves(Brep brep, Curve crv1, Curve crv2, 
                            Curve crv3, double edgeLength)
    {

        // These lengths are used only to choose the curve order; they are measured again after the
        // curves are matched by their end points.
        double l1 = crv1.GetLength();                            
        double l2 = crv2.GetLength();
        double l3 = crv3.GetLength();

        //Rename crv1,2,3 if these are not set in enlongation order
        Curve temp;
        // Each branch is a cyclic rotation of the three curves, so their order around the loop is
        // kept, and the shortest curve always lands in crv2. For example, l1=3, l2=8, l3=6 gives
        // crv1=old crv3 (6), crv2=old crv1 (3), crv3=old crv2 (8).
        if (l1 < l2)
        {
            if (l1 < l3)
            {
                temp = crv1;
                crv1 = crv3;
                crv3 = crv2;
                crv2 = temp;

            } else
            {
                temp = crv3;
                crv3 = crv1;
                crv1 = crv2;
                crv2 = temp;
            }            
        }else if(!(l2 < l3))
        {
            temp = crv3;
            crv3 = crv1;
            crv1 = crv2;
            crv2 = temp;
        }



        // div: tolerance for matching the end points of the curves.
        double div = edgeLength / 3;

        // crv1 fixes the direction of the whole loop: p1 and p2 become mesh corners 0 and 1, and
        // every row built below starts on crv1's side.
        Point3d p1 = crv1.PointAtStart;
        Point3d p2 = crv1.PointAtEnd;
        Point3d p3;

        // crv2 must begin within div of p2. If it does not, the code tries crv2 reversed, then
        // crv3, then crv3 reversed; a swap moves the other curve into crv3. With edgeLength=3, div
        // is 1, so end points up to 1 unit apart still count as meeting.
        if (crv2.PointAtStart.DistanceTo(p2) > div)
        {
            //this case idicates the crv2 has reverse direction.
            if (crv2.PointAtEnd.DistanceTo(p2) < div)
            {
                // Curve.Reverse changes the curve object itself, so the caller's curve is reversed
                // too; MeshFromBrepEdges passes duplicated edge curves here.
                crv2.Reverse();
            }
            else if (crv3.PointAtStart.DistanceTo(p2) < div)
            {
                temp = crv3;
                crv3 = crv2;
                crv2 = temp;
            }
            else if (crv3.PointAtEnd.DistanceTo(p2) < div)
            {
                temp = crv3;
                crv3 = crv2;
                crv2 = temp;
                crv2.Reverse();
            }
            else
            {
                // No curve meets p2, so the curves cannot be chained and the caller receives null
                // instead of a mesh.
                return null; //未對應
            }
        }
        // p3, the far end of crv2, becomes corner 2, which the last row ends on.
        p3 = crv2.PointAtEnd;


        // crv3 is not checked against the tolerance; it is only oriented to start at the end
        // nearer p3, so its points run from p3 back toward p1.
        if (crv3.PointAtStart.DistanceTo(p3) > crv3.PointAtEnd.DistanceTo(p3))
        {
            //this case idicates the crv3 has reverse direction.
            crv3.Reverse();
        }

        // The swaps above may have moved curves between the three variables, so lengths are
        // measured again to match the current crv1, crv2 and crv3.
        l1 = crv1.GetLength();
        l2 = crv2.GetLength();
        l3 = crv3.GetLength();


        // Corners take the fixed indices 0, 1 and 2, which the first row [0] and the last row [1,
        // ..., 2] refer to directly.
        Mesh mesh = new Mesh();           
        mesh.Vertices.Add(p1);  // 0
        mesh.Vertices.Add(p2);  // 1
        mesh.Vertices.Add(p3);  // 2

        Point3d[] pts1 = new Point3d[] { };
        Point3d[] pts2 = new Point3d[] { };
        Point3d[] pts3 = new Point3d[] { };
        Point3d[] ptsw = new Point3d[] { };
       
        // Each side gets at least 3 divisions, so each point array holds at least 2 interior
        // points. For example l1 = 10 and edgeLength = 3 gives 3 divisions.
        int cnt = (int)Math.Max(l1 / edgeLength, 3);
        // With includeEnds false only interior points are returned, cnt-1 of them, so the corners
        // already added are not duplicated. The order of these three calls does not affect vertex
        // numbering, which the loops below set.
        crv1.DivideByCount(cnt, false, out pts1);
        cnt = (int)Math.Max(l3 / edgeLength, 3);
        crv3.DivideByCount(cnt, false, out pts3);
        cnt = (int)Math.Max(l2 / edgeLength, 3);
        crv2.DivideByCount(cnt, false, out pts2);

        int num;
        // Upper bounds are point counts minus one, so num1 is the last valid index into pts1.
        int num1 = pts1.GetUpperBound(0);
        int num2 = pts2.GetUpperBound(0);
        int num3 = pts3.GetUpperBound(0);

        List<int> pts1idx = new List<int>(num1+1);
        List<int> pts2idx = new List<int>(num2+1);
        List<int> pts3idx = new List<int>(num3+1);


        // vi always equals the next index mesh.Vertices will assign, because every vertex added
        // below increments it; rows store these indices, not points.
        int vi = 3; 

        // Vertices are added in blocks: pts1, then pts2, then pts3. For example, with two points
        // per side, pts1 gets indices 3-4, pts2 5-6 and pts3 7-8, and the pts*idx lists map array
        // positions to these indices.
        for (int i = 0; i <= num1; i++)
        {
            mesh.Vertices.Add(pts1[i]); // vi
            pts1idx.Add(vi++);
        }
        for (int i = 0; i <= num2; i++)
        {
            mesh.Vertices.Add(pts2[i]);
            pts2idx.Add(vi++);
        }
        for (int i = 0; i <= num3; i++)
        {
            mesh.Vertices.Add(pts3[i]);
            pts3idx.Add(vi++);
        }

        //each row of the matrix is a list of meshing elements.
        List<List<int>> matrix = new List<List<int>>();

        // The first row holds only corner p1, so the first band of faces is a fan of triangles
        // around that corner.
        List<int> list = new List<int>();
        list.Add(0);  
        matrix.Add(list);
        list = new List<int>();
        // crv3 runs from p3 to p1, so pts3[num3] is nearest p1. Stepping ip up and ix down pairs
        // points at the same count from p1 on both sides, giving rows that sweep across the
        // triangle from p1 toward crv2.
        int ip = 0;
        int ix = num3;
        for (; ip <= num1 && ix >= 0; ip++, ix--)
        {
            list = new List<int>();
            list.Add(pts1idx[ip]); 
            // A straight line between the two boundary points. Its interior points are moved onto
            // the Brep with ClosestPoint, while the row's two ends stay on the boundary curves.
            Curve c = new LineCurve(pts1[ip], pts3[ix]);
            // Interior points are added only when the line is at least 2*edgeLength long; shorter lines
            // give rows of only their two end points.
            num = (int)(c.GetLength() / edgeLength);
            if(num > 1)
            {
                c.DivideByCount(num, false, out ptsw);
                num2 = ptsw.GetUpperBound(0);
                for(int j = 0; j <= num2; j++)
                {
                    mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                    list.Add(vi);
                    vi++;
                }                    
            }
          
            list.Add(pts3idx[ix]);

            matrix.Add(list);
        }
        // crv1 has points left over: the first loop has left ix at -1, so ix++ returns it to 0.
        // The remaining crv1 points are then joined to pts3[0], the crv3 point nearest p3. The
        // final ix-- sets ix back to -1 so the next block is skipped. For example, num1=3 and
        // num3=1 give pairs (0,1), (1,0), then (2,0), (3,0).
        if(ip <= num1)
        {
            ix++;
            for (; ip <= num1; ip++)
            {
                list = new List<int>();
                list.Add(pts1idx[ip]);
                Curve c = new LineCurve(pts1[ip], pts3[ix]);
                num = (int)(c.GetLength() / edgeLength);
                if (num > 1)
                {
                    c.DivideByCount(num, false, out ptsw);
                    num2 = ptsw.GetUpperBound(0);
                    for (int j = 0; j <= num2; j++)
                    {
                        mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                        list.Add(vi);
                        vi++;
                    }
                }
                list.Add(pts3idx[ix]);

                matrix.Add(list);
            }
            ix--;
        }

        // crv3 has points left over: ip is moved back to num1, the crv1 point nearest p2, and the
        // remaining crv3 points are all joined to it.
        if (ix >= 0)
        {
            ip--;
            for(; ix >= 0; ix--)
            {
                list = new List<int>();
                list.Add(pts1idx[ip]);
                Curve c = new LineCurve(pts1[ip], pts3[ix]);
                num = (int)(c.GetLength() / edgeLength);
                if (num > 1)
                {
                    c.DivideByCount(num, false, out ptsw);
                    num2 = ptsw.GetUpperBound(0);
                    for (int j = 0; j <= num2; j++)
                    {
                        mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                        list.Add(vi);
                        vi++;
                    }
                }
                list.Add(pts3idx[ix]);

                matrix.Add(list);
            }
        }


        // The last row is the crv2 side itself, from corner p2 through its points to corner p3.
        // Like every other row, it starts on crv1's end and ends on crv3's end.
        list = new List<int>();
        list.Add(1);
        list.AddRange(pts2idx);
        list.Add(2); 
        matrix.Add(list);

        //meshing between pairs of adjacent elements in the matrix.
        for (int k = 1; k < matrix.Count; k++)
        {
            List<int> list1 = matrix[k - 1]; 
            List<int> list2 = matrix[k];  
            int i = 1;
            int j = 1;
            // When one row has at least two more entries, one triangle is placed first. For
            // example, rows of 5 and 3 give the triangle (a0,a1,b0), quads (a1,a2,b1,b0) and
            // (a2,a3,b2,b1), then the triangle (a3,a4,b2).
            if (list1.Count - list2.Count >= 2)
            {
                mesh.Faces.AddFace(list1[i - 1], list1[i], list2[j - 1]);
                i++;
            }
            else if (list2.Count - list1.Count >= 2)
            {
                mesh.Faces.AddFace(list1[i - 1], list2[j - 1], list2[j]);
                j++;
            }

            // Quads advance along both rows together. Their vertex order, two from the previous
            // row and then two from the next row reversed, gives them the same winding as the
            // triangles.
            for (; i < list1.Count && j < list2.Count; i++, j++)
            {
                mesh.Faces.AddFace(list1[i - 1], list1[i], 
                                    list2[j], list2[j - 1]);
            }
            // The previous row is longer: its remaining points fan to the last vertex used on the
            // next row.
            for (; i < list1.Count; i++)
            {
                mesh.Faces.AddFace(list1[i - 1], list1[i], list2[j - 1]);
            }
            // The next row is longer: its remaining points fan from the last vertex used on the
            // previous row. For the first row [0], this makes every face a triangle at p1.
            for (; j < list2.Count; j++)
            {
                mesh.Faces.AddFace(list1[i - 1], list2[j], list2[j - 1]);
            }
        }

        return mesh;

    }

    internal enum MeshOption
    {
        Zero,
        One,
        Two
    }



    //meshing for edged element whose edge count is 3 or 4
    internal static Mesh MeshFromBrepEdges(Brep brep, double edgeLength)
    {

        // DuplicateCurve gives copies, so the reversing and joining below do not change the Brep's
        // own edges. Edge counts other than 3 or 4 fall through to the final return null.
        int count = brep.Edges.Count;
        if ( count == 3)
        {
            return BuildMeshFromCurves(brep, brep.Edges[0].DuplicateCurve(), brep.Edges[1].DuplicateCurve(),
                                        brep.Edges[2].DuplicateCurve(), edgeLength);
        } 
        else if(count == 4)
        {
            Curve c = brep.Edges[0].DuplicateCurve();
            Curve c2 = brep.Edges[1].DuplicateCurve();
            Curve c3 = brep.Edges[2].DuplicateCurve();
            Curve c4 = brep.Edges[3].DuplicateCurve();
            Curve temp;
            double l1 = c.GetLength();
            double l2 = c2.GetLength();
            double l3 = c3.GetLength();
            double l4 = c4.GetLength();
            // The same end-point matching tolerance as in BuildMeshFromCurves: one third of the
            // target edge length.
            double div = edgeLength / 3;
            //if there is one very short curve, meshing with the other three curves. 

            if (l1 < RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)
            { 
                // An edge shorter than the active document's absolute tolerance is treated as a
                // collapsed corner, and the other three edges are meshed as a triangle. Only the
                // first such edge, checked in the order c, c2, c3, c4, is dropped.
                return BuildMeshFromCurves(brep, c2, c3, c4, edgeLength); 
            }
            else if (l2 < RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)
            {
                return BuildMeshFromCurves(brep, c, c3, c4, edgeLength);
            }
            else if(l3 < RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)
            {
                return BuildMeshFromCurves(brep, c, c2, c4, edgeLength);
            }
            else if (l4 < RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)
            {
                return BuildMeshFromCurves(brep, c, c2, c3, edgeLength);
            }

            //move the longest curve to c.
            if (l1 > l2)
            {
                // These are plain swaps, not rotations, so they move the longest curve into c but
                // can break the loop order of the others; the end-point chaining below restores
                // it. For example, lengths (2, 5, 9, 4) reach the last else branch and swap c3
                // with c.
                if(l1 > l3 )
                {
                    if(l1 > l4)
                    {
                        ;
                    } else
                    {
                        temp = c4;
                        c4 = c;
                        c = temp;
                    }
                } else
                if (l3 > l4)
                {
                    temp = c3;
                    c3 = c;
                    c = temp;
                }
                else
                {
                    temp = c4;
                    c4 = c;
                    c = temp;
                }
            }
            else if(l2 > l3)
            {
                if (l2 > l4)
                {
                    temp = c2;
                    c2 = c;
                    c = temp;                        
                }
                else if (l3 > l4)
                {
                    temp = c3;
                    c3 = c;
                    c = temp;
                }
                else
                {
                    temp = c4;
                    c4 = c;
                    c = temp;
                }
               
            }
            else
            {
                if (l3 > l4)
                {
                    temp = c3;
                    c3 = c;
                    c = temp;
                }
                else
                {
                    temp = c4;
                    c4 = c;
                    c = temp;
                }
            }


            // The longest side sets the direction: p1 and p2 become corners 0 and 1.
            Point3d p1 = c.PointAtStart;
            Point3d p2 = c.PointAtEnd;
            Point3d p3,p4;

            // As in the three-sided case, but the curve that starts at p2 is looked for among all
            // three remaining curves, each either way round.
            if (c2.PointAtStart.DistanceTo(p2) > div)
            {
                //this case idicates the c2 has reverse direction or is not adjacent to c.
                if (c2.PointAtEnd.DistanceTo(p2) < div)
                {
                    c2.Reverse();
                }
                else if (c3.PointAtStart.DistanceTo(p2) < div)
                {
                    temp = c3;
                    c3 = c2;
                    c2 = temp;
                }
                else if (c3.PointAtEnd.DistanceTo(p2) < div)
                {
                    temp = c3;
                    c3 = c2;
                    c2 = temp;
                    c2.Reverse();
                }
                else if (c4.PointAtStart.DistanceTo(p2) < div)
                {
                    temp = c4;
                    c4 = c2;
                    c2 = temp;
                }
                else if (c4.PointAtEnd.DistanceTo(p2) < div)
                {
                    temp = c4;
                    c4 = c2;
                    c2 = temp;
                    c2.Reverse();
                }
                else
                {
                    return null;                       
                }
            }
            p3 = c2.PointAtEnd;

            // Only c3 and c4 are left, so the side starting at p3 is chosen from them; if neither
            // end of either curve meets p3, the result is null.
            if (c3.PointAtStart.DistanceTo(p3) > div)
            {
                //this case idicates the c3 has reverse direction or is not adjacent to c2.
                if (c3.PointAtEnd.DistanceTo(p3) < div)
                {
                    c3.Reverse();
                }                    
                else if (c4.PointAtStart.DistanceTo(p3) < div)
                {
                    temp = c4;
                    c4 = c3;
                    c3 = temp;
                }
                else if (c4.PointAtEnd.DistanceTo(p3) < div)
                {
                    temp = c4;
                    c4 = c3;
                    c3 = temp;
                    c3.Reverse();
                }
                else
                {
                    return null;                        
                }
            }
            p4 = c3.PointAtEnd;

            // c4 is only oriented, so that it runs from near p4 back toward p1.
            if (c4.PointAtStart.DistanceTo(p4) > c4.PointAtEnd.DistanceTo(p4))
            {
                c4.Reverse();
            }

            // Corners whose tangent change is below this angle, 20 degrees in radians, are treated
            // as points along one straight-through side.
            double maxAng = 20 * (Math.PI / 180);

            List<Curve> jc = new List<Curve>(2);
            jc.Add(c);
            jc.Add(c2);
            // The tangent at the end of c is compared with the tangent at the start of c2. If the
            // turn at p2 is small, the two curves are joined into one and the face is meshed as a
            // triangle. Corners are tested in the order p2, p3, p4, p1, and the first that passes
            // decides.
            double a3 = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(c.TangentAt(c.Domain.Max), c2.TangentAt(c2.Domain.Min));
            if (a3 < maxAng)
            {
                c = Curve.JoinCurves(jc)[0];
                return BuildMeshFromCurves(brep, c, c3, c4, edgeLength);
            }
            
            // The two-item list jc is reused for each pair; JoinCurves returns an array, and its
            // first curve is taken as the joined side.
            jc[0] = c2;
            jc[1] = c3;
            a3 = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(c2.TangentAt(c2.Domain.Max), c3.TangentAt(c3.Domain.Min));
            if (a3 < maxAng)
            {
                c2 = Curve.JoinCurves(jc)[0];
                return BuildMeshFromCurves(brep, c, c2, c4, edgeLength);
            }

            jc[0] = c3;
            jc[1] = c4;
            a3 = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(c3.TangentAt(c3.Domain.Max), c4.TangentAt(c4.Domain.Min));
            if (a3 < maxAng)
            {
                c3 = Curve.JoinCurves(jc)[0];
                return BuildMeshFromCurves(brep, c, c2, c3, edgeLength);
            }

            jc[0] = c4;
            jc[1] = c;
            // The last test is corner p1, where c4 ends and c begins, so the joined curve here is
            // c4 followed by c.
            a3 = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(c4.TangentAt(c4.Domain.Max), c.TangentAt(c.Domain.Min));
            if (a3 < maxAng)
            {
                c = Curve.JoinCurves(jc)[0];
                return BuildMeshFromCurves(brep, c, c2, c3, edgeLength);
            }

            //initialize
            l1 = c.GetLength();
            // All four corners are real at this point; lengths are measured again because the
            // curves may have been swapped since the first measurement.
            l2 = c2.GetLength();
            l3 = c3.GetLength();
            l4 = c4.GetLength();
            // Corners p1 to p4 take the fixed indices 0 to 3, which rows refer to as single-vertex
            // apex rows or row ends.
            Mesh mesh = new Mesh();
            mesh.Vertices.Add(p1);         // 0
            mesh.Vertices.Add(p2);         // 1
            mesh.Vertices.Add(p3);         // 2
            mesh.Vertices.Add(p4);         // 3
            Point3d[] pts1 = new Point3d[] { };
            Point3d[] pts2 = new Point3d[] { };
            Point3d[] pts3 = new Point3d[] { };
            Point3d[] pts4 = new Point3d[] { };
            Point3d[] ptsw = new Point3d[] { };

            // Unlike the three-sided case there is no minimum of 3 divisions here; an edge shorter
            // than 2*edgeLength is not divided, its point array stays empty and its upper bound is -1, so
            // the loops below add no vertices for it.
            int cnt = (int)(l1 / edgeLength);
            if (cnt > 1)
            {
                c.DivideByCount(cnt, false, out pts1);
            }
            cnt = (int)(l3 / edgeLength);
            if (cnt > 1)
            {
                c3.DivideByCount(cnt, false, out pts3);
            }
            cnt = (int)(l2 / edgeLength);
            if (cnt > 1)
            {
                c2.DivideByCount(cnt, false, out pts2);
            }
            cnt = (int)(l4 / edgeLength);
            if (cnt > 1)
            {
                c4.DivideByCount(cnt, false, out pts4);
            }

            // The names cross over: num2 is the upper bound of pts3, on side c3, and num3 is that
            // of pts2, on side c2. Keep this in mind in every loop below.
            int num1 = pts1.GetUpperBound(0);
            int num2 = pts3.GetUpperBound(0);
            int num3 = pts2.GetUpperBound(0);
            int num4 = pts4.GetUpperBound(0);

            List<int> pts1idx = new List<int>(num1 + 1);
            List<int> pts3idx = new List<int>(num2 + 1);
            List<int> pts2idx = new List<int>(num3 + 1);
            List<int> pts4idx = new List<int>(num4 + 1);

            // Vertices are added in blocks starting at index 4: pts1, then pts2, then pts3, then
            // pts4.
            int vi = 4;

            for (int i = 0; i <= num1; i++)
            {
                mesh.Vertices.Add(pts1[i]); // vi
                pts1idx.Add(vi++);
            }
            for (int i = 0; i <= num3; i++)
            {
                mesh.Vertices.Add(pts2[i]);
                pts2idx.Add(vi++);
            }
            for (int i = 0; i <= num2; i++)
            {
                mesh.Vertices.Add(pts3[i]);
                pts3idx.Add(vi++);
            }
            for (int i = 0; i <= num4; i++)
            {
                mesh.Vertices.Add(pts4[i]);
                pts4idx.Add(vi++);
            }

            // After chaining, c runs p1 to p2, c2 runs p2 to p3, c3 runs p3 to p4 and c4 runs p4
            // to p1. So pts1[0] is near p1, pts3[num2] is near p4, pts4[0] is near p4, and pts2[0]
            // is near p2.
            double dis14 = p1.DistanceTo(p4);
            double dis23 = p2.DistanceTo(p3);
            int ox2 = num2;//count-down index of c3
            int ox1 = 0;//index of c
            int oxn = num4;//last index of c4
            // oxa and oya stay 0; they are the start indexes into c4 and c2 used by the corner
            // fills below.
            int oxa = 0;
            int oy2 = num1;//count-down index of c
            int oy1 = 0;//index of c3
            int oyn = num3;//last index of c2
            int oya = 0;
            double dis;


            /////Initialize meshing.
            //Skip the points of c and c3 which are closer to the opposite corner than the corners are to each other.

            //corners p1 and p4
            if (ox2 >= 0)
            {
                // The c3 point nearest p4 is tested first: if it lies closer to p1 than p4 does,
                // it and the following points are skipped while the distance keeps falling. For
                // example, with dis14=10 and distances 9, 8.5, 8.7, ox2 drops by two and stops at
                // the point at 8.7.
                dis = p1.DistanceTo(pts3[ox2]);
                if (dis < dis14)
                {
                    dis14 = dis;
                    ox2--;
                    if (ox2 > 0)
                    {
                        dis = p1.DistanceTo(pts3[ox2]);
                        while (dis < dis14)
                        {
                            dis14 = dis;
                            ox2--;
                            if (ox2 < 1)
                            {
                                break;
                            }
                            dis = p1.DistanceTo(pts3[ox2]);
                        }
                    }
                }
                else if (oy2 > 0)
                {
                    // Mirror case, tried only when no c3 point was skipped: points of c from p1
                    // onward that lie closer to p4 than p1 does are skipped by moving ox1 forward.
                    dis = p4.DistanceTo(pts1[ox1]);
                    if (dis < dis14)
                    {
                        ox1++;
                        dis14 = dis;
                        if (ox1 < oy2)
                        {
                            dis = p4.DistanceTo(pts1[ox1]);
                            while (dis < dis14)
                            {
                                dis14 = dis;
                                ox1++;
                                if (ox1 > num1)
                                {
                                    break;
                                }
                                dis = p4.DistanceTo(pts1[ox1]);
                            }
                        }
                    }
                }
            }

            //corners p2 and p3
            if (oy2 >= 0)
            {
                // The same test at the other end: points of c nearest p2 that lie closer to p3
                // than p2 does are skipped by lowering oy2. Failing that, points of c3 nearest p3
                // that lie closer to p2 are skipped by raising oy1.
                dis = p3.DistanceTo(pts1[oy2]);
                if (dis < dis23)
                {
                    oy2--;
                    dis23 = dis;
                    if (oy2 > 0)
                    {
                        dis = p3.DistanceTo(pts1[oy2]);
                        while (dis < dis23)
                        {
                            dis23 = dis;
                            oy2--;
                            if (oy2 < 0)
                            {
                                break;
                            }
                            dis = p3.DistanceTo(pts1[oy2]);
                        }
                    }
                }
                else if (ox2 >= 0)
                {
                    dis = p2.DistanceTo(pts3[oy1]);
                    if (dis < dis23)
                    {
                        oy1++;
                        dis23 = dis;
                        if (oy1 < ox2)
                        {
                            dis = p2.DistanceTo(pts3[oy1]);
                            while (dis < dis23)
                            {
                                dis23 = dis;
                                oy1++;
                                if (oy1 > num2)
                                {
                                    break;
                                }
                                dis = p2.DistanceTo(pts3[oy1]);
                            }
                        }
                    }
                }
            }

            /////After finish initialize meshing,
            //the actual mesh of parallelogram is done in straight-lines from c to c3.


            //meshing matrix
            List<List<int>> matrix = new List<List<int>>();
            // Rows are built in three parts, in this order: the p1/p4 end, the main band from c to
            // c3, and the p2/p3 end. Rows for the first part are inserted at the front, so the
            // final list still runs from p4 or p1 toward p2.
            List<int> flist = new List<int>();


            //same mesh when there are not overlapping parts of c3 and c4.
            if(ox1 == 0 && ox2 == num2)
            {                      
                // Nothing was skipped near p1 and p4: the first row is the c4 side from p1 to p4.
                // pts4idx is reversed because c4 runs from p4 to p1.
                flist.Add(0);
                List<int> revList = new List<int>(pts4idx.ToArray());
                revList.Reverse();
                flist.AddRange(revList);
                flist.Add(3);

                matrix.Add(flist);
            }
            else if (ox1 == 0)   
            {   //same mesh when there is one overlapped point of c3.
                // Only one c3 point was skipped: the c4 side row is enough, followed by the row
                // from p1 to that point below, with which it shares vertex 0.
                if(num2 == ox2 + 1)
                {
                    flist.Add(0);
                    List<int> revList = new List<int>(pts4idx.ToArray());
                    revList.Reverse();
                    flist.AddRange(revList);
                    flist.Add(3);

                    matrix.Add(flist);
                }
                else
                {
                    // ty starts at ox2+2 because ox2+1 is used by the row from p1 below. c4 points
                    // taken from near p1 are paired with skipped c3 points running toward p4. For
                    // example, oxn=1, ox2=2 and num2=5 give pairs (1,4) and (0,5).
                    int ty = Math.Min(num2, ox2 + 2);
                    int tx = oxn;

                    //lines from c4 to the skipped points of c3
                    while (ty <= num2 && tx >= 0)
                    {
                        flist = new List<int>();
                        flist.Add(pts4idx[tx]);
                        Curve lc1 = new LineCurve(pts4[tx], pts3[ty]);
                        cnt = (int)(lc1.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc1.DivideByCount(cnt, false, out ptsw);                                
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }                    
                        }

                        flist.Add(pts3idx[ty]);

                        matrix.Insert(0, flist);
                        ty++;
                        tx--;
                    }

                    // c4 has points left over: they are all joined to pts3[num2], the c3 point
                    // nearest p4.
                    while (tx >= 0)
                    {
                        flist = new List<int>();
                        flist.Add(pts4idx[tx]);
                        Curve lc2 = new LineCurve(pts4[tx], pts3[num2]);
                        cnt = (int)(lc2.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc2.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }

                        flist.Add(pts3idx[num2]);

                        matrix.Insert(0, flist);
                        tx--;
                    }

                    // c3 has skipped points left over: they are joined to pts4[0], or to corner p1
                    // when c4 was not divided.
                    while (ty <= num2)
                    {
                        flist = new List<int>();
                        flist.Add(oxn >= 0 ? pts4idx[0] : 0);
                        Curve lc3 = new LineCurve(oxn >= 0 ? pts4[0] : p1, pts3[ty]);
                        cnt = (int)(lc3.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc3.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }

                        flist.Add(pts3idx[ty]);

                        matrix.Insert(0, flist);
                        ty++;
                    }

                    // Corner p4 alone is inserted last at the front, so the first band is a fan
                    // around p4.
                    flist = new List<int>();
                    flist.Add(3);
                    matrix.Insert(0, flist);
                }

                //line from corner p1 to the first remaining point of c3
                flist = new List<int>();
                flist.Add(0);
                // This row links the p4 corner fill to the main band, whose first row ends at
                // pts3[ox2], next to pts3[ox2+1] on c3.
                Curve lc4 = new LineCurve(p1, pts3[ox2 + 1]);
                cnt = (int)(lc4.GetLength() / edgeLength);
                if (cnt > 1)
                {
                    lc4.DivideByCount(cnt, false, out ptsw);
                    num4 = ptsw.GetUpperBound(0);
                    for (int j = 0; j <= num4; j++)
                    {
                        mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                        flist.Add(vi);
                        vi++;
                    }
                }

                flist.Add(pts3idx[ox2 + 1]);
                matrix.Add(flist);
            }
            else
            {
                // Only one point of c was skipped: the c4 side row is used, followed by the row
                // from that point to p4 below.
                if (ox1 == 1)
                {
                    flist.Add(0);
                    List<int> revList = new List<int>(pts4idx.ToArray());
                    revList.Reverse();
                    flist.AddRange(revList);
                    flist.Add(3);

                    matrix.Add(flist);
                }
                else
                {                   
                    // mincnt starts at ox1-2 because ox1-1 is used by the row to p4 below. Skipped
                    // c points are walked back toward p1 and paired with c4 points walked from p4
                    // toward p1, and each row is inserted at the front.
                    int mincnt = Math.Max(ox1 - 2, 0);                      
                    int c4Index = oxa;                    

                    //lines from the skipped points of c to c4
                    while (mincnt >= 0 && c4Index <= oxn)
                    {
                        flist = new List<int>();
                        flist.Add(pts1idx[mincnt]);
                        Curve lc5 = new LineCurve(pts1[mincnt], pts4[c4Index]);
                        cnt = (int)(lc5.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc5.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }


                        flist.Add(pts4idx[c4Index]);
                        matrix.Insert(0, flist);
                        mincnt--;
                        c4Index++;
                    }

                    // Skipped c points left over are joined to pts4[oxn], the c4 point nearest p1,
                    // or to corner p4 (index 3) when c4 was not divided.
                    while (mincnt >= 0)
                    {
                        flist = new List<int>();
                        flist.Add(pts1idx[mincnt]);
                        Curve lc6 = new LineCurve(pts1[mincnt], oxn >= 0 ? pts4[oxn] : p4);
                        cnt = (int)(lc6.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc6.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }


                        flist.Add(oxn >= 0 ? pts4idx[oxn] : 3);
                        matrix.Insert(0, flist);
                        mincnt--;
                    }

                    // c4 points left over are all joined to pts1[0], the c point nearest p1.
                    while (c4Index <= oxn)
                    {
                        flist = new List<int>();
                        flist.Add(pts1idx[0]);
                        Curve lc7 = new LineCurve(pts1[0], pts4[c4Index]);
                        cnt = (int)(lc7.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc7.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }


                        flist.Add(pts4idx[c4Index]);
                        matrix.Insert(0, flist);
                        c4Index++;
                    }

                    // Corner p1 alone goes to the front, so the first band is a fan around p1.
                    flist = new List<int>();
                    flist.Add(0);
                    matrix.Insert(0, flist);
                }
                
                //line from the last skipped point of c to corner p4
                flist = new List<int>();
                // This row, from the last skipped c point to corner p4, joins the corner fill to
                // the main band, which starts at pts1[ox1].
                flist.Add(pts1idx[ox1 - 1]);
                Curve lc8 = new LineCurve(pts1[ox1 - 1], p4);
                cnt = (int)(lc8.GetLength() / edgeLength);
                if (cnt > 1)
                {
                    lc8.DivideByCount(cnt, false, out ptsw);
                    num4 = ptsw.GetUpperBound(0);
                    for (int j = 0; j <= num4; j++)
                    {
                        mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                        flist.Add(vi);
                        vi++;
                    }
                }


                flist.Add(3);
                matrix.Add(flist);
            }


          
            //repeat until either of ox1 or ox2 comes to last index of c or c3.
            while(ox1 <= oy2 && ox2 >= oy1)
            {
                // Main band: c is walked forward from p1 and c3 backward from p4, one row per
                // pair, until either passes the limit (oy2 or oy1) left by the p2/p3 skip test.
                flist = new List<int>();
                flist.Add(pts1idx[ox1]);
                Curve lc9 = new LineCurve(pts1[ox1], pts3[ox2]);
                cnt = (int)(lc9.GetLength() / edgeLength);
                if (cnt > 1)
                {
                    lc9.DivideByCount(cnt, false, out ptsw);
                    num4 = ptsw.GetUpperBound(0);
                    for (int j = 0; j <= num4; j++)
                    {
                        mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                        flist.Add(vi);
                        vi++;
                    }
                }


                flist.Add(pts3idx[ox2]);

                matrix.Add(flist);

                ox1++;
                ox2--;
            }


            //meshing for remaining indices of c and c3

            while(ox1 <= oy2)
            {
                // c has unpaired points: each is joined to pts3[oy1], the first c3 point kept near
                // p3.
                flist = new List<int>();
                flist.Add(pts1idx[ox1]);
                // when c3 has no points, the remaining points of c are joined to corner p4
                Curve lc10 = new LineCurve(pts1[ox1], pts3.Length > 0 ? pts3[oy1] : p4);
                cnt = (int)(lc10.GetLength() / edgeLength);
                if (cnt > 1)
                {
                    lc10.DivideByCount(cnt, false, out ptsw);
                    num4 = ptsw.GetUpperBound(0);
                    for (int j = 0; j <= num4; j++)
                    {
                        mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                        flist.Add(vi);
                        vi++;
                    }
                }


                flist.Add(pts3.Length > 0 ? pts3idx[oy1] : 3);
                

                matrix.Add(flist);
                ox1++;
            }

            while(ox2 >= oy1)
            {
                // c3 has unpaired points: each is joined to pts1[oy2], the last c point kept near
                // p2.
                flist = new List<int>();
                flist.Add(pts1idx[oy2]);
                Curve lc11 = new LineCurve(pts1[oy2], pts3[ox2]);
                cnt = (int)(lc11.GetLength() / edgeLength);
                if (cnt > 1)
                {
                    lc11.DivideByCount(cnt, false, out ptsw);
                    num4 = ptsw.GetUpperBound(0);
                    for (int j = 0; j <= num4; j++)
                    {
                        mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                        flist.Add(vi);
                        vi++;
                    }
                }


                flist.Add(pts3idx[ox2]);
                

                matrix.Add(flist);
                ox2--;
            }

            flist = new List<int>();

            //meshing with lower part next to c2.

            //same mesh when there are not overlapping parts of c and c2.
            if (oy1 == 0 && oy2 == num1)
            {                 
                // Nothing was skipped near p2 and p3: the last row is the c2 side from p2 to p3.
                flist.Add(1);
                flist.AddRange(pts2idx);
                flist.Add(2);

                matrix.Add(flist);
            }
            else if (oy1 == 0)    
            {
                flist = new List<int>();
                // Points of c near p2 were skipped: a row from the first skipped point to p3 comes
                // first, and then either the c2 side or a fill toward p2 follows.
                flist.Add(pts1idx[oy2 + 1]);
                Curve lc12 = new LineCurve(pts1[oy2 + 1], p3);
                cnt = (int)(lc12.GetLength() / edgeLength);
                if (cnt > 1)
                {
                    lc12.DivideByCount(cnt, false, out ptsw);
                    num4 = ptsw.GetUpperBound(0);
                    for (int j = 0; j <= num4; j++)
                    {
                        mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                        flist.Add(vi);
                        vi++;
                    }
                }


                flist.Add(2);
                matrix.Add(flist);
                
               
                if (oy2 + 1 == num1)
                {
                    flist = new List<int>();
                    flist.Add(1);
                    flist.AddRange(pts2idx);
                    flist.Add(2);

                    matrix.Add(flist);
                }
                else
                {
                    // min2 starts at oy2+2 because oy2+1 was used by the row to p3. Skipped c
                    // points running toward p2 are paired with c2 points running from near p3
                    // (index oyn) toward p2, and rows are appended in that order.
                    int min2 = Math.Min(oy2 + 2, num1);
                    int c2Index = oyn;

                    while (min2 <= num1 && c2Index >= 0)
                    {
                        flist = new List<int>();
                        flist.Add(pts1idx[min2]);

                        Curve lc13 = new LineCurve(pts1[min2], pts2[c2Index]);
                        cnt = (int)(lc13.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc13.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }


                        flist.Add(pts2idx[c2Index]);

                        matrix.Add(flist);

                        min2++;
                        c2Index--;
                    }


                    // c points left over are joined to pts2[0], the c2 point nearest p2.
                    while (min2 <= num1)
                    {
                        flist = new List<int>();
                        flist.Add(pts1idx[min2]);

                        Curve lc14 = new LineCurve(pts1[min2], pts2[0]);
                        cnt = (int)(lc14.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc14.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }


                        flist.Add(pts2idx[0]);

                        matrix.Add(flist);

                        min2++;
                    }

                    // c2 points left over are joined to pts1[num1], the c point nearest p2.
                    while (c2Index >= 0)
                    {
                        flist = new List<int>();
                        flist.Add(pts1idx[num1]);

                        Curve lc15 = new LineCurve(pts1[num1], pts2[c2Index]);
                        cnt = (int)(lc15.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc15.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }


                        flist.Add(pts2idx[c2Index]);

                        matrix.Add(flist);
                        c2Index--;
                    }

                    // Corner p2 alone closes the list, so the last band is a fan around p2.
                    flist = new List<int>();
                    flist.Add(1);

                    matrix.Add(flist);

                }
            }
            else
            {
                flist = new List<int>();
                flist.Add(1);
                // Points of c3 near p3 were skipped: a row from p2 to the last skipped c3 point
                // comes first, then either the c2 side or a fill toward p3.
                Curve lc16 = new LineCurve(p2, pts3[oy1 - 1]);
                cnt = (int)(lc16.GetLength() / edgeLength);
                if (cnt > 1)
                {
                    lc16.DivideByCount(cnt, false, out ptsw);
                    num4 = ptsw.GetUpperBound(0);
                    for (int j = 0; j <= num4; j++)
                    {
                        mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                        flist.Add(vi);
                        vi++;
                    }
                }


                flist.Add(pts3idx[oy1 - 1]);
                matrix.Add(flist);

                if (oy1 == 1)
                {
                    flist = new List<int>();
                    flist.Add(1);
                    flist.AddRange(pts2idx);
                    flist.Add(2);

                    matrix.Add(flist);
                }
                else
                {
                    // c2 points running from p2 (index oya) toward p3 are paired with skipped c3
                    // points running from oy1-2 down to index 0, the c3 point nearest p3.
                    int c2Index3 = oya;
                    int mincnt3 = Math.Max(oy1 - 2, 0);

                    while (c2Index3 <= num3 && mincnt3 >= 0)
                    {
                        flist = new List<int>();
                        flist.Add(pts2idx[c2Index3]);
                        Curve lc17 = new LineCurve(pts2[c2Index3], pts3[mincnt3]);
                        cnt = (int)(lc17.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc17.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }


                        flist.Add(pts3idx[mincnt3]);

                        matrix.Add(flist);

                        c2Index3++;
                        mincnt3--;
                    }

                    // c2 points left over are joined to pts3[0], the c3 point nearest p3.
                    while (c2Index3 <= num3)
                    {
                        flist = new List<int>();
                        flist.Add(pts2idx[c2Index3]);

                        Curve lc18 = new LineCurve(pts2[c2Index3], pts3[0]);
                        cnt = (int)(lc18.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc18.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }


                        flist.Add(pts3idx[0]);

                        matrix.Add(flist);
                        c2Index3++;
                    }

                    // Skipped c3 points left over are joined to pts2[num3], the c2 point nearest
                    // p3.
                    while (mincnt3 >= 0)
                    {
                        flist = new List<int>();
                        flist.Add(pts2idx[num3]);

                        Curve lc19 = new LineCurve(pts2[num3], pts3[mincnt3]);
                        cnt = (int)(lc19.GetLength() / edgeLength);
                        if (cnt > 1)
                        {
                            lc19.DivideByCount(cnt, false, out ptsw);
                            num4 = ptsw.GetUpperBound(0);
                            for (int j = 0; j <= num4; j++)
                            {
                                mesh.Vertices.Add(brep.ClosestPoint(ptsw[j]));
                                flist.Add(vi);
                                vi++;
                            }
                        }


                        flist.Add(pts3idx[mincnt3]);

                        matrix.Add(flist);
                        mincnt3--;
                    }
                    
                    // Corner p3 alone closes the list, so the last band is a fan around p3.
                    flist = new List<int>();
                    flist.Add(2);

                    matrix.Add(flist);
                }
            }

                
            
            // Same stitching as in BuildMeshFromCurves, with two more cases for rows that share
            // their first or last vertex, which the fill rows produce when several lines leave one
            // point.
            int rowIndex = 1;


            ////meshing between pairs of adjacent rows of the matrix above.
            while (rowIndex < matrix.Count)
            {
                List<int> prevRow = matrix[rowIndex - 1];
                List<int> list4 = matrix[rowIndex];
                int ii = 1;
                int jj = 1;
                // A length difference of two or more is first taken up by one triangle, as in the
                // three-sided case.
                if(prevRow.Count - list4.Count >= 2)
                {
                    mesh.Faces.AddFace(prevRow[ii - 1], prevRow[ii], list4[jj - 1]);
                    ii++;
                }
                else if(list4.Count - prevRow.Count >= 2)
                {
                    mesh.Faces.AddFace(prevRow[ii - 1], list4[jj - 1], list4[jj]);
                    jj++;
                }else if(prevRow[0] == list4[0])
                {
                    // Both rows start at the same vertex, so their first face is a triangle with
                    // that vertex as apex. Two rows of two entries each are covered by this one
                    // triangle alone.
                    mesh.Faces.AddFace(prevRow[0], prevRow[ii++], list4[jj++]);
                    if (prevRow.Count == 2 && list4.Count == 2)
                    {
                        rowIndex++;
                        continue;
                    }
                }

                // Quads stop one short of each row's end so that the last pair can be checked for
                // a shared end vertex. For example, rows [a,b,c] and [d,e,c] give the quad
                // (a,b,e,d), then the triangle (b,c,e).
                for(int a = prevRow.Count - 1, b = list4.Count - 1; ii < a && jj < b;  jj++, ii++)
                {
                    mesh.Faces.AddFace(prevRow[ii - 1], prevRow[ii], list4[jj], list4[jj - 1]);
                }

                if (ii < prevRow.Count && jj < list4.Count )
                {
                    // When both rows end at the same vertex, a triangle is placed instead of a
                    // quad that would repeat that vertex.
                    if (prevRow[ii] == list4[jj])
                    {
                        mesh.Faces.AddFace(prevRow[ii - 1], prevRow[ii++], list4[jj - 1]);
                        jj++;
                    }
                    else
                    {
                        mesh.Faces.AddFace(prevRow[ii - 1], prevRow[ii++], list4[jj], list4[jj - 1]);
                        jj++;
                    }
                }
                
                // The previous row has points left over: they fan to the last vertex used on the
                // next row.
                while (ii < prevRow.Count)
                {
                    mesh.Faces.AddFace(prevRow[ii - 1], prevRow[ii], list4[jj - 1]);
                    ii++;
                }
                // The next row has points left over: they fan from the last vertex used on the
                // previous row.
                while (jj < list4.Count)
                {
                    mesh.Faces.AddFace(prevRow[ii - 1], list4[jj], list4[jj - 1]);
                    jj++;
                }

                rowIndex++;
            }


            return mesh;
        }
        // Reached only when the Brep has neither three nor four edges.
        return null;
    }


    //for each corner point of the polylines in PLinList, create lines to the two nearest points
    //among the pieces of the base polyline and the corner points of the other polylines.
    internal static List<LineCurve> FindCornerConnectorLines(Polyline basePLin, List<Polyline> PLinList, Brep brep)
    {

        //deviation of angle between adjacent edges of polylines
        double runmin = Rhino.RhinoMath.ToRadians(25.0);

        // Pieces of the base polyline, each running from one sharp turn to the next; their
        // vertices are the candidate targets for the connector lines.
        List<Polyline> baseList = new List<Polyline>();


        //devide polyline at points where the direction of edges changes over runmin
        int baseCount = basePLin.Count;
        // A closed polyline repeats its first point at the end; dropping it makes index baseCount
        // wrap back to 0 through the modulo below.
        if (basePLin.IsClosed)
        {
            --baseCount;
        }

        // runVec starts as the segment from the last distinct point into point 0. The loop
        // compares the segment coming into each vertex i-1 with the segment leaving it, treating
        // the polyline as a loop.
        Vector3d runVec = basePLin[0] - basePLin[baseCount - 1];
        Vector3d beforeVec;
        Polyline tempPat  = new Polyline();
        for (int i = 1; i <= baseCount; ++i)
        {
            beforeVec = basePLin[i % baseCount] - basePLin[i - 1];
            // A turn sharper than runmin ends the current piece at that vertex, which then also
            // starts the next piece. The Count check prevents a split at vertex 0. A closed square
            // gives four pieces, one per side.
            if(DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(beforeVec, runVec) > runmin
                && tempPat.Count > 0)
            {
                tempPat.Add(basePLin[i - 1]);
                baseList.Add(tempPat);
                tempPat = new Polyline();
            }
            tempPat.Add(basePLin[i - 1]);
            runVec = beforeVec;
        }
        // The last piece is closed back at the first point, so the pieces together cover the whole
        // loop.
        tempPat.Add(basePLin[0]);
        baseList.Add(tempPat);


        int plist = PLinList.Count;
        List<Polyline> PLinList2 = new List<Polyline>(plist);

        for(int i = 0; i < plist; ++i)
        {
            //collect the corner points of the polyline where the direction
            //of edges changes over runmin

            tempPat = new Polyline();
            Polyline pat = PLinList[i];

            // numI is the last distinct vertex: Count-2 for a closed polyline, whose last point
            // repeats the first, and Count-1 for an open one.
            int numI = pat.Count - 2;
            if (!pat.IsClosed)
            {
                numI = pat.Count - 1;
            }

            // The turn at pat[0] is measured between the closing segment from pat[numI] and the
            // first segment.
            runVec = pat[0] - pat[numI];
            beforeVec = pat[1] - pat[0];

            if (DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(beforeVec, runVec) > runmin)
            {
                tempPat.Add(pat[0]);
            }

            runVec = beforeVec;

            // The turn at each inner vertex pat[j-1] is measured between the segment entering it
            // and the segment leaving it.
            for (int j = 2; j <= numI; ++j)
            {
                beforeVec = pat[j] - pat[j - 1];
                if (DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(beforeVec, runVec) > runmin)
                {
                    tempPat.Add(pat[j - 1]);
                }
                runVec = beforeVec;
            }

            // The turn at pat[numI] is measured against the closing segment back to pat[0], so
            // every vertex is tested once as part of a loop.
            beforeVec = pat[0] - pat[numI];
            if (DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(beforeVec, runVec) > runmin)
            {
                tempPat.Add(pat[numI]);
            }

            // Only corner points are stored, using a Polyline as a point list; it is empty when no
            // vertex turns by more than runmin, and its position matches the polyline's position
            // in PLinList.
            PLinList2.Add(tempPat);

        }
        List<LineCurve> brepLines = new List<LineCurve>(basePLin.Count);

        int i1;
        double min1;
        double min2;
        Point3d tempPoint;
        Point3d settlePoint;
        Point3d nearPoint;
        Point3d secondPoint;
        double tempDistance;

        for (int i = 0; i < plist; ++i)
        {
            tempPat = PLinList2[i];

            for (int j = 0; j < tempPat.Count; ++j)
            {
                // Each corner point of each polyline receives two connector lines.
                settlePoint = tempPat[j];

                //nearest and second nearest points among the pieces of the base polyline
                i1 = baseList[0].ClosestIndex(settlePoint);
                // ClosestIndex gives the vertex of the piece nearest the corner. Both best
                // candidates start at baseList[0]'s vertex, and each later piece or polyline
                // offers only its own nearest vertex.
                nearPoint = secondPoint = baseList[0][i1];
                min1 = min2 = nearPoint.DistanceTo(settlePoint);
                for (int k = 1; k < baseList.Count; k++)
                {
                    i1 = baseList[k].ClosestIndex(settlePoint);
                    tempPoint = baseList[k][i1];
                    tempDistance = tempPoint.DistanceTo(settlePoint);
                    // Keeps the two smallest distances: a new nearest pushes the old nearest into
                    // second place.
                    if (tempDistance < min1)
                    {
                        min2 = min1;
                        secondPoint = nearPoint;
                        min1 = tempDistance;
                        nearPoint = tempPoint;
                    }
                    else if (tempDistance < min2)
                    {
                        min2 = tempDistance;
                        secondPoint = tempPoint;
                    }
                }

                //also among the corner points of the other polylines
                for (int k = 0; k < plist; k++)
                {
                    // The corner's own polyline is skipped, and so are polylines with no corners,
                    // so ClosestIndex always gets points to choose from.
                    if (k != i && PLinList2[k].Count > 0)
                    {
                        i1 = PLinList2[k].ClosestIndex(settlePoint);
                        tempPoint = PLinList2[k][i1];
                        tempDistance = tempPoint.DistanceTo(settlePoint);
                        if (tempDistance < min1)
                        {
                            min2 = min1;
                            secondPoint = nearPoint;
                            min1 = tempDistance;
                            nearPoint = tempPoint;
                        }
                        else if (tempDistance < min2)
                        {
                            min2 = tempDistance;
                            secondPoint = tempPoint;
                        }
                    }
                }

                // Both lines end at the corner point; the list holds them in pairs, in the order
                // of polylines and their corners.
                brepLines.Add(new LineCurve(nearPoint, settlePoint));
                brepLines.Add(new LineCurve(secondPoint, settlePoint));
            }
        }
        return brepLines;
    }
}
