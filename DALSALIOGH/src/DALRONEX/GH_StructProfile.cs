/*
 * Wraps an IStructProfile as Grasshopper geometric goo. The IStructProfile constructor turns the
 * profile once into three cached shapes: a Brep from its Face method, a mesh of that Brep, and a
 * curve from its Profile method. Both use the active Rhino document's absolute tolerance and the
 * centroid insert point. Bounding boxes, casts and viewport preview all read only those cached
 * fields. Each prefers the Brep and falls back to the curve, so a profile that yields no face
 * still shows and casts through its curve.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using DALSALIO.Structure.Props;

namespace DALRONEX
{
    public class GH_StructProfile : GH_GeometricGoo<IStructProfile>, IGH_BakeAwareData, IGH_PreviewData
    {
        /// <summary>
        /// Cached geometry, filled only by the IStructProfile constructor; after the parameterless
        /// constructor all three stay null, so the bounding box is Unset and preview draws nothing.
        /// </summary>
        public Curve mCurve;
        public Brep mBrep;
        public Mesh mMesh;

        public GH_StructProfile()
        {
        }

        public GH_StructProfile(IStructProfile v)
            :base(v)
        {
            // The face and the curve are both placed at the centroid and use the active document's
            // tolerance, so they line up with each other.
            mBrep = v.Face(Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, InsertPoint.CENTROID, true);
            if (mBrep != null)
                mMesh = Mesh.CreateFromBrep(mBrep, MeshingParameters.Minimal)[0];
            mCurve = v.Profile(Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, InsertPoint.CENTROID, true);
        }

        /// <summary>
        /// Rebuilds the cached geometry from the wrapped value rather than copying the other
        /// instance's fields, so every duplicate recomputes its face, mesh and curve.
        /// </summary>
        public GH_StructProfile(GH_StructProfile v)
            :this(v.Value)
        {
        }

        /// <summary>
        /// Works on a duplicate when the transform is valid, so the cached geometry is never moved
        /// and the transformed box is computed accurately; otherwise it returns the quick box of
        /// the untransformed Brep or curve.
        /// </summary>
        public override BoundingBox GetBoundingBox(Transform xform)
        {
            if (mBrep != null)
            {
                if (xform.IsValid)
                {
                    Brep tbrep = mBrep.DuplicateBrep();
                    tbrep.Transform(xform);
                    return tbrep.GetBoundingBox(true);
                }

                return mBrep.GetBoundingBox(false);
            }

            if (mCurve != null)
            {
                if (xform.IsValid)
                {
                    Curve tcv = mCurve.DuplicateCurve();
                    tcv.Transform(xform);
                    return tcv.GetBoundingBox(true);
                }

                return mCurve.GetBoundingBox(false);
            }

            // Reached only when neither a Brep nor a curve was cached.
            return BoundingBox.Unset;
        }

        public override IGH_GeometricGoo DuplicateGeometry()
        {
            return new GH_StructProfile(this);
        }

        public override IGH_GeometricGoo Transform(Transform xform)
        {
            return null;
        }

        public override IGH_GeometricGoo Morph(SpaceMorph xMorph)
        {
            return null;
        }

        public override bool LoadGeometry() { return false; }

        public override bool LoadGeometry(Rhino.RhinoDoc doc)
        {
            return false;
        }

        public BoundingBox CalculateBoundingBox()
        {
            return Boundingbox;
        }

        public override BoundingBox Boundingbox
        {
            // Transform.Unset is not valid, so this takes the untransformed branch of
            // GetBoundingBox.
            get { return GetBoundingBox(Rhino.Geometry.Transform.Unset); }
        }

        public override bool IsGeometryLoaded
        {
            get { return true; }
        }

        public override bool IsReferencedGeometry
        {
            get { return false; }
        }

        public override Guid ReferenceID
        {
            get { return Guid.Empty; }
            set { }
        }

        public override bool CastFrom(object source)
        {
            return false;
        }

        /// <summary>
        /// Tests whether T can hold the offered type, so broad targets also match: with a Brep
        /// cached, T = IGH_GeometricGoo gets a GH_Brep from the first test. Every success hands out
        /// a duplicate, so callers cannot change the cached geometry. A curve target with a Brep
        /// cached fails both Brep tests and falls through to the curve block.
        /// </summary>
        public override bool CastTo<T>(out T target)
        {
            if (mBrep != null)
            {
                if (typeof(T).IsAssignableFrom(GH_TypeLib.t_gh_brep))
                {
                    var ghBrep = new GH_Brep(mBrep.DuplicateBrep());
                    target = (T)(object)ghBrep;
                    return true;
                }

                if (typeof(T).IsAssignableFrom(GH_TypeLib.t_rc_brep))
                {
                    target = (T)(object)mBrep.DuplicateBrep();
                    return true;
                }
            }

            if (mCurve != null)
            {
                if (typeof(T).IsAssignableFrom(GH_TypeLib.t_gh_curve))
                {
                    var ghCurve = new GH_Curve(mCurve.DuplicateCurve());
                    target = (T)(object)ghCurve;
                    return true;
                }

                if (typeof(T).IsAssignableFrom(GH_TypeLib.t_rc_curve))
                {
                    target = (T)(object)mCurve.DuplicateCurve();
                    return true;
                }
            }

            // No cached shape fits T.
            target = default(T);
            return false;
        }

        public override IGH_Goo Duplicate()
        {
            return new GH_StructProfile(this);
        }

        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeDescription
        {
            // Builds the text from Value.ToString(), so it needs a wrapped value.
            get { return "GeGL profile geometry property " + Value.ToString(); }
        }

        public override string TypeName
        {
            get { return "GeGL profile geometry property " + Value.ToString(); }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        public virtual bool BakeGeometry(Rhino.RhinoDoc doc, Rhino.DocObjects.ObjectAttributes att, out Guid obj_guid)
        {
            obj_guid = Guid.Empty;
            return false;
        }

        public override string ToString()
        {
            // An empty goo prints as an empty string.
            if (Value != null)
            {
                return Value.ToString();
            }

            return "";
        }

        BoundingBox IGH_PreviewData.ClippingBox
        {
            get { return Boundingbox; }
        }

        void IGH_PreviewData.DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
            if (mMesh != null)
            {
                // Only the first mesh of the face is shaded; a profile with no face shows wires
                // only.
                args.Pipeline.DrawMeshShaded(mMesh, args.Material);
            }
        }

        void IGH_PreviewData.DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (mBrep != null)
            {
                // Returns after the Brep edges so the profile curve is not drawn on top of them.
                args.Pipeline.DrawBrepWires(mBrep, args.Color);
                return;
            }

            if (mCurve != null)
            {
                args.Pipeline.DrawCurve(mCurve, args.Color);
            }
        }
    }
}
