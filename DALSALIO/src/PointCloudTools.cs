/*
 * Works with point objects and coordinates in the active Rhino document. It reports nearest
 * matches between two point lists, removes near-duplicate coordinates, groups points into octree
 * boxes and samples random points on a Brep's faces. It also moves existing points by scaling
 * along a ray, by gathering points near four mirrored positions, or by a drag with falloff. The
 * interactive tools prompt through GetObject or GetPoint and return a Result, while the helpers
 * take lists and return geometry or text. Moves go through the document's Objects.Transform, and
 * messages are built from ResourceStrings lookups. PointObjectList, a List<PointObject> subclass,
 * supplies location extraction, nearest-point search and X-Y-Z ordering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.Input;
using Rhino.UI;
using Rhino.DocObjects;
using Rhino.Collections;
using Rhino.Geometry;
using Rhino.Input.Custom;

/// <summary>
/// Stateless tools: no fields, so each method stands alone and shares nothing but the active
/// document.
/// </summary>
static class PointCloudTools
{
    //同座標の点をチェック 二点間の距離をチェックするアルゴリズム
    // 近くにある点の情報一覧を作る
    // 各点において、その近傍にある点ｔの距離を計算する、もし距離が０に近ければその点の情報を一覧化
    // 総当たりをしたらその一覧を文字列にして吐き出す
    internal static string ReportCloseMatches(PointObjectList a, PointObjectList b, double c)
    {
        // Locations of b are read once, in list order, so the index returned by FindNearestIndex
        // addresses the same point in f and in b.
        List<Point3d> f = b.GetPointLocations();
        string l = "";
        for (int g = 0; g < a.Count; g++)
        {
            Point3d h = a[g].PointGeometry.Location;
            // Each point of a is written by its document name whether or not a match follows.
            RhinoObject i = RhinoDoc.ActiveDoc.Objects.Find(a[g].Id);
            l += i.Attributes.Name;
            int m = b.FindNearestIndex(h);//一番近い点を検索した結果のインデックス
            Vector3d o = f[m] - h;//２点間のベクトル
            // The comparison is strict, so a pair exactly c apart is not reported; a point present
            // in both lists finds itself at distance 0. Example: c = 0.01 and a nearest neighbour
            // 0.004 away appends b's name and 0.004 after a's name.
            if (o.Length < c)
            {//距離の長さで判定
                l += ResourceStrings.LookupString(29164) + RhinoDoc.ActiveDoc.Objects.Find(b[m].Id).Attributes.Name + ResourceStrings.LookupString(29164) + o.Length;
            }
            // The closing string is appended for every point of a, matched or not, so the output
            // holds one entry per point of a, in a's order.
            l += ResourceStrings.LookupString(24285);
        }
        return l;

    }
    #region PointCheck
    //表示されている座標のうち間違えて被りがある点が無いか確認
    /// <summary>
    /// 三次元の点リストから、RhinoのSortAndCull点で重複点を排除した座標リストを返す
    /// Singlethread
    /// </summary>
    internal static List<Point3d> SortAndCullPoints(List<Point3d> f)
    {
        // Points closer than the document absolute tolerance are merged and the result comes back
        // in sorted order, so the input order is not kept.
        Point3d[] ptArray = Point3d.SortAndCullPointList(f, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
        return new List<Point3d>(ptArray);
    }
    #endregion

    #region 点群操作
    /// <summary>
    /// Points go into the frame of plane i when it is valid and are added to a NodeOctTree under
    /// their index in g. The resulting boxes are returned in world coordinates, with l passed by
    /// reference to CollectBoxes and k passed through.
    /// </summary>
    internal static List<Box> BuildOctreeBoxes(List<Point3d> g, int h, Plane i, Point3d j, bool k, ref List<int> l)
    {
        List<Point3d> m = new List<Point3d>(g.Count);
        // Stays at the origin unless the plane is invalid and no valid corner j was given; only
        // then is the bounding box minimum used.
        Point3d minCorner = new Point3d(0.0, 0.0, 0.0);

        #region Plane Coordination for RhinoPointCloud

        if (i.IsValid)
        {
            // A maps world coordinates into the plane's frame; the reverse ChangeBasis further
            // down brings the boxes back.
            Transform A = Transform.ChangeBasis(Plane.WorldXY, i);
            for (int w = 0; w < g.Count; w++)
            {
                Point3d n = g[w];
                n.Transform(A);
                m.Add(n);
            }
            if (j.IsValid)
            {
                // A caller-supplied corner is in world coordinates and must be moved into the same
                // frame as the points.
                j.Transform(A);
            }
            else
            {
                BoundingBox z = new BoundingBox(m);
                j = z.Max;
            }
        }
        else
        {
            // Without a plane the caller's list is used directly; it is only read here.
            m = g;
            if (!j.IsValid)
            {
                BoundingBox bb1 = new BoundingBox(m);
                minCorner = bb1.Min;
                j = bb1.Max;
            }
        }

        #endregion

        #region Octree Divide

        DALSALIO.Geometry.NodeOctTree p = new DALSALIO.Geometry.NodeOctTree(RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, h, minCorner, j);
        for (int q = 0; q < m.Count; q++)
        {
            // Each point is stored with index q, which is also its index in g because m keeps g's
            // order.
            p.Add(q, m[q]);
        }
        List<Box> r = p.CollectBoxes(ref l, k);
        if (i.IsValid)
        {
            Transform A = Transform.ChangeBasis(i, Plane.WorldXY);
            for (int w = 0; w < r.Count; w++)
            {
                // Box is a struct, so the transformed copy must be written back into the list.
                Box _box = r[w];
                _box.Transform(A);
                r[w] = _box;
            }
        }
        return r;
        #endregion
    }

    #endregion
    #region MasCen

    /// <summary>
    /// 選択した点を、基点からの距離の比率に応じて指定方向へ再配置する
    /// </summary>
    internal static Result ScalePointObjectsAlongLine()
    {
        GetObject go = new GetObject();
        go.GeometryFilter = ObjectType.Point;
        go.SetCommandPrompt(ResourceStrings.LookupString(117113));
        // At least one point object must be picked, with no upper limit.
        GetResult res = go.GetMultiple(1, 0);
        // Get points.
        if (go.CommandResult() != Result.Success)
            return go.CommandResult();
        GetPoint gp = new GetPoint();
        gp.SetCommandPrompt(ResourceStrings.LookupString(117023));
        res = gp.Get();
        if (res != GetResult.Point)
            return Result.Failure;
        Point3d fromPoint = gp.Point();
        gp.SetBasePoint(fromPoint, true);
        gp.DrawLineFromPoint(fromPoint, false);
        gp.SetCommandPrompt(ResourceStrings.LookupString(117041));
        res = gp.Get();
        if (res != GetResult.Point)
            return Result.Failure;
        Point3d terminalPoint1 = gp.Point();

        gp.SetCommandPrompt(ResourceStrings.LookupString(117039));
        res = gp.Get();
        if (res != GetResult.Point)
            return Result.Failure;
        Point3d terminalPoint2 = gp.Point();

        // The direction comes from the second terminal, the ratio from both terminals, and
        // fromPoint is the base of both.
        Vector3d dV = terminalPoint2 - fromPoint;
        double dDA = terminalPoint1.DistanceTo(fromPoint);
        double dDB = terminalPoint2.DistanceTo(fromPoint);
        // Example: fromPoint at the origin, terminalPoint1 2 away and terminalPoint2 at (0,4,0)
        // give relation 2 and direction (0,1,0); a selected point 3 away in any direction lands at
        // (0,6,0).
        double relation = dDB / dDA;
        dV.Unitize();
        for (int i = 0; i < go.ObjectCount; i++)
        {
            // For each object selected do move point.
            Point3d ptTerminal = go.Object(i).Point().Location;
            double dDR = ptTerminal.DistanceTo(fromPoint);
            // Only each point's distance from fromPoint is kept, so every selected point ends up
            // on the ray toward terminalPoint2.
            Point3d ptTemp = fromPoint + dV * (dDR * relation);
            // Passing true replaces the original object instead of leaving a copy.
            RhinoDoc.ActiveDoc.Objects.Transform(go.Object(i).ObjectId, Transform.Translation(ptTemp - ptTerminal), true);
        }
        return Result.Success;
    }

    #endregion

    #region 面上の点配置
    /// <summary>
    /// ブレップの面上に、辺から離れた点をランダムに配置する
    /// </summary>
    internal static List<Point3d> SamplePointsOnBrep(Brep a, double b)
    {
        AreaMassProperties c = AreaMassProperties.Compute(a);
        double d = c.Area;
        int e = a.Edges.Count;
        // The target count is the area divided by b squared, times 1.3, truncated. Example: area
        // 100 and b = 2 give 32 points.
        int f = (int)(d / b / b * 1.3);
        List<Point3d> g = new List<Point3d>();
        if (f < 1)
        {
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(117196));
            return g;
        }
        // Samples closer than b/6 to any edge are rejected; for b = 2 that is about 0.333.
        double h = b / 6.0;
        BoundingBox i = a.GetBoundingBox(true);
        if (!i.IsValid)
            return null;
        //バウンディングボックスを少し広げる
        Vector3d l = i.Max - i.Min;
        // l.Length is evaluated before X is overwritten, so all three components become 10 percent
        // of the original diagonal. A box with diagonal 10 grows by 1 on each side along each
        // axis.
        l.X = 0.1 * l.Length;
        l.Y = l.X;
        l.Z = l.Y;
        i.Union(i.Min - l);
        i.Union(i.Max + l);
        double m = i.Max.X - i.Min.X;
        double n = i.Max.Y - i.Min.Y;
        double o = i.Max.Z - i.Min.Z;
        // The generator is unseeded, so each call gives a different set of points.
        Random p = new Random();
        int q = 0;
        // The loop ends only after f samples are accepted; rejected samples do not count toward q.
        while (q < f)
        {
            double sx = i.Min.X + p.NextDouble() * m;
            double sy = i.Min.Y + p.NextDouble() * n;
            double sz = i.Min.Z + p.NextDouble() * o;
            Point3d v = new Point3d(sx, sy, sz);
            Point3d y;
            ComponentIndex ci;
            double s;
            double t;
            Vector3d normal;
            // A maximum distance of 0.0 sets no limit. The projected point is kept only when it
            // lies on a face, not on an edge or vertex.
            if (!a.ClosestPoint(v, out y, out ci, out s, out t, 0.0, out normal) || ci.ComponentIndexType != ComponentIndexType.BrepFace)
                continue;
            //辺に近い点は除外
            bool awayFromEdges = true;
            for (int k = 0; k < e; k++)
            {
                // A fresh curve copy is made for every edge on every sample.
                Curve edge = a.Edges[k].DuplicateCurve();
                double edgeT;
                // With maximum distance h this returns true only when the edge comes within h of
                // y, which rejects the sample.
                if (edge != null && edge.ClosestPoint(y, out edgeT, h))
                {
                    awayFromEdges = false;
                    break;
                }
            }
            if (!awayFromEdges)
                continue;
            q++;
            g.Add(y);
        }
        return g;
    }
    #endregion

    #region 点群距離ランキン
    /// <summary>
    /// 基準面に対して対称な4つの位置の近くにある点を集めて一覧を出力し、対応する位置へ移動する
    /// </summary>
    internal static Result GroupPointsBySymmetry(RhinoObject reference, Point3d searchPoint, Point3d targetPoint, double radius, Plane plane)
    {
        {
            string an = "";
            if (reference != null) an = reference.Attributes.Name;
            // Fallback label for the report when there is no reference or it has no name.
            if (String.IsNullOrEmpty(an)) an = ResourceStrings.LookupString(23474);
            // T takes world points into the plane's frame and T_ takes them back.
            Transform T = Transform.ChangeBasis(Plane.WorldXY, plane);
            Transform T_ = Transform.ChangeBasis(plane, Plane.WorldXY);
            List<PointObject>[] d = new List<PointObject>[4];

            for (int i = 0; i < 4; i++) d[i] = new List<PointObject>();

            //検索範囲
            Point3d cP = searchPoint;
            cP.Transform(T);
            Point3d[] sP = new Point3d[4];
            // All four search centres are converted back to world, so they are compared in the
            // same frame as the point locations.
            sP[0] = new Point3d(cP);
            // The four centres flip the signs of local X and/or Y. Example: local (3,2,1) gives
            // (3,2,1), (-3,2,1), (-3,-2,1) and (3,-2,1), each then converted back to world.
            sP[1] = new Point3d(-cP.X, cP.Y, cP.Z);
            sP[2] = new Point3d(-cP.X, -cP.Y, cP.Z);
            sP[3] = new Point3d(cP.X, -cP.Y, cP.Z);
            sP[0].Transform(T_);
            sP[1].Transform(T_);
            sP[2].Transform(T_);
            sP[3].Transform(T_);
            //元の座標に変換
            Point3d[] ip = new Point3d[4];
            // Targets follow the same four sign patterns, so the group found at centre i is moved
            // to the matching mirror of targetPoint.
            ip[0] = targetPoint;
            //回転ひねり正面
            Point3d rp = targetPoint;
            rp.Transform(T);
            Point3d t1 = new Point3d(-rp.X, rp.Y, rp.Z);
            t1.Transform(T_);
            ip[1] = t1;
            //回転ひねり裏
            t1 = new Point3d(-rp.X, -rp.Y, rp.Z);
            t1.Transform(T_);
            ip[2] = t1;
            //回転ひねり垂直
            t1 = new Point3d(rp.X, -rp.Y, rp.Z);
            t1.Transform(T_);
            ip[3] = t1;

            ObjectEnumeratorSettings oe = new ObjectEnumeratorSettings();
            oe.NormalObjects = true;
            oe.ObjectTypeFilter = ObjectType.Point;

            IEnumerable<RhinoObject> pointObjectsList = RhinoDoc.ActiveDoc.Objects.GetObjectList(oe);

            foreach (var pointObject in pointObjectsList)
            {
                // The reference object itself is skipped when one is given.
                if (reference == null || pointObject.Id != reference.Id)
                {
                    PointObject pointObj = pointObject as PointObject;
                    //四角の範囲のやつを検索
                    for (int i = 0; i < 4; i++)
                    {
                        //求める座標から判定
                        double distanceToPoint = sP[i].DistanceTo(pointObj.PointGeometry.Location);
                        // A point within radius of more than one centre is added to each matching group
                        // and will be moved once per group.
                        if (distanceToPoint < radius)
                        {
                            //物体の要素を4分割して判定
                            d[i].Add(pointObj);
                            //開けられる点が図面上で見えるようにする。
                            RhinoDoc.ActiveDoc.Objects.Select(pointObject.Id);
                        }
                    }
                }
            }


            // Report: a header with the reference name, then one line per group in the order of
            // the four centres.
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(117180) + an + ResourceStrings.LookupString(117157));
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(116850));
            DALSALIO.ggBasic.printMessage(JoinNames(ResourceStrings.LookupString(116792), d[0]) + ResourceStrings.LookupString(24285));
            DALSALIO.ggBasic.printMessage(JoinNames(ResourceStrings.LookupString(116798), d[1]) + ResourceStrings.LookupString(24285));
            DALSALIO.ggBasic.printMessage(JoinNames(ResourceStrings.LookupString(116775), d[2]) + ResourceStrings.LookupString(24285));
            DALSALIO.ggBasic.printMessage(JoinNames(ResourceStrings.LookupString(116781), d[3]) + ResourceStrings.LookupString(24285));

            //推移
            MoveQF(targetPoint, d[0]);
            MoveQF(ip[1], d[1]);
            MoveQF(ip[2], d[2]);
            MoveQF(ip[3], d[3]);
        }

        return Result.Success;
    }
    /// <summary>
    /// オブジェクトの名前を連結して配列の中に入れる
    /// </summary>
    static string JoinNames(string h, List<PointObject> i)
    {
        // Starts with the group's count and label h, then adds each name followed by a separator,
        // or a placeholder when the name is empty.
        String s = i.Count + ResourceStrings.LookupString(116946) + h + ResourceStrings.LookupString(116936);
        for (int j = 0; j < i.Count; j++)
        {
            string oN = i[j].Attributes.Name;
            if (oN != "") s += oN + ResourceStrings.LookupString(116980);
            else s += ResourceStrings.LookupString(116985);
        }
        return s;
    }
    /// <summary>
    /// 図形を移動します
    /// </summary>
    static void MoveQF(Point3d a,
                       List<PointObject> b)
    {
        for (int i = 0; i < b.Count; i++)
        {
            // Every point in the group is translated to exactly a, so a group of several points
            // ends up coincident there; the returned Id is not used.
            System.Guid new_id = RhinoDoc.ActiveDoc.Objects.Transform(b[i].Id, Transform.Translation(a - b[i].PointGeometry.Location), true);
        }

    }
    #endregion
    #region Designate translation point
    //ピック座標お印を動かすアルゴリズム

    internal static Result PullNearbyPointsWithFalloff()
    {
        GetPoint gp = new GetPoint();
        // The default radius of 5 is multiplied by mScaleFromCAD.
        double defVal = 5.0 * DALSALIO.DALSALIORhino.GGRhino.mScaleFromCAD;
        OptionDouble dxR;
        {
            dxR = new OptionDouble(defVal);
            gp.AddOptionDouble(ResourceStrings.LookupString(116962), ref dxR, ResourceStrings.LookupString(116882));
            gp.SetCommandPrompt(ResourceStrings.LookupString(116919));
            // Changing the option returns Option and asks again, with defVal keeping the latest
            // value; the loop exits on a pick or a cancel.
            while (gp.Get() == GetResult.Option)
            {
                defVal = dxR.CurrentValue;
            }
            if (gp.CommandResult() != Result.Success)
                return gp.CommandResult();
        }
        gp.SetCommandPrompt(ResourceStrings.LookupString(116901));

        // Read before the second Get, so this holds the first picked point.
        Point3d fromPoint = gp.Point();

        {
            // The radius option stays registered on gp, so it can still be changed while picking
            // the destination.
            while (gp.Get() == GetResult.Option)
            {
                defVal = dxR.CurrentValue;
            }
            if (gp.CommandResult() != Result.Success)
                return gp.CommandResult();
        }

        Point3d terminalPoint = gp.Point();
        Vector3d dV = terminalPoint - fromPoint;
        double distance = dV.Length;
        dV.Unitize();
        ObjectEnumeratorSettings oe = new ObjectEnumeratorSettings();
        oe.ObjectTypeFilter = ObjectType.Point;
        oe.NormalObjects = true;
        IEnumerable<RhinoObject> pointObjects = RhinoDoc.ActiveDoc.Objects.GetObjectList(oe);

        foreach (var pointObject in pointObjects)
        {
            PointObject pointObj = pointObject as PointObject;
            if (pointObj != null)
            {
                double dstToPoint = pointObj.PointGeometry.Location.DistanceTo(fromPoint);
                // Points strictly inside the radius move along the drag by drag length times (1 -
                // d/radius). Example: radius 5 and drag 10 move a point 2 away by 6, a point at
                // fromPoint by 10, and a point 5 or more away not at all.
                if (dstToPoint < defVal)
                {
                    // For each object selected do move point.
                    RhinoDoc.ActiveDoc.Objects.Transform(pointObj.Id, Transform.Translation(dV * (1.0 - dstToPoint / defVal) * distance), true);
                }
            }
        }

        // Redraws so the moved points show at once.
        RhinoDoc.ActiveDoc.Views.Redraw();
        return Result.Success;
    }

    #endregion
}
class PointObjectList : List<PointObject>
{
    internal PointObjectList()
    {
        // Capacity only preallocates room; the list starts empty.
        this.Capacity = 64;
    }
    internal PointObjectList(PointObject[] pointobjectarray)
    {
        // Only references are added, so this list and the source share the same PointObject
        // instances.
        this.Capacity = pointobjectarray.Length;
        for (int i = 0; i < pointobjectarray.Length; i++)
        {
            this.Add(pointobjectarray[i]);
        }
    }
    internal PointObjectList(List<PointObject> pointobjectlist)
    {
        this.Capacity = pointobjectlist.Count;
        for (int i = 0; i < pointobjectlist.Count; i++)
        {
            this.Add(pointobjectlist[i]);
        }
    }
    /// <summary>
    /// ポイントオブジェクトの一覧を配列で取り出す
    /// </summary>
    internal PointObject[] ToPointObjectArray()
    {
        PointObject[] poa = new PointObject[this.Count];
        for (int i = 0; i < this.Count; i++)
        {
            poa[i] = this[i];
        }

        return poa;
    }
    /// <summary>
    /// ポイントオブジェクトから実数座標を抽出してリストを生成する
    /// </summary>
    internal List<Point3d> GetPointLocations()
    {
        List<Point3d> P = new List<Point3d>();
        for (int i = 0; i < this.Count; i++)
        {
            P.Add(this[i].PointGeometry.Location);
        }

        return P;
    }
    /// <summary>
    /// 入力座標から一番近いポイントオブジェクトを検索して返す
    /// </summary>
    internal PointObject FindNearestPointObject(Point3d p)
    {
        // Linear scan in which only a strictly smaller distance replaces the candidate, so ties
        // keep the earliest element; an empty list gives null.
        int elemNum = this.Count;
        if (elemNum > 0)
        {
            Point3d temp = this[0].PointGeometry.Location;
            double dTemp = temp.DistanceTo(p);
            PointObject pot = this[0];
            for (int i = 1; i < elemNum; i++)
            {
                double dd = this[i].PointGeometry.Location.DistanceTo(p);
                if (dd < dTemp)
                {
                    dTemp = dd;
                    pot = this[i];
                }
            }
            return pot;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// 入力座標から一番近いポイントの添え字を取得する
    /// </summary>
    internal int FindNearestIndex(Point3d p)
    {
        // Same scan as FindNearestPointObject but returns the position; an empty list gives -1.
        int count = this.Count;
        if (count > 0)
        {
            Point3d temp = this[0].PointGeometry.Location;
            double dTemp = temp.DistanceTo(p);
            int intTemp = 0;
            for (int i = 1; i < count; i++)
            {
                double dd = this[i].PointGeometry.Location.DistanceTo(p);
                if (dd < dTemp)
                {
                    dTemp = dd;
                    intTemp = i;
                }
            }
            return intTemp;
        }
        else
        {
            return -1;
        }
    }
    /// <summary>
    /// 座標リストを返す。（RhinoPointCloud::DuplicatePointArray）の模倣
    /// 近い座標を削って取り出す
    /// </summary>
    internal List<Point3d> GetSortedCulledLocations(double tolerance)
    {
        // Merges locations within tolerance and returns them sorted, so the result may be shorter
        // than the list and does not follow its order.
        Point3d[] ptArray = Point3d.SortAndCullPointList(this.GetPointLocations(), tolerance);
        return new List<Point3d>(ptArray);
    }
    #region SortPcCloud
    //これはx値を基準にして基準が同じならy座標を比較するようになっている

    /// <summary>
    /// X, Y, Z の昇順でソートする
    /// </summary>
    internal void SortByPosition()
    {
        // List.Sort is not stable, so points with equal coordinates may change relative order.
        this.Sort(CompareAscending);
    }
    /// <summary>
    /// X, Y, Z の降順でソートする
    /// </summary>
    internal void SortByPositionDescending()
    {
        this.Sort(CompareDescending);
    }
    
    /// <summary>
    /// 点群の昇順ソートに使用する比較
    /// </summary>
    static int CompareAscending(PointObject a, PointObject b)
    {
        // Lexicographic order: X first, then Y on an exact X tie, then Z, with no tolerance.
        // Example: (1,2,0) against (1,3,-5) gives -1 because the X values tie and 2 < 3.
        Point3d pA = a.PointGeometry.Location;
        Point3d pB = b.PointGeometry.Location;
        if (pA.X < pB.X
                 || (pA.X == pB.X && pA.Y < pB.Y)
                 || (pA.X == pB.X && pA.Y == pB.Y && pA.Z < pB.Z))
        {
            return -1;
        }
        else if (pB.X < pA.X
                 || (pB.X == pA.X && pB.Y < pA.Y)
                 || (pB.X == pA.X && pB.Y == pA.Y && pB.Z < pA.Z))
        {
            return 1;
        }
        else return 0;
    }
    /// <summary>
    /// 点群の降順ソートに使用する比較
    /// </summary>
    static int CompareDescending(PointObject a, PointObject b)
    {
        Point3d pA = a.PointGeometry.Location;
        Point3d pB = b.PointGeometry.Location;
        // The same tests as CompareAscending with the operands swapped, so every result is
        // negated.
        if (pB.X < pA.X
                 || (pB.X == pA.X && pB.Y < pA.Y)
                 || (pB.X == pA.X && pB.Y == pA.Y && pB.Z < pA.Z))
        {
            return -1;
        }
        else if (pA.X < pB.X
                 || (pA.X == pB.X && pA.Y < pB.Y)
                 || (pA.X == pB.X && pA.Y == pB.Y && pA.Z < pB.Z))
        {
            return 1;
        }
        else return 0;
    }
    #endregion
}
