/*
 * Collects Rhino document helpers used across the plug-in: unit lookup and metre scaling, brep
 * border extraction and meshing, layer lookup, creation and colouring, layer-tree reachability,
 * toolbar installation, and sweeping and lofting. Most helpers read RhinoDoc.ActiveDoc, so their
 * results follow whichever document is active at the time of the call. The scale fields are shared
 * static state. The static constructor sets them to identity and 1.0, and they hold metre
 * conversions only after setScales has run; they do not follow later changes of the model unit
 * system until it runs again. findLayer hands creation to CreateLayer, which first reuses a
 * same-named child through findChildLayer. The seam-adjusting LoftCurves overload ends by calling
 * the plain LoftCurves overload.
 */
using System;
using System.Collections.Generic;

/*****Imports ******/
using Rhino.DocObjects;
using Rhino.PlugIns;
using Rhino.UI;
using Rhino;
using System.Linq;
using System.Drawing;
using Rhino.Commands;
using Rhino.Input;
using System.Xml.Serialization;
using System.Windows.Forms;
using Rhino.Collections;
using Rhino.Geometry;
using System.Runtime.InteropServices;
using System.Configuration.Assemblies;
using System.Runtime;
using System.IO;
using Rhino.DocObjects.Tables;

namespace DALSALIO.DALSALIORhino
{
    /// <summary>
    /// Global function links
    /// </summary>
    public static class GGRhino
    {
        /// <summary>
        /// Built as a uniform 1,1,1 scale, so it acts as identity; no method of this class changes
        /// it after the static constructor.
        /// </summary>
        public static Transform mUnitXform;
        /// <summary>
        /// Scale about the world origin by mScaleFromCAD; like the other conversion fields it stays
        /// identity until setScales runs.
        /// </summary>
        public static Transform mXformFromCAD;
        /// <summary>
        /// Counterpart of mXformFromCAD, scaling by mScaleToCAD about the origin.
        /// </summary>
        public static Transform mXformToCAD;
        /// <summary>
        /// Reciprocal pair once setScales has run: mScaleFromCAD turns model units into metres and
        /// mScaleToCAD turns metres into model units, so their product is 1.
        /// </summary>
        public static double mScaleToCAD;
        public static double mScaleFromCAD;

        /// <summary>
        /// Returns the length unit matching the current document's unit system, metres otherwise.
        /// </summary>
        public static Units.Length ActiveUnits()
        {
            // The switch matches millimetres and centimetres, and the if chain matches inches and
            // feet; any other system, including metres and unset units, falls through to metres.
            switch (RhinoDoc.ActiveDoc.ModelUnitSystem)
            {
                case UnitSystem.Millimeters:
                    return Units.Length.mm;

                case UnitSystem.Centimeters:
                    return Units.Length.cm;

            }

            if (RhinoDoc.ActiveDoc.ModelUnitSystem == UnitSystem.Inches)
            {
                return Units.Length.inch;
            }

            else if (RhinoDoc.ActiveDoc.ModelUnitSystem == UnitSystem.Feet)
            {
                return Units.Length.ft;
            }
           
            else 
            {
                return Units.Length.m;
            }
            
        }

        public static bool setScales()
        {
            // Factor that turns one model unit into metres, e.g. 0.001 for a millimetre model.
            double unitScaleCAD = RhinoMath.UnitScale(RhinoDoc.ActiveDoc.ModelUnitSystem, UnitSystem.Meters);

            // For that millimetre model num is 1000, so a length in metres multiplied by it gives
            // model units.
            double num = 1.0 / unitScaleCAD;
            GGRhino.mScaleFromCAD = unitScaleCAD;
            GGRhino.mScaleToCAD = num;
            // Scaling about the origin keeps the origin fixed, so converted points stay in the
            // same world frame.
            GGRhino.mXformFromCAD = Transform.Scale(Point3d.Origin, GGRhino.mScaleFromCAD);
            GGRhino.mXformToCAD = Transform.Scale(Point3d.Origin, GGRhino.mScaleToCAD);
            // Returns true on every path.
            return true;
        }

        /// <summary>
        /// Gives the model-to-metre factor last stored by setScales, or 1.0 before it has run.
        /// </summary>
        internal static double getScaleFromCAD()
        {
            return mScaleFromCAD;
        }

        /// <summary>
        /// Runs before the first use of any member, so the conversions are no-ops until setScales
        /// is called.
        /// </summary>
        static GGRhino()
        {
            mUnitXform = Transform.Identity;
            mUnitXform = Transform.Scale(Plane.WorldXY, 1, 1, 1);
            mXformToCAD = Transform.Identity;
            mScaleToCAD = 1.0;
            mXformFromCAD = Transform.Identity;
            mScaleFromCAD = 1.0;
        }

        /// <summary>
        /// Lists the matrix row by row: values in a row are separated by ", " and every row, the
        /// last included, ends with "; ". Doubles are formatted with the current culture because
        /// they are concatenated into strings.
        /// </summary>
        public static string TransformToString(Transform tr)
        {
            string res = "";
            res = res + tr.M00 + ", " + tr.M01 + ", " + tr.M02 + ", " + tr.M03 + "; ";
            res = res + tr.M10 + ", " + tr.M11 + ", " + tr.M12 + ", " + tr.M13 + "; ";
            res = res + tr.M20 + ", " + tr.M21 + ", " + tr.M22 + ", " + tr.M23 + "; ";
            res += tr.M30 + ", " + tr.M31 + ", " + tr.M32 + ", " + tr.M33 + "; ";
            return res;
        }

        /// <summary>
        /// Duplicate borders from a Brep
        /// </summary>
        /// <param name="brep">Brep to duplicate borders from.</param>
        public static List<Curve> duplicateBrepBorders(Brep brep)
        {
            List<Curve> boundaries = new List<Curve>();
            // An edge used by exactly one trim is a naked edge on the open boundary; edges shared
            // by two faces are skipped.
            for (int i = 0; i < brep.Edges.Count; i++)
            {
                BrepEdge edge = brep.Edges[i];
                int count = edge.TrimCount;
                if (count == 1)
                {
                    boundaries.Add(edge.DuplicateCurve());
                }
            }

            // The join tolerance is the document's absolute tolerance, but never below 0.00001.
            double join_tolerance = Math.Max(0.00001, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
            Curve[] borders = Curve.JoinCurves(boundaries, join_tolerance);
            // A brep with no naked edges ends here with null rather than an empty list.
            if (borders == null || borders.Length == 0)
            {
                return null;
            }

            // use only outer border
            BoundingBox box1 = borders[0].GetBoundingBox(false);
            // i1 tracks the border chosen as outer; d1 starts as the diagonal of the first
            // border's bounding box.
            int i1 = 0;
            int maxbi = borders.GetUpperBound(0);
            double d1 = box1.Max.DistanceTo(box1.Min);

            for (int i2 = 1; i2 <= maxbi; i2++)
            {
                BoundingBox boxtemp = borders[i2].GetBoundingBox(false);
                // d2 is measured from this border's box maximum to the first border's box minimum,
                // and the border with the largest such distance is chosen.
                double d2 = boxtemp.Max.DistanceTo(box1.Min);
                if (d2 > d1)
                {
                    d1 = d2;
                    i1 = i2;
                }
            }


            // The chosen border goes first and the rest keep their joined order; with three
            // borders and i1 = 2 the result is borders 2, 0, 1.
            List<Curve> ibrepc = new List<Curve>();
            ibrepc.Add(borders[i1]);
            for (int i2 = 0; i2 <= maxbi; i2++)
            {
                if (i2 != i1)
                    ibrepc.Add(borders[i2]);
            }
            return ibrepc;
        }

        /// <summary>
        /// Convert a Brep to a Mesh
        /// </summary>
        /// <param name="b"></param>
        /// <param name="maxEdgeDistance"></param>
        /// <returns></returns>
        public static Mesh BrepToMesh(Brep b, double maxEdgeDistance)
        {
            // Starts from the minimal preset and sets the edge-length, grid-count and aspect-ratio
            // limits to zero, so refinement is driven by Tolerance.
            MeshingParameters mp = MeshingParameters.Minimal;
            mp.ComputeCurvature = false;
            mp.GridAmplification = 1.0;
            mp.GridAngle = 0.0;
            mp.GridAspectRatio = 0.0;
            mp.GridMaxCount = 0;
            mp.GridMinCount = 0;
            mp.JaggedSeams = false;
            mp.MaximumEdgeLength = 0.0;
            mp.MinimumEdgeLength = 0.0;
            mp.MinimumTolerance = 0.0;
            mp.RefineGrid = true;
            mp.SimplePlanes = true;
            // maxEdgeDistance caps how far mesh edges may lie from the surface.
            mp.Tolerance = maxEdgeDistance;
            // CreateFromBrep gives one mesh per face; these are appended into the first mesh,
            // which is changed in place and returned.
            Mesh[] meshesB = Rhino.Geometry.Mesh.CreateFromBrep(b, mp);
            if (meshesB == null || meshesB.Length == 0)
            {
                return null;
            }

            int meshCountB = meshesB.GetUpperBound(0) + 1;
            Mesh mB = meshesB[0];

            for (int i = 1; i < meshCountB; i++)
            {
                mB.Append(meshesB[i]);
            }

            return mB;
        }

        /// <summary>
        /// Convert a Brep to a Mesh
        /// </summary>
        /// <param name="b"></param>
        /// <param name="ratio"></param>
        /// <param name="minEdgeLen"></param>
        /// <returns></returns>
        public static Mesh BrepToMesh(Brep b, double ratio, double minEdgeLen)
        {
            // Unlike the tolerance overload, the grid aspect ratio and minimum edge length come
            // from the caller, Tolerance is zero and the grid is not refined.
            MeshingParameters mp = MeshingParameters.Minimal;
            mp.ComputeCurvature = false;
            mp.GridAmplification = 1.0;
            mp.GridAngle = 0.0;
            mp.GridAspectRatio = ratio;
            mp.GridMaxCount = 0;
            mp.GridMinCount = 0;
            mp.JaggedSeams = false;
            mp.MaximumEdgeLength = 0.0;
            mp.MinimumEdgeLength = minEdgeLen;
            mp.MinimumTolerance = 0.0;
            mp.RefineGrid = false;
            mp.SimplePlanes = true;
            mp.Tolerance = 0.0;
            // Null or empty output returns null; otherwise the per-face meshes are merged into the
            // first one, as in the other overload.
            Mesh[] meshesB = Rhino.Geometry.Mesh.CreateFromBrep(b, mp);
            if (meshesB == null || meshesB.Length == 0)
            {
                return null;
            }

            int meshCountB = meshesB.GetUpperBound(0) + 1;
            Mesh mB = meshesB[0];

            for (int i = 1; i < meshCountB; i++)
            {
                mB.Append(meshesB[i]);
            }

            return mB;
        }

        /// <summary>
        /// Color.Empty makes CreateLayer use the application's default layer colour for a new
        /// layer.
        /// </summary>
        public static Layer findLayer(string name, Layer container, bool createLayer)
        {
            return findLayer(name, container, createLayer, Color.Empty);
        }

        /// <summary>
        /// The name is matched case-insensitively against the direct children of the container
        /// only. A null container stands for the current layer, under which CreateLayer puts a new
        /// layer; a new layer is created only when createLayer is true.
        /// </summary>
        public static Layer findLayer(string name, Layer container, bool createLayer, Color color)
        {
            Layer _layer = null;
            // With a null container, both the search and any creation happen under the current
            // layer.
            if (container == null) container = RhinoDoc.ActiveDoc.Layers.CurrentLayer;
    
            if (container != null)
            {
                Layer[] existingLayers = container.GetChildren();

                if ((existingLayers != null) && (existingLayers.Length > 0))
                {  
                    foreach (Layer child in existingLayers)
                    {
                        // The first case-insensitive name match wins.
                        if (String.Compare(name, child.Name, true) == 0)
                        {
                            _layer = child;
                            break;
                        }
                    }
                }
            }

            if (null != _layer)
            {
                return _layer;
            }

            if (createLayer)
            {
                // CreateLayer removes ';' and ',' from the name and searches the children again,
                // skipping deleted layers, before it adds anything.
                return CreateLayer(name, container, color);
            }

            return null;
        }

        /// <summary>
        /// Colours each child of parent by its position in name order across the range lo to lo +
        /// diff. It recurses into any child that has children of its own, passing that child's
        /// slice of the range. Returns false only for a null parent; a parent with no children
        /// returns true and changes nothing.
        /// </summary>
        public static bool contourSubLayers(Layer parent, bool color, double lo, double diff)
        {
            if (parent == null)
            {
                return false;
            }

            // Children are found by scanning the whole layer table for a matching ParentLayerId.
            LayerList childLayers = new LayerList();

            Guid layerParentId = parent.Id;

            for (int i = 0; i < RhinoDoc.ActiveDoc.Layers.Count; i++)
            {
                Layer _alayer = RhinoDoc.ActiveDoc.Layers[i];

                if (_alayer == null)
                {
                    continue;
                }

                if ((true == _alayer.IsValid) && (_alayer.ParentLayerId == layerParentId))
                {
                    childLayers.Add(_alayer);
                }
            }

            // Name order fixes each child's position j, and so its colour.
            childLayers.SortByName();

            if (true == color)
            {
                for (int j = 0; j < childLayers.Count; j++)
                {
                    Layer _alayer =  childLayers[j];
                    // Child j of n gets lo + diff*j/n; with lo 0, diff 1 and four children the
                    // values are 0, 0.25, 0.5 and 0.75.
                    _alayer.Color = ggBasic.contourColour(lo + diff * (double)(j) / (double)(childLayers.Count));
                    // Writes the changed colour back to the document's layer table, quietly.
                    RhinoDoc.ActiveDoc.Layers.Modify(_alayer, _alayer.LayerIndex, true);

                    bool hasSubLayers = false;
                    // Full-table scan to learn whether this child has children of its own, which
                    // decides the recursion.
                    for (int i = 0; i < RhinoDoc.ActiveDoc.Layers.Count; i++)
                    {
                        Layer _alayer1 = RhinoDoc.ActiveDoc.Layers[i];

                        if (_alayer1 == null)
                        {
                            continue;
                        }

                        if ((true == _alayer1.IsValid) && (_alayer1.ParentLayerId == _alayer.Id))
                        {
                            hasSubLayers= true;
                            break;
                        }
                    }

                    if (true == hasSubLayers)
                    {
                        // The fourth argument is the width of this child's slice, diff/n.
                        contourSubLayers(_alayer, color, lo + diff * (double)(j) / (double)(childLayers.Count), diff / (double)(childLayers.Count));
                    }
                }
            }
            else
            {
                for (int j = 0; j < childLayers.Count; j++)
                {
                    Layer _alayer =  childLayers[j];
                    // The grey value uses (j+1)/(n+2), so the ends of the range are never reached,
                    // and then maps into 0.3 to 1.0 for lo 0 and diff 1; e.g. with four children,
                    // j = 0 gives 0.3 + 0.7/6 ≈ 0.417.
                    _alayer.Color = ggBasic.contourGrey(0.3+0.7*(lo + diff * ((double)(j + 1) / (double)(childLayers.Count + 2))));
                    RhinoDoc.ActiveDoc.Layers.Modify(_alayer, _alayer.LayerIndex, true);

                    bool hasSubLayers = false;
                    for (int i = 0; i < RhinoDoc.ActiveDoc.Layers.Count; i++)
                    {
                        Layer _alayer1 = RhinoDoc.ActiveDoc.Layers[i];

                        if (_alayer1 == null)
                        {
                            continue;
                        }

                        if ((true == _alayer1.IsValid) && (_alayer1.ParentLayerId == _alayer.Id))
                        {
                            hasSubLayers = true;
                            break;
                        }
                    }

                    if (true == hasSubLayers)
                    {
                        // The sub-range matches the colour branch: it starts at lo + diff*j/n and
                        // has width diff/n.
                        contourSubLayers(_alayer, color, lo + diff * (double)(j) / (double)(childLayers.Count), diff / (double)(childLayers.Count));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when obj1's layer can be reached from obj2's layer through parent and child
        /// links, that is, when both lie under the same top-level layer or are the same layer; -1
        /// as previousCheck matches no layer.
        /// </summary>
        public static bool CommonParent(RhinoObject obj1, RhinoObject obj2)
        {
            return checkCommonParent(RhinoDoc.ActiveDoc.Layers[obj2.Attributes.LayerIndex], -1, obj1.Attributes.LayerIndex);
        }

        /// <summary>
        /// previousCheck holds the layer just visited, so the walk does not step straight back.
        /// After the children, the parent is searched too, whether or not the layer has children.
        /// </summary>
        private static bool checkCommonParent(Layer layer, int previousCheck, int toCheck)
        {
            // Depth-first walk over the layer tree; toCheck is a layer index.
            int i1 = layer.LayerIndex;
            if (i1 == toCheck)
            {
                return true;
            }

            Layer[] children = layer.GetChildren();
            if (children != null && children.Length != 0)
            {
                // search children first
                foreach (Layer i in children)
                {
                    if (i.LayerIndex == previousCheck)
                    {
                        continue;
                    }

                    // Passing this layer as previousCheck stops the child from climbing back here.
                    if (checkCommonParent(i, layer.LayerIndex, toCheck))
                    {
                        return true;
                    }
                }
            }

            // search parent
            Guid id = layer.ParentLayerId;

            if (id != Guid.Empty)
            {
                // Find with true ignores deleted layers; a negative index means the parent was not
                // found, and the walk stops climbing.
                int i2 = RhinoDoc.ActiveDoc.Layers.Find(id, true);
                if (i2 >= 0)
                {
                    // Reaching the layer just left means this branch was entered from its parent,
                    // so it ends here; without this test the walk would bounce between parent and
                    // child without end.
                    if (i2 == previousCheck)
                    {
                        return false;
                    }

                    if (checkCommonParent(RhinoDoc.ActiveDoc.Layers[i2], layer.LayerIndex, toCheck))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a same-named existing child of parent if there is one, otherwise adds a new
        /// layer. A null parent means the current layer; in that case the pre-search is skipped, so
        /// a duplicate name goes on to Add.
        /// </summary>
        public static Layer CreateLayer(string name, Layer parent, Color col)
        {
            if (parent != null)
            {
                // search for the existing element
                Layer existing = findChildLayer(parent, name);
                if (existing != null)
                {
                    return existing;
                }
            }

            Layer l = new Layer();

            Guid parentLayerId;
            if (parent != null)
            {
                parentLayerId = parent.Id;
            }
            else
            {
                parentLayerId = RhinoDoc.ActiveDoc.Layers.CurrentLayer.Id;
            }

            l.ParentLayerId = parentLayerId;

            // ';' and ',' are removed, so "A;B,C" becomes "ABC"; the fallback search below uses
            // this cleaned name.
            l.Name = name.Replace(";", "").Replace(",", "");

            // An empty colour falls back to the application's default layer colour.
            l.Color = !col.IsEmpty ? col : Rhino.ApplicationSettings.AppearanceSettings.DefaultLayerColor;

            int li = RhinoDoc.ActiveDoc.Layers.Add(l);
            // The table returns an index; a failed Add returns a negative index, and the sibling
            // that already holds the name, if any, is returned.
            if (li < 0)
            {
                return findChildLayer(RhinoDoc.ActiveDoc.Layers[RhinoDoc.ActiveDoc.Layers.Find(parentLayerId, true)], l.Name);
            }
            return RhinoDoc.ActiveDoc.Layers[li];
        }

        /// <summary>
        /// Returns the first non-deleted child whose name matches case-insensitively, or null.
        /// </summary>
        private static Layer findChildLayer(Layer parent, string name)
        {
            Layer[] children = parent.GetChildren();
            if (children != null && children.Length > 0)
            {
                for (int i = 0; i < children.Length; i++)
                {
                    if (children[i].IsDeleted == false && String.Compare(children[i].Name, name, true) == 0)
                    {
                        return children[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Debug output hook; currently writes nothing.
        /// </summary>
        /// <param name="str">Debug string to output</param>
        public static void printDebug(string str)
        {
        }

        /// <summary>
        /// Prints a message string to the Rhino console
        /// </summary>
        /// <param name="msg">Message string to output</param>
        public static void printMessage(string msg)
        {
            ggBasic.printMessage(msg);
        }

        /// <summary>
        /// Load toolbars included in GGRhino library, if they have not been loaded previously. 
        /// </summary>
        internal static bool LoadPlugInToolbarCollection()
        {

            // Find destination folder
            string apppath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "McNeel\\Rhinoceros\\5.0\\Toolbars\\de7133cd-4f85-494a-9e4c-13e77c5224ec");

            // The per-user copy sits under the roaming application data folder; the shared copy
            // under common application data is the source it is copied from.
            string userpath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "McNeel\\Rhinoceros\\5.0\\Toolbars\\de7133cd-4f85-494a-9e4c-13e77c5224ec");
            string roamingtoolbarpath = System.IO.Path.Combine(userpath, "GGRhino.rui");
            string apptoolbarpath = System.IO.Path.Combine(apppath, "GGRhino.rui");
            // An existing per-user copy counts as already loaded, so the method returns true
            // without opening it.
            if (System.IO.File.Exists(roamingtoolbarpath))
            {
                return true;
            }
            if (System.IO.File.Exists(apptoolbarpath))
            {
                System.IO.Directory.CreateDirectory(userpath);
                // Overwrites any file of the same name, after creating the folder if it is
                // missing.
                System.IO.File.Copy(apptoolbarpath, roamingtoolbarpath, true);
                ggBasic.printMessage("toolbar copied");
            }
            else
            {
                ggBasic.printMessage("No toolbar found");
                return false;
            }

            // Only a freshly copied file is opened here.
            Rhino.RhinoApp.ToolbarFiles.Open(roamingtoolbarpath);
            return true;
        }

        /// <summary>
        /// Holds one result row: the constructor stores a level, an area, a perimeter and a fill
        /// colour as FirstValue, SecondValue, ThirdValue and FillColour.
        /// </summary>
        internal class Result1DCyl
        {
            internal Result1DCyl(double lvl, double area, double perim, System.Drawing.Color color)
            {
                this.FirstValue = lvl;
                this.SecondValue = area;
                this.ThirdValue = perim;
                this.FillColour = color;
            }

            internal double FirstValue;
            internal double SecondValue;
            internal double ThirdValue;
            internal System.Drawing.Color FillColour;
        }

        #region Sweeping, Lofting or Piping

        /// <summary>
        /// Tight, open loft with free ends (Point3d.Unset for start and end). Null from
        /// CreateFromLoft gives null, a single brep is returned directly, and several are merged
        /// within tol.
        /// </summary>
        internal static Brep loftCurves(List<Curve> xSects, double tol)
        {
            Brep[] loftShape2 = Brep.CreateFromLoft(xSects, Point3d.Unset, Point3d.Unset, LoftType.Tight, false);

            if (loftShape2 == null)
            {
                return null;
            }

            if (loftShape2.Length == 1)
            {
                return loftShape2[0];
            }

            return Brep.MergeBreps(loftShape2, tol);
        }
        /// <summary>
        /// Turns the object into a block definition whose base point is the world origin, so the
        /// geometry keeps its world coordinates inside the definition. The original object is
        /// deleted only after the definition is added; a negative index returns null and leaves the
        /// object in place.
        /// </summary>
        internal static InstanceDefinition createBlock(RhinoObject obj, string name, int layerIndex)
        {
            ObjectAttributes attrs = RhinoDoc.ActiveDoc.CreateDefaultAttributes();
            attrs.LayerIndex = layerIndex;

            int definitionIndex = RhinoDoc.ActiveDoc.InstanceDefinitions.Add(name, "", Point3d.Origin, obj.Geometry, attrs);

            if (definitionIndex < 0)
            {
                return null;
            }

            RhinoDoc.ActiveDoc.Objects.Delete(obj.Id, true);

            return RhinoDoc.ActiveDoc.InstanceDefinitions[definitionIndex];
        }

        internal static Brep mySweep1(Curve rail_crv, Curve xSect, bool cap, Vector3d roadUp, double tol)
        {
            if (rail_crv == null)
            {
                return null;
            }

            SweepOneRail twoRailSweeper = new SweepOneRail();
            // A closed rail makes a closed sweep; only the first brep of the result is used.
            twoRailSweeper.ClosedSweep = rail_crv.IsClosed;
            twoRailSweeper.AngleToleranceRadians = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
            twoRailSweeper.SweepTolerance = tol;

            twoRailSweeper.MiterType = 1;

            // Passing an invalid vector such as Vector3d.Unset skips road-like orientation.
            if (roadUp.IsValid)
            {
                twoRailSweeper.SetRoadlikeUpDirection(roadUp);
            }

            Brep[] resultBreps = twoRailSweeper.PerformSweep(rail_crv, xSect);

            Brep result = null;

            if ((resultBreps != null) && (resultBreps.Length > 0))
            {
                // cap if profile was a closed curve planar, except along rail seam
                if ((cap == true) && (rail_crv.IsClosed == false))
                {
                    // The result of CapPlanarHoles is taken as it is, so a failed cap yields null
                    // here, whereas the list overload falls back to the uncapped brep.
                    result = resultBreps[0].CapPlanarHoles(tol);
                }
                else
                {
                    result = resultBreps[0];
                }
            }

            return result;
        }

        /// <summary>
        /// jagged (not smooth) sweep
        /// </summary>
        /// <param name="rail_crv"></param>
        /// <param name="xSects"></param>
        /// <param name="cap"></param>
        /// <param name="roadUp"></param>
        /// <param name="tol"></param>
        /// <returns></returns>
        internal static Brep mySweep1(Curve rail_crv, List<Curve> xSects, bool cap, Vector3d roadUp, double tol)
        {
            // Same setup as the single-profile overload, but with several profiles and miter type
            // 0.
            SweepOneRail twoRailSweeper = new SweepOneRail();
            twoRailSweeper.ClosedSweep = rail_crv.IsClosed;
            twoRailSweeper.AngleToleranceRadians = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
            twoRailSweeper.SweepTolerance = tol;
            twoRailSweeper.MiterType = 0;

            if (roadUp.IsValid)
            {
                twoRailSweeper.SetRoadlikeUpDirection(roadUp);
            }

            Brep[] resultBreps = twoRailSweeper.PerformSweep(rail_crv, xSects);

            if ((resultBreps != null) && (resultBreps.Length > 0))
            {
                // cap if profile was a closed curve planar, except along rail seam
                if (cap == true && (rail_crv.IsClosed == false))
                {
                    // If capping fails and returns null, the uncapped first brep is returned
                    // instead.
                    Brep bResult = resultBreps[0].CapPlanarHoles(tol);
                    if (bResult != null)
                    {
                        return bResult;
                    }
                }

                return resultBreps[0];
            }

            return null;
        }

        /// <summary>
        /// Needs at least one profile. adjusted starts with the original first profile and gets a
        /// reoriented copy of each later one. If the profiles differ in closedness, it returns null
        /// and adjusted holds only the first profile.
        /// </summary>
        internal static Brep LoftCurves(List<Curve> profiles, Rhino.Geometry.LoftType lt, bool closed, double tol, out List<Curve> adjusted)
        {
            adjusted = new List<Curve>();
            bool first_closed = profiles[0].IsClosed;
            adjusted.Add(profiles[0]);

            //start adjustment
            for (int i = 1; i < profiles.Count; i++)
            {
                if (first_closed != profiles[i].IsClosed)
                {
                    ggBasic.printMessage("curves should all be same closed type for lofting");
                    return null;
                }
            }

            //adjust
            double atpar;
            // ptend and vecend carry the previous profile's seam point and tangent into the next
            // iteration.
            Point3d ptend = profiles[0].PointAtStart;
            Vector3d vecend = profiles[0].TangentAtStart;

            for (int i = 1; i < profiles.Count; i++)
            {
                // make sure the curves are like snakes...
                Curve _pAdj = profiles[i].DuplicateCurve();

                if (_pAdj.IsClosed)
                {
                    // The point on this closed profile closest to the previous seam becomes its
                    // candidate seam.
                    _pAdj.ClosestPoint(ptend, out atpar);
                    Point3d pt1 = _pAdj.PointAt(atpar);
                    Vector3d vec1 = _pAdj.TangentAt(atpar);

                    // With a 90-degree tolerance, IsParallelTo returns -1 when the tangents point
                    // in opposing directions. The profile is then reversed to run the same way,
                    // and the seam parameter is found again on the reversed curve.
                    if (vecend.IsParallelTo(vec1, RhinoMath.ToRadians(90)) < 0)
                    {
                        _pAdj.Reverse();
                        _pAdj.ClosestPoint(pt1, out atpar);
                    }

                    Point3d pts0 = _pAdj.PointAtStart;
                    double d1 = pts0.DistanceTo(pt1);
                    double d2 = _pAdj.GetLength();
                    // The seam moves only when the current start is more than 1% of the length
                    // away; for a 200-unit profile, a start 3 units off moves it and one 1.5 units
                    // off does not.
                    if (d1 > 0.01 * d2)
                    {
                        _pAdj.ChangeClosedCurveSeam(atpar);
                    }

                    // The next profile aligns to this seam point and to the tangent there.
                    ptend = pt1;
                    vecend = _pAdj.TangentAt(atpar);
                }
                else
                {
                    // Open profiles are neither reversed nor re-seamed; only their start point and
                    // start tangent are passed on.
                    ptend = _pAdj.PointAtStart;
                    vecend = _pAdj.TangentAtStart;
                }

                adjusted.Add(_pAdj);
            }

            // make loft and return result
            return LoftCurves(adjusted, lt, closed, tol);
        }


        /// <summary>
        /// Call loft command 
        /// </summary>
        /// <param name="profiles">curves to loft</param>
        /// <param name="lt">type of loft</param>
        /// <param name="closed">final join of loft</param>
        /// <param name="tol">loft tolerance</param>
        internal static Brep LoftCurves(List<Curve> profiles, Rhino.Geometry.LoftType lt, bool closed, double tol)
        {
            // Start and end points left Unset keep the loft ends free.
            Brep[] resultBreps = Brep.CreateFromLoft(profiles, Point3d.Unset, Point3d.Unset, lt, closed);

            if (resultBreps == null || resultBreps.Length == 0)
            {
                return null;
            }

            Brep bReturn = null;
            if (resultBreps.Length == 1)
            {
                bReturn = resultBreps[0];
            }
            else 
            {
                // Several lofted breps are joined within tol, and only the first joined piece is
                // kept.
                bReturn = Brep.JoinBreps(resultBreps, tol)[0];
            }

            if(null != bReturn)
            {
                // Splits faces at kinks, so a loft through sharp profiles gives separate smooth
                // faces.
                bReturn.Faces.SplitKinkyFaces();
            }

            return bReturn;
        }

        #endregion
    }
}
