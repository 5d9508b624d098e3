using System;
using System.Collections.Generic;
using System.Linq;


using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.Geometry;


namespace DALSALIO.IFC
{
    public class IfcFacetedBrep : IfcManifoldSolidBrep
    {

        #region Properties
        public override string KeyWord { get { return FacetedBrepKeyword; } }
        #endregion

       #region constructors

        internal IfcFacetedBrep() : base() { }
        internal IfcFacetedBrep(IfcFacetedBrep other) : base(other) { }
        /// <summary>
        /// Constructor of class IfcFacetedBrep
        /// </summary>
        /// <param name="s">IfcClosedeShell</param>
        public IfcFacetedBrep(IfcClosedShell s) : base(s, new List<int>() { }) { }
        internal IfcFacetedBrep(IfcClosedShell shell, List<int> genData) : base(shell, genData) { }

        /// <summary>
        /// Keeps a copy of the source mesh, so later changes to the caller's mesh never alter the
        /// geometry that getGeom returns.
        /// </summary>
        internal IfcFacetedBrep(STPModelData model, Rhino.Geometry.Mesh mesh, List<int> genData) : base(new IfcClosedShell(model, mesh, genData), genData) { mMesh = mesh.DuplicateMesh(); }
        // Faceted from the Brep's mesh at the given tolerance.
        internal static IfcFacetedBrep createIfcFacetedBrep(STPModelData model, Brep brep, double tol, List<int> genData) { return new IfcFacetedBrep(model, DALSALIO.DALSALIORhino.GGRhino.BrepToMesh(brep, tol), genData); }
        #endregion


         #region Methods

        /// <summary>
        /// Virtual Method AddRhino of class IfcBrep
        /// </summary>
        /// <param name="product">ifcproduct to be added</param>
        /// <param name="scale">scale factor</param>
        /// <param name="tr">Rhino transformation</param>
        /// <param name="atts">rhino object attributes</param>
        /// <param name="forcedLayer">bool: true if layer to be forced</param>
        /// <param name="errorCount">running count of errors during operations</param>
        /// <returns></returns>

        internal override List<Guid> AddRhino(IfcProduct product, double scale, Rhino.Geometry.Transform tr, Rhino.DocObjects.ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            return ClosedShell.AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);
        }

        /// <summary>
        /// When the mModel.MeshOnly flag is set, the void subtractions are ignored and a single transformed
        /// and scaled mesh is added in their place; an empty list is returned if no mesh can be
        /// built.
        /// </summary>
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Rhino.Geometry.Transform tr, Rhino.DocObjects.ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
        {
            List<Guid> gList = new List<Guid>();

            if (mModel.MeshOnly)
            {
                Rhino.Geometry.Mesh mesh = getMesh(MeshBuilder.MeshOption.One);
                if (mesh != null)
                {
                    // Transforms first and scales second, so the scale is taken about the world
                    // origin after placement and not about the local origin.
                    mesh.Transform(tr);
                    mesh.Scale(scale);

                    gList.Add(Rhino.RhinoDoc.ActiveDoc.Objects.AddMesh(mesh, atts));
                }
                return gList;
            }
            return base.AddRhino(product, scale, tr, atts, voids, forcedLayer, ref errorCount);
        }

        internal static IfcFacetedBrep Parse(string strDef)
        {
            IfcFacetedBrep ifcFacetedBrep = new IfcFacetedBrep();
            int pos = 0;
            ParseFields(ifcFacetedBrep, UtilityIFC.Options.Split(strDef), ref pos);
            return ifcFacetedBrep;
        }

        internal static void ParseFields(IfcFacetedBrep brep, List<string> fields, ref int pos)
        {
            IfcManifoldSolidBrep.ReadBrepFields(brep, fields, ref pos);
        }

        internal override string STPData()
        {
            // With mModel.SuppressOutput set this entity writes no text at all, so it is left out of the output.
            if (mModel.SuppressOutput)
            {
                return "";
            }
            return base.STPData();
        }

        /// <summary>
        /// A stored mesh always comes first and is returned as a copy, so callers can change the
        /// result without touching the cache; the built mesh is only tried when mModel.MeshOnly is set.
        /// </summary>
        public override Rhino.Geometry.GeometryBase getGeom(bool precise)
        {
            if (mMesh != null)
            {
                return mMesh.DuplicateMesh();
            }
            if (mModel.MeshOnly)
            {
                Rhino.Geometry.Mesh mesh = getMesh(MeshBuilder.MeshOption.One);
                if (mesh != null)
                {
                    return mesh;
                }
            }
            return base.getGeom(precise);
        }

        /// <summary>
        /// Virtual Method GetBoundingBox of class IfcBrep
        /// </summary>
        /// <param name="accurate">bool: if true accurate bounding box</param>
        /// <returns></returns>
        public override BoundingBox GetBoundingBox(bool accurate)
        {
            // Uses only the first bound of each face, which is taken to be the outer one, so inner
            // loops never widen the box; a face with no bounds would throw.
            List<IfcFace> cfsFaces = ClosedShell.CfsFaces;
            BoundingBox empty = BoundingBox.Empty;

            foreach (var ifcFace in cfsFaces)
            {
                List<IfcFaceBound> bounds = ifcFace.Bounds;

                empty.Union(bounds[0].GetBoundingBox(accurate));
            }

            return empty;
        }

        /// <summary>
        /// Method TransformVertices of class IfcFacetedBrep
        /// </summary>
        /// <param name="xform">Rhino transformation</param>
        internal void TransformVertices(Rhino.Geometry.Transform xform)
        {
            List<IfcFace> cfsFaces = ClosedShell.CfsFaces;
            List<int> ids = new List<int>();
            List<IfcCartesianPoint> points = new List<IfcCartesianPoint>();
            foreach (var ifcFace in cfsFaces)
            {
                List<IfcFaceBound> bounds = ifcFace.Bounds;

                for (int i = 0; i < bounds.Count; i++)
                {
                    IfcPolyloop ifcPolyloop = bounds[i].Bound as IfcPolyloop;
                    if (ifcPolyloop == null)
                    {
                        return;
                    }
                    List<IfcCartesianPoint> loopPoints = ifcPolyloop.Points;

                    foreach (var ifcCartesianPoint in loopPoints)
                    {
                        // Points are told apart by StepId and not by reference, so two objects with
                        // the same StepId are transformed only once.
                        if (!ids.Contains(ifcCartesianPoint.StepId))
                        {
                            ids.Add(ifcCartesianPoint.StepId);
                            points.Add(ifcCartesianPoint);
                        }
                    }
                }
            }
            for (int j = 0; j < points.Count; j++)
            {
                points[j].TransformInPlace(xform);
            }
        }
        #endregion

        #region Object Model
        internal static string FacetedBrepKeyword = "IFCFACETEDBREP";
        #endregion


    }
}
