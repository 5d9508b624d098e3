/*
 * Grasshopper components and data wrappers that bring IFC entities into a definition and draw them
 * in the viewport. Two components build IFC topology: one turns a point into an IfcVertexPoint in
 * GHConstants.ifcModel, and the other joins vertex wrappers into an IfcFace. Each passes the
 * entity ID list it collects to setData. GH_IFCGEntity wraps an STPEntity and casts it to its
 * integer ID or to Rhino geometry. Its cached preview geometry is built on the first draw through
 * the virtual setGeom. The static constructClass factories walk down the IFC type tree to pick a
 * wrapper class, and spatial structure wrappers hand drawing, baking and bounding boxes to the
 * element wrappers they hold.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino;
using Rhino.Geometry;
using Rhino.Display;
using Rhino.DocObjects;
using System.Linq;


using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Component that reads a list of vertex wrappers and outputs one IfcFace wrapper built from
    /// them in input order.
    /// </summary>
    public class ggCreateIFCFace : ggGHComp
    {
        public ggCreateIFCFace()
          : base("Create IFC Face", "IfcFace", "Create an IFC Face", "GG", "IFC")
        {
        }
        public override GH_Exposure Exposure => GH_Exposure.quinary;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // List access delivers all vertices of a branch in a single SolveInstance call, so the
            // face is built from the whole list at once.
            pManager.AddGeometryParameter("vertices", "vertices", "vertices", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Face", "IfcFace", "IFC Face", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            List<GH_IFCVertex> vertices = new List<GH_IFCVertex>();
            // When nothing could be read, the component returns before any output or setData call.
            if (!DA.GetDataList(0, vertices))
            {
                return;
            }
            // This same list instance goes to the IfcFace constructor and afterwards to setData.
            List<int> entityIDs = new List<int>();
            // Faces need at least three vertices, so an input of two vertices gives an error
            // message and no output.
            if (vertices.Count < 3)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "IfcFace needs to have at least three vertices.");
                return;
            }

            // ConvertAll casts each wrapper's Value to IfcVertexPoint. A wrapper holding any other
            // entity type makes the cast throw InvalidCastException.
            DA.SetData(0, new GH_IFCFace(new IfcFace(vertices.ConvertAll(a => ((IfcVertexPoint)a.Value)), entityIDs)));
            setData(entityIDs);
        }

        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this GUID, so it must stay
        /// fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{245c33d6-cd55-4a8d-989a-94ecd1a15018}"); }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources._6175f1f3_0e77_4a98_9143_fd53d4c95b42;
            }
        }
    }
    /// <summary>
    /// Component that wraps one point input as an IfcVertexPoint in the shared
    /// GHConstants.ifcModel.
    /// </summary>
    public class ggCreateIFCVertexPoint : ggGHComp
    {
        public ggCreateIFCVertexPoint()
          : base("Create IFC Vertex", "IfcPoint", "Create an IFC Point", "GG", "IFC")
        {
        }
        public override GH_Exposure Exposure => GH_Exposure.quinary;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Point3d", "Point", "Point3d", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC Point", "IfcPoint", "IFC Point", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            IGH_GeometricGoo a = null;

            if (!DA.GetData(0, ref a))
            {
                return;
            }
            List<int> entityIDs = new List<int>();
            IfcPoint ifcG = null;

            // An input that is already an IFC point wrapper is reused as is, and no new point
            // entity is created. Any other goo that casts to Point3d becomes a new
            // IfcCartesianPoint. Everything else is rejected with an error.
            if (a is GH_IFCPoint)
            {
                ifcG = (IfcPoint)(a as GH_IFCPoint).Value;
            }
            else if (((IGH_Goo)a).CastTo<Point3d>(out Point3d pt))
            {
                // The new point is created in the same model and with the same ID list as the
                // vertex below, so both entities end up in one list for setData.
                ifcG = new IfcCartesianPoint(GHConstants.ifcModel, pt, entityIDs);
            }
            else
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input parameter is not of Point3d type");
                return;
            }
            // The vertex wraps whichever IfcPoint was chosen above.
            DA.SetData(0, new GH_IFCVertex(new IfcVertexPoint(GHConstants.ifcModel, ifcG, entityIDs)));
            setData(entityIDs);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{2ea50730-3a89-43f5-b500-137653f688fa}"); }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources._1df484f6_37b1_4439_ae46_b87f85e73354;
            }
        }
    }
    /// <summary>
    /// Base wrapper for IFC entities. Value holds the STPEntity. The fields below cache preview
    /// geometry built lazily by setGeom and read by the draw, cast and bounding box members.
    /// </summary>
    public class GH_IFCGEntity : GH_GeometricGoo<STPEntity>, IGH_BakeAwareData, IGH_PreviewData, IGH_IFCEntity
    {
        internal Mesh mMesh;
        internal Brep mBrep;
        /// <summary>
        /// Starts as Point3d.Unset. DrawVPWires draws it when no brep, mesh or curve was found.
        /// </summary>
        internal Point3d mPt = Point3d.Unset;
        internal Curve mCurve;

        /// <summary>
        /// Set to true by GH_IFCProduct.setGeom only on the Quality path.
        /// </summary>
        internal bool mHasGeometry;
        /// <summary>
        /// Guards setGeom. While it is false, each draw call tries to build the geometry.
        /// </summary>
        internal bool mGeometryLoaded;

        // Other names of the fields above, used by the subclasses.
        internal Mesh _mesh { get { return mMesh; } set { mMesh = value; } }
        internal Curve _crv { get { return mCurve; } set { mCurve = value; } }
        internal Point3d _centre { get { return mPt; } set { mPt = value; } }
        internal bool _isUnifiedGeom { get { return mHasGeometry; } set { mHasGeometry = value; } }
        internal Curve mCrv { get { return mCurve; } set { mCurve = value; } }
        internal Curve curve { get { return mCurve; } set { mCurve = value; } }
        internal Mesh mesh { get { return mMesh; } set { mMesh = value; } }
        internal Brep solid { get { return mBrep; } set { mBrep = value; } }
        internal Point3d location { get { return mPt; } set { mPt = value; } }
        internal bool geometryReady { get { return mGeometryLoaded; } set { mGeometryLoaded = value; } }
        internal bool geometryLoaded { get { return mGeometryLoaded; } set { mGeometryLoaded = value; } }

        /// <summary>
        /// Cached box for GH_IFCProduct.CalculateBoundingBox. Unset is invalid, so the first call
        /// computes the box.
        /// </summary>
        public BoundingBox mBB = BoundingBox.Unset;

        public GH_IFCGEntity()
        { }
        /// <summary>
        /// Only the wrapped entity is passed on. Cached geometry, mBB and the flags start empty, so
        /// a copy rebuilds its preview on its own first draw.
        /// </summary>
        public GH_IFCGEntity(GH_IFCGEntity ic)
            : base(ic.Value)
        {

        }
        internal GH_IFCGEntity(STPEntity ic)
           : base(ic)
        {

        }
        /// <summary>
        /// No-op in the base class. GH_IFCProduct overrides it to fill the geometry fields.
        /// </summary>
        internal virtual void setGeom(MeshGenerator.MeshQuality meshSettings)
        {
        }
        public STPEntity StpEntity
        {
            get { return Value; }
        }
        /// <summary>
        /// IsAssignableFrom tests whether Q is the listed type or a base of it, and the checks run
        /// top to bottom. A request for object therefore matches the first test and returns a
        /// GH_Integer holding the ID. All four integer cases return Value._ID.
        /// </summary>
        public override bool CastTo<Q>(ref Q target)
        {
            if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_gh_int))
            {
                object output = new GH_Integer(Value._ID);
                target = (Q)output;
                return true;
            }
            else if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_int16))
            {
                // Convert.ToInt16 throws OverflowException for an ID above 32767.
                object output = System.Convert.ToInt16(Value._ID);
                target = (Q)output;
                return true;
            }
            else if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_int32))
            {
                object output = Value._ID;
                target = (Q)output;
                return true;
            }
            else if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_int64))
            {
                object output = System.Convert.ToInt64(Value._ID);
                target = (Q)output;
                return true;
            }
            else if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_gh_curve))
            {
                // mCurve is filled during setGeom. While it is null, this branch falls through to
                // the later checks instead of returning false.
                if (mCurve != null)
                {
                    object output = new GH_Curve(mCurve.DuplicateCurve());
                    target = (Q)output;
                    return true;
                }
            }
            // These are plain if statements, not else-if, so a target that matched a curve type
            // but found no curve still reaches the brep and mesh tests.
            if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_rc_curve))
            {
                if (mCurve != null)
                {
                    object output = mCurve.DuplicateCurve();
                    target = (Q)output;
                    return true;
                }
            }
            if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_gh_brep))
            {
                // GetBrep is virtual. The base returns null, so only subclasses that override it
                // succeed here, and each cast asks for the brep again instead of reading mBrep.
                Brep brepB = GetBrep();
                if (brepB != null)
                {
                    object output = new GH_Brep(brepB);
                    target = (Q)output;
                    return true;
                }
            }
            if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_rc_brep))
            {
                Brep brepB = GetBrep();
                if (brepB != null)
                {
                    object output = brepB;
                    target = (Q)output;
                    return true;
                }
            }
            if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_gh_mesh))
            {
                Mesh mesh = GetMesh();
                if (mesh != null)
                {
                    object output = new GH_Mesh(mesh);
                    target = (Q)output;
                    return true;
                }
            }
            if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_rc_mesh))
            {
                Mesh mesh = GetMesh();
                if (mesh != null)
                {
                    object output = mesh;
                    target = (Q)output;
                    return true;
                }
            }

            // Targets that none of the branches handled fall back to the Grasshopper base
            // conversion.
            return base.CastTo<Q>(ref target);
        }
        /// <summary>
        /// Rejects every source, so these wrappers come only from the constructors and factories,
        /// not from automatic conversion.
        /// </summary>
        public override bool CastFrom(object source)
        {
            return false;
        }
        internal virtual Brep GetBrep()
        {
            return null;
        }
        internal virtual Mesh GetMesh()
        {
            return null;
        }
        public override IGH_Goo Duplicate()
        {
            return new GH_IFCGEntity(this);
        }
        public override bool IsValid
        {
            get { return true; }
        }
        public override string TypeDescription
        {
            get
            {
                // A wrapper built by the parameterless constructor has a null Value, so the type
                // name falls back to a fixed text.
                if (Value == null) return "IFC Entity";
                return Value.KeyWord;
            }
        }
        public override string TypeName
        {
            get
            {
                if (Value == null) return "IFC Entity";
                return Value.KeyWord;
            }
        }
        /// <summary>
        /// Serialisation stores nothing and reports success.
        /// </summary>
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }
        public override string ToString()
        {
            if (Value == null) return "Null IFC Entity";
            return Value.ToString();
        }
        /// <summary>
        /// The clipping box comes from the virtual CalculateBoundingBox, so product wrappers use
        /// their cached mBB.
        /// </summary>
        BoundingBox IGH_PreviewData.ClippingBox
        {
            get
            {
                return CalculateBoundingBox();
            }
        }

        void IGH_PreviewData.DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
            DrawVPMeshes(args);
        }

        void IGH_PreviewData.DrawViewportWires(GH_PreviewWireArgs args)
        {
            DrawVPWires(args);
        }
        public virtual bool BakeGeometry(RhinoDoc doc, ObjectAttributes att, out Guid obj_guid)
        {
            obj_guid = Guid.Empty;
            return false;
        }
        public override IGH_GeometricGoo DuplicateGeometry()
        {
            return new GH_IFCGEntity(this);
        }
        /// <summary>
        /// Transform and Morph return null instead of a moved copy of the entity.
        /// </summary>
        public override IGH_GeometricGoo Transform(Transform xform)
        {
            return null;
        }
        public override IGH_GeometricGoo Morph(SpaceMorph xMorph)
        {
            return null;
        }
        public override bool LoadGeometry()
        {
            return false;
        }

        public override bool LoadGeometry(RhinoDoc doc)
        {
            return false;
        }

        /// <summary>
        /// Reports loaded even before setGeom has run. It does not read mGeometryLoaded.
        /// </summary>
        public override bool IsGeometryLoaded => true;

        public override bool IsReferencedGeometry => false;

        public override Guid ReferenceID { get { return Guid.Empty; } set { } }

        /// <summary>
        /// The quality is read when a draw first triggers setGeom. Changing the display setting
        /// later does not rebuild a wrapper whose flag is already set.
        /// </summary>
        internal virtual MeshGenerator.MeshQuality MeshSettings
        {
            get
            {
                // FullMesh on MeshDisplaySettings.Global picks Quality. Anything else gives Jagged, which in
                // GH_IFCProduct.setGeom skips the first Brep attempt.
                if (MeshDisplaySettings.Global.FullMesh) return MeshGenerator.MeshQuality.Quality;
                return MeshGenerator.MeshQuality.Jagged;
            }
        }

        public override BoundingBox GetBoundingBox(Transform tr)
        {
            return CalculateBoundingBox(tr);
        }
        /// <summary>
        /// The base box covers only mMesh, so a wrapper with just a brep, curve or point gives
        /// BoundingBox.Empty.
        /// </summary>
        public virtual BoundingBox CalculateBoundingBox()
        {
            if (mMesh == null) return BoundingBox.Empty;
            return mMesh.GetBoundingBox(false);
        }
        public virtual BoundingBox CalculateBoundingBox(Transform tr)
        {
            // BoundingBox is a struct, so transforming it changes only this local copy and never
            // the cached box.
            BoundingBox bb = CalculateBoundingBox();
            bb.Transform(tr);
            return bb;
        }
        public override BoundingBox Boundingbox { get { return CalculateBoundingBox(); } }

        internal virtual void DrawVPMeshes(GH_PreviewMeshArgs args)
        {
            // Geometry is rebuilt only while this flag is
            // false. GH_IFCProduct.setGeom sets it to true before any work, so a product builds
            // its preview geometry once per wrapper, on the first draw. The base setGeom is empty,
            // so for other types this call does nothing.
            if (!mGeometryLoaded)
            {
                setGeom(MeshSettings);
            }
            
            // This return comes after setGeom, so geometry is still built when the first draw
            // happens in a non-shaded view.
            if (!args.Pipeline.SupportsShading) return;
            // Shaded drawing prefers the mesh over the brep, and the pipeline gets duplicates
            // rather than the cached objects.
            if (mMesh != null)
            {
                var mesh = mMesh.DuplicateMesh();
                args.Pipeline.DrawMeshShaded(mesh, args.Material);
            }
            else if (mBrep != null)
            {
                var brep = mBrep.DuplicateBrep();
                args.Pipeline.DrawBrepShaded(brep, args.Material);
            }
        }

        /// <summary>
        /// Wire drawing tries brep, mesh, curve and then the point, which is a different order from
        /// the shaded draw, where the mesh comes first.
        /// </summary>
        internal virtual void DrawVPWires(GH_PreviewWireArgs args)
        {
            if (!mGeometryLoaded)
            {
                setGeom(MeshSettings);
            }
            
            if (mBrep != null)
            {
                var brep = mBrep.DuplicateBrep();
                args.Pipeline.DrawBrepWires(brep, args.Color);
            }
            else if (mMesh != null)
            {
                var mesh = mMesh.DuplicateMesh();
                args.Pipeline.DrawMeshWires(mesh, args.Color);
            }
            else if (mCurve != null)
            {
                var curve = mCurve.DuplicateCurve();
                args.Pipeline.DrawCurve(curve, args.Color);
            }
            else
            {
                var point = mPt;
                args.Pipeline.DrawPoint(point, PointStyle.X, 5, args.Color);
            }
        }
    }
    /// <summary>
    /// Marker subclass with no behaviour of its own. It only narrows the constructors to IfcRoot.
    /// </summary>
    public class GH_IFCRoot : GH_IFCGEntity
    {
        public GH_IFCRoot() : base() { }
        internal GH_IFCRoot(IfcRoot ic) : base(ic) { }
        internal GH_IFCRoot(GH_IFCRoot ic) : this((IfcRoot)ic.Value) { }
    }
    public class GH_IFCObjectDefinition : GH_IFCRoot
    {
        public GH_IFCObjectDefinition() : base() { }
        internal GH_IFCObjectDefinition(IfcObjectDefinition ic) : base(ic) { }
        internal GH_IFCObjectDefinition(GH_IFCObjectDefinition ic) : this((IfcObjectDefinition)ic.Value) { }

        // Another name of constructClass.
        internal static GH_IFCObjectDefinition newGoo(IfcObjectDefinition ic) { return constructClass(ic); }

        /// <summary>
        /// First match wins. A context gets its own wrapper, objects go on to
        /// GH_IFCObject.constructClass, type objects get GH_IFCTypeObject, and anything else
        /// becomes a plain GH_IFCObjectDefinition. A null input gives null.
        /// </summary>
        internal static GH_IFCObjectDefinition constructClass(IfcObjectDefinition ic)
        {
            if (ic == null) return null;
            var ict = ic as IfcContext;
            if (ict != null) return new GH_IFCContext(ict);

            var ico = ic as IfcObject;
            if (ico != null) return GH_IFCObject.constructClass(ico);

            var ity = ic as IfcTypeObject;
            if (ity != null) return new GH_IFCTypeObject(ity);

            return new GH_IFCObjectDefinition(ic);
        }
    }
    public class GH_IFCObject : GH_IFCObjectDefinition
    {
        public GH_IFCObject() : base() { }
        internal GH_IFCObject(IfcObject ic) : base(ic) { }
        internal GH_IFCObject(GH_IFCObject ic) : this((IfcObject)ic.Value) { }

        /// <summary>
        /// Checked in the order control, group, process, product. Products are handed to
        /// GH_IFCProduct.constructClass for further narrowing.
        /// </summary>
        internal static GH_IFCObject constructClass(IfcObject ic)
        {
            if (ic == null) return null;
            var ict = ic as IfcControl;
            if (ict != null) return new GH_IFCControl(ict);

            var igr = ic as IfcGroup;
            if (igr != null) return new GH_IFCGroup(igr);

            var ipr = ic as IfcProcess;
            if (ipr != null) return new GH_IFCProcess(ipr);

            var ipd = ic as IfcProduct;
            if (ipd != null) return GH_IFCProduct.constructClass(ipd);

            return new GH_IFCObject(ic);
        }
    }
    public class GH_IFCProduct : GH_IFCObject
    {
        public GH_IFCProduct() : base() { }
        internal GH_IFCProduct(IfcProduct ic) : base(ic) { }
        internal GH_IFCProduct(GH_IFCProduct ic) : this((IfcProduct)ic.Value) { }

        // Another name of constructClass.
        internal static GH_IFCProduct newGoo(IfcProduct ifcProduct) { return constructClass(ifcProduct); }

        /// <summary>
        /// For example, an IfcBuildingElement passes the IfcElement test and then goes to
        /// GH_IFCBuildingElement.constructClass. An IfcElement of another kind becomes
        /// GH_IFCElement, and any other product becomes GH_IFCProduct.
        /// </summary>
        internal static GH_IFCProduct constructClass(IfcProduct ifcProduct)
        {
            if (ifcProduct == null) return null;


            var rep = ifcProduct.Representation as IfcProductDefinitionShape;
            if (rep != null)
            {
                var reps = rep.Representations;
                List<GH_IFCRepresentationItem> gh_IFCReps = new List<GH_IFCRepresentationItem>();
                foreach (var r in reps)
                {
                    var ril = r.Items;
                    if (ril != null)
                    {
                        for (int j = 0; j < ril.Count; j++)
                        {
                            gh_IFCReps.Add(new GH_IFCRepresentationItem( ril[j]));
                        }
                    }
                }
            }

            var elm = ifcProduct as IfcElement;
            if (elm != null)
            {
                var bel = ifcProduct as IfcBuildingElement;
                if (bel != null)
                {
                    return GH_IFCBuildingElement.constructClass(bel);
                }
                return new GH_IFCElement(elm);
            }
            return new GH_IFCProduct(ifcProduct);
        }
        /// <summary>
        /// Copies share the wrapped product, but cached geometry and mBB are not carried over.
        /// </summary>
        public override IGH_GeometricGoo DuplicateGeometry()
        {
            return new GH_IFCProduct(this);
        }
        public override IGH_Goo Duplicate()
        {
            return new GH_IFCProduct(this);
        }
        public override bool IsValid
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Registers the product at scale 1.0 on the layer at att.LayerIndex, which is looked up in
        /// RhinoDoc.ActiveDoc. The first returned GUID is reported, and a null or empty result
        /// gives false.
        /// </summary>
        public override bool BakeGeometry(RhinoDoc doc, ObjectAttributes att, out Guid obj_guid)
        {
            obj_guid = Guid.Empty;
            IfcProduct ifcProduct = Value as IfcProduct;
            // Passed by ref to Register, starting from zero.
            int entityID = 0;
            var guids = ifcProduct.Register(1.0, Rhino.RhinoDoc.ActiveDoc.Layers[att.LayerIndex], false, ref entityID);

            if (guids != null)
            {
                if (guids.Count > 0)
                {
                    obj_guid = guids[0];
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Once computed, a valid box is returned from mBB without asking the product again. An
        /// invalid result is stored but recomputed on the next call, and a Value that is not an
        /// IfcProduct leaves the box Unset.
        /// </summary>
        public override BoundingBox CalculateBoundingBox()
        {
            if (mBB.IsValid) return mBB;

            var el = Value as IfcProduct;
            if (el != null)
               mBB = el.GetBoundingBox(false);
            return mBB;
        }

        internal override Brep GetBrep()
        {
            // Builds a new brep with both flags true on each call. It does not use the cached
            // mBrep.
            return (Value as IfcProduct).getBrep(true, true);
        }

        /// <summary>
        /// The flag is set before any work, so a failure caught below still counts as loaded, and
        /// the geometry is not retried.
        /// </summary>
        internal override void setGeom(MeshGenerator.MeshQuality meshSettings)
        {
            mGeometryLoaded = true;

            try
            {
                var el = Value as IfcProduct;
                // Order of preference. With Quality, a Brep is tried first. Next comes a mesh at
                // the given quality, then a Brep with full quality only when Quality was asked
                // for. Last come the raw geometry items from GetGeometries. The first step that gives a
                // non-null result ends the search.
                if (meshSettings == MeshGenerator.MeshQuality.Quality)
                {
                    // mHasGeometry is set to true only on this path, even when the brep attempt
                    // below returns null.
                    mHasGeometry = true;
                    mBrep = el.getBrep(true, true);
                    if (mBrep != null) return;
                }

                // Get the mesh geometry
                mMesh = el.getMesh(true, (MeshBuilder.MeshOption)meshSettings);
                if (mMesh != null) return;

                // With Quality, this repeats the first brep call with the same arguments. With
                // Jagged, it asks for a brep with the second flag false.
                mBrep = el.getBrep(true, meshSettings == MeshGenerator.MeshQuality.Quality);
                if (mBrep != null) return;

                var geom = el.GetGeometries(true);
                if (geom == null) return;

                // Each match overwrites the field of its kind, so only the last brep, mesh, curve
                // or point survives. For example, items [brep A, extrusion B] leave mBrep equal to
                // B converted to a brep. Extrusions are converted because the brep branches of the
                // draw code handle only Brep.
                foreach (var g in geom)
                {
                    var extr = g as Extrusion;
                    if (extr != null)
                    {
                        mBrep = extr.ToBrep();
                        continue;
                    }
                    var brep = g as Brep;
                    if (brep != null)
                    {
                        mBrep = brep;
                        continue;
                    }
                    var mesh = g as Mesh;
                    if (mesh != null)
                    {
                        mMesh = mesh;
                        continue;
                    }

                    var cv = g as Curve;
                    if (cv != null)
                    {
                        mCurve = cv;
                        continue;
                    }

                    var point = g as Point;
                    if (point != null)
                    {
                        mPt = point.Location;
                        continue;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
    /// <summary>
    /// Narrows GH_IFCProduct to IfcSpatialElement and adds no behaviour.
    /// </summary>
    public class GH_IFCSpatialElement : GH_IFCProduct
    {
        public GH_IFCSpatialElement() : base() { }
        internal GH_IFCSpatialElement(GH_IFCSpatialElement ic) : base((IfcSpatialElement)ic.Value) { }
        internal GH_IFCSpatialElement(IfcSpatialElement ic) : base(ic) { }
    }

    /// <summary>
    /// Spatial container whose preview, baking and boxes come only from the element wrappers added
    /// to mElements, not from its own product geometry.
    /// </summary>
    public class GH_IFCSpatialStructureElement : GH_IFCSpatialElement
    {
        public GH_IFCSpatialStructureElement() : base() { }
        /// <summary>
        /// Only Value is passed on, so mElements of the source is not copied and the copy starts
        /// with an empty list.
        /// </summary>
        internal GH_IFCSpatialStructureElement(GH_IFCSpatialStructureElement ic) : base((IfcSpatialElement)ic.Value) { }
        internal GH_IFCSpatialStructureElement(IfcSpatialStructureElement ic) : base(ic) { }
        /// <summary>
        /// Elements are kept in insertion order, and adding one twice draws and bakes it twice.
        /// </summary>
        internal List<GH_IFCElement> mElements = new List<GH_IFCElement>();
        internal void AddElm(GH_IFCElement elm)
        {
            mElements.Add(elm);
        }
        // Other names of AddElm.
        internal void addIfcProduct(GH_IFCElement elm) { AddElm(elm); }
        internal void AddRelContainedInSpatialStructure(GH_IFCElement elm) { AddElm(elm); }
        internal void AddElement(GH_IFCElement elm) { AddElm(elm); }
        internal void AddIFCObject(GH_IFCElement elm) { AddElm(elm); }
        internal void SetSpatialStructureElement(GH_IFCElement elm) { AddElm(elm); }
        internal void RemoveElm(GH_IFCElement elm)
        {
            // List.Remove drops only the first matching entry and does nothing when the element is
            // absent.
            mElements.Remove(elm);
        }

        public override IGH_Goo Duplicate()
        {
            return new GH_IFCSpatialStructureElement(this);
        }

        /// <summary>
        /// Draws each held element, so an empty container draws nothing and never calls setGeom for
        /// itself.
        /// </summary>
        internal override void DrawVPMeshes(GH_PreviewMeshArgs args)
        {
            for (int i = 0; i < mElements.Count; i++)
            {
                var elm = mElements[i];
                elm.DrawVPMeshes(args);
            }
        }

        internal override void DrawVPWires(GH_PreviewWireArgs args)
        {
            for (int i = 0; i < mElements.Count; i++)
            {
                var elm = mElements[i];
                elm.DrawVPWires(args);
            }
        }
        /// <summary>
        /// Each element is baked in turn. obj_guid ends with whatever the last element's bake set,
        /// and true is returned even when the list is empty or every bake failed.
        /// </summary>
        public override bool BakeGeometry(RhinoDoc doc, ObjectAttributes att, out Guid obj_guid)
        {
            obj_guid = Guid.Empty;

            for (int i = 0; i < mElements.Count; i++)
            {
                if (mElements[i].BakeGeometry(doc, att, out obj_guid)) continue;
            }
            return true;
        }
        /// <summary>
        /// Union with the starting Empty box takes the first child box as it is, and later children
        /// widen it. An empty list gives Empty.
        /// </summary>
        public override BoundingBox GetBoundingBox(Transform xform)
        {
            if (mElements.Count > 0)
            {
                var bb = BoundingBox.Empty;
                for (int i = 0; i < mElements.Count; i++)
                {
                    bb.Union(mElements[i].GetBoundingBox(xform));
                }
                return bb;
            }
            return BoundingBox.Empty;
        }
        public override IGH_GeometricGoo DuplicateGeometry()
        {
            return new GH_IFCSpatialStructureElement(this);
        }

        /// <summary>
        /// Same union over the untransformed child boxes, but an empty list gives Unset here
        /// instead of Empty.
        /// </summary>
        public override BoundingBox CalculateBoundingBox()
        {
            if (mElements.Count > 0)
            {
                var bb = BoundingBox.Empty;
                for (int i = 0; i < mElements.Count; i++)
                {
                    bb.Union(mElements[i].Boundingbox);
                }
                return bb;
            }
            return BoundingBox.Unset;
        }
    }

}
