using System;
using System.Collections.Generic;
using Grasshopper.Kernel;

using Rhino.Geometry;


using DALSALIO.IFC;
using DALSALIO.Properties;
using Grasshopper.Kernel.Types;
using Rhino;
using System.Linq;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSlabStandardCaseSS : ggCreateIFCElementGeneric
    {
        public ggCreateIFCSlabStandardCaseSS()
          : base("prireVik Slab :: SlabStandardCase", "IfcSlabSC", "Create IFC SlabStandardCase", Global_Cs.CategoryIfc, Global_Cs.SubCategory7 + " 02")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcProduct", "IFC", "An host IFC element on which to create new elements\r\n(leave empty for new material id)", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcElem", "Elem", "Позволяет конкретизировать информативные параметры элемента\r\n(do not connect this parameter for empty params)", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcSlabType", "Type", "Этот элемент внедряет свойства SlabElementedCase в элемент", GH_ParamAccess.item);
            pManager.AddNumberParameter("Thickness", "Thick", "(do not connect this parameter for default thickness)", GH_ParamAccess.item, 0.0);
            pManager.AddBooleanParameter("IsGrounded", "Grnd", "Является ли плита полуметалической", GH_ParamAccess.item, false);
            pManager.AddGeometryParameter("Curve", "Curve", "Плита SlabStandardCase создается на базе этого сплайна", GH_ParamAccess.item);
            pManager.AddPlaneParameter("Adjacency Planes", "Adj", "Плос-ти примыкания (можно не подключать)", GH_ParamAccess.list);
            pManager[1].Optional = pManager[6].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcSlabStandardCase", "IFC", "IfcSlabStandardCase", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object is used to retrieve from inputs and store in outputs.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // 0) Basics..    
            base.SolveInstance(DA);
            // 1) Declare placeholder variables.
            GH_IFCProduct ifcHost = null;
            GH_IFCElemParams ip = new GH_IFCElemParams();
            GH_IFCSlabType ifcST = null;
            GH_Number h0 = new GH_Number(0.0);
            GH_Boolean isGn = new GH_Boolean(false);
            IGH_GeometricGoo geoGoo = null;

            //  Retrieve data.
            DA.GetData(0, ref ifcHost);
            // When no element parameters arrive, only GlobalId is filled, from getGuid(""); the
            // Name, Description, ObjectType and Tag values read below are whatever a fresh GH_IFCElemParams holds.
            if (!DA.GetData(1, ref ip))
                ip.Value.GlobalId = getGuid("");
            if (!DA.GetData(2, ref ifcST))
                return;
            DA.GetData(3, ref h0);
            DA.GetData(4, ref isGn);

            List<int> entityIds = new List<int>();

            // Both the geometry and a host are required to build anything. If either is missing
            // the component finishes with no output and no runtime message, even though the host
            // input's description suggests it may be left empty.
            if (DA.GetData(5, ref geoGoo) && ifcHost != null)
            {
                List<GH_Plane> adj_planes = new List<GH_Plane>();
                List<Plane> adjPlnsUnref = null;
                // A null list, not an empty one, reaches the constructor when no adjacency planes
                // are connected, so the slab can tell "none given" apart from "given but empty".
                if (DA.GetDataList(6, adj_planes))
                {
                    adjPlnsUnref = new List<Plane>(adj_planes.Count);
                    for (int i = 0; i < adj_planes.Count; ++i)
                    {
                        // Each plane is rebuilt from its origin, X axis and Y axis instead of
                        // reusing the incoming value. The normal is therefore recomputed from the
                        // two axes.
                        adjPlnsUnref.Add(new Plane
                            (adj_planes[i].Value.Origin, adj_planes[i].Value.XAxis, adj_planes[i].Value.YAxis));
                    }
                }

                // A brep is tried before a curve. Geometry that can cast to both is built as a
                // solid slab and never reaches the closed-and-planar curve check.
                if (((IGH_Goo)geoGoo).CastTo<Brep>(out Brep slabBrep))  // case: brep
                {
                    // The brep overload takes the model absolute tolerance explicitly; the curve
                    // overload below does not.
                    IfcSlabStandardCase ifcIfcSS = new IfcSlabStandardCase
                           ((IfcProduct)ifcHost.Value, (IfcSlabType)ifcST.Value, slabBrep, h0.Value, isGn.Value, adjPlnsUnref,
                               RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, entityIds)
                    {
                        GlobalId = ip.Value.GlobalId,
                        Name = ip.Value.Name,
                        Description = ip.Value.Description,
                        ObjectType = ip.Value.ObjectType,
                        Tag = ip.Value.Tag
                    };
                    // The collected entity ids are recorded before the output is set.
                    setData(entityIds);

                    GH_IFCSlab ifcS = new GH_IFCSlab(ifcIfcSS);
                    DA.SetData(0, ifcS);
                }
                else
                if (((IGH_Goo)geoGoo).CastTo<Curve>(out Curve curv))    // case: crv
                {
                    // The curve is copied before validation and construction, so the input curve
                    // owned by Grasshopper is never handed to the slab.
                    Curve srfCrv = curv.DuplicateCurve();
                    // A slab outline must be both closed and planar within the model absolute
                    // tolerance; an open or non-planar curve stops with an error and no output.
                    if (!srfCrv.IsClosed || !srfCrv.IsPlanar(RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, Resources.Crv_Closd0_Pla0);
                        return;
                    }

                    IfcSlabStandardCase ifcIfcSS = new IfcSlabStandardCase
                        ((IfcProduct)ifcHost.Value, (IfcSlabType)ifcST.Value, srfCrv, h0.Value, isGn.Value, adjPlnsUnref, entityIds)
                    {
                        GlobalId = ip.Value.GlobalId,
                        Name = ip.Value.Name,
                        Description = ip.Value.Description,
                        ObjectType = ip.Value.ObjectType,
                        Tag = ip.Value.Tag
                    };
                    if (ifcIfcSS != null)
                    {
                        GH_IFCSlab ifcSlab = new GH_IFCSlab(ifcIfcSS);
                        setData(entityIds);

                        DA.SetData(0, ifcSlab);
                    }
                }
            }
        }
        public override Guid ComponentGuid => new Guid("CD939EC0-ADBD-4321-A0EE-C6E7A82B5EA2");

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Resources.qdm;
    }

    public class ggCreateIFCWallStandardCase : ggCreateIFCElementGeneric
    {
        public ggCreateIFCWallStandardCase()
          : base("prireVik Wall :: WallStandardCase", "IfcWallSC", "Create IFC WallStandardCase", Global_Cs.CategoryIfc, Global_Cs.SubCategory7 + " 02")
        {
        }

        public override GH_Exposure Exposure =>
        GH_Exposure.primary;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcProduct", "IFC", "Ifc хост", GH_ParamAccess.item);        // 0
            pManager.AddGenericParameter("IfcElem", "Elem", "Позволяет конкретизировать информативные параметры элемента\r\n(do not connect this parameter for empty params)", GH_ParamAccess.item);   // 1
            pManager.AddGenericParameter("IfcWallType", "Type", "", GH_ParamAccess.item);                // 2
            pManager.AddNumberParameter("Thickness", "Thick", "", GH_ParamAccess.item, 0.0);                  // 3
            pManager.AddBooleanParameter("IsExternal", "Ext", "", GH_ParamAccess.item, false);                  // 4
            pManager.AddCurveParameter("Curve", "Curve", "", GH_ParamAccess.item);                       // 5
            pManager.AddNumberParameter("Height", "Height", "(установить высоту для неплоских стен)", GH_ParamAccess.item);             // 6
            pManager.AddPlaneParameter("Adjacency Planes", "Adj", "Плос-ти примыкания (можно не подключать)", GH_ParamAccess.list);                      // 7
            pManager[1].Optional = pManager[7].Optional = pManager[6].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Wall", "WALL", "Wall", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object is used to retrieve from inputs and store in outputs.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // 0) Basics..
            base.SolveInstance(DA);

            // 1) Declare placeholder variables.
            Curve curve = null;
            // Unlike the slab and plate components, the wall requires a host; a missing host ends
            // the solve before any other input is read.
            GH_IFCProduct ifcHost = null;

            // 2) Retrieve the basic parameters..
            if (!DA.GetData(0, ref ifcHost))
                return;
            GH_IFCElemParams ip = new GH_IFCElemParams();
            // When no element parameters arrive, only GlobalId is set; the other identity fields come
            // from a default GH_IFCElemParams.
            if (!DA.GetData(1, ref ip))
                ip.Value.GlobalId = getGuid("");

            GH_IFCWallType ifcWT = null;
            if (!DA.GetData(2, ref ifcWT))
                return;

            double h0 = 0;
            DA.GetData(3, ref h0);
            GH_Boolean gh_IsExt = new GH_Boolean(false);
            DA.GetData(4, ref gh_IsExt);

            // 3) Lightweight GH cast-down wrapper..
            if (!DA.GetData(5, ref curve))
                return;

            // I) Script the component..
            if (!curve.TryGetPlane(out Plane wPlane, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
            {
                string s = "Provided Crv is not planar";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, s);
                return;
            }

            List<int> entityIds = new List<int>();

            // The copy is what gets passed to every wall constructor; the original curve is used
            // only for the plane and closed checks.
            Curve wallCurve = curve.DuplicateCurve();
            IfcWallType it = ifcWT.Value as IfcWallType;
            IfcProduct product = ifcHost.Value as IfcProduct;
            double tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            // A closed curve whose plane normal is not parallel to world Z, meaning a vertical
            // profile, becomes a profile wall. It uses thickness and tolerance but no height and
            // no adjacency planes, and it returns before the Height input is checked. A closed
            // horizontal curve falls through to the height-based path below.
            if (curve.IsClosed)
            {
                // IsParallelTo returns 0 when not parallel; both parallel (1) and antiparallel
                // (-1) normals skip this branch.
                if (wPlane.ZAxis.IsParallelTo(Vector3d.ZAxis, RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) == 0)
                {
                    // Identity fields are assigned through the initializer after the constructor
                    // runs, so the constructor itself cannot depend on them.
                    IfcWall wl = new IfcWall(product, it, wallCurve, h0,
                        gh_IsExt.Value, tol, entityIds)
                    {
                        GlobalId = ip.Value.GlobalId,
                        Name = ip.Value.Name,
                        Description = ip.Value.Description,
                        ObjectType = ip.Value.ObjectType,
                        Tag = ip.Value.Tag
                    };
                    GH_IFCWall ifcW = new GH_IFCWall(wl);
                    setData(entityIds);

                    DA.SetData(0, ifcW);
                    return;
                }
            }

            // 4) Data accessors..
            double gh_Height = 0.0;
            // additional unreferenced params..
            List<GH_Plane> adjPlns = new List<GH_Plane>();
            List<Plane> adjPlnsUnref = null;
            // A null list is passed when no adjacency planes are connected.
            if (DA.GetDataList(7, adjPlns))
            {
                adjPlnsUnref = new List<Plane>(adjPlns.Count);
                for (int i = 0; i < adjPlns.Count; ++i)
                {
                    adjPlnsUnref.Add(new Plane
                    (adjPlns[i].Value.Origin, adjPlns[i].Value.XAxis, adjPlns[i].Value.YAxis));
                }
            }

            // 5) Invoke proper constructor chain..
            if (!DA.GetData(6, ref gh_Height))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                  "Input parameter Height failed to collect data");
                return;
            }
            IfcWall wal = null;

            // A curve that is linear within tolerance is replaced by a Line through its end
            // points, so interior control points are dropped.
            if (wallCurve.IsLinear(tol))
                wal = new IfcWallStandardCase(product, it,
                    new Line(wallCurve.PointAtStart, wallCurve.PointAtEnd),
                    gh_Height, h0, gh_IsExt.Value,  // required
                    adjPlnsUnref, entityIds);   // optional

            else if (!wallCurve.IsClosed && wallCurve.IsArc(tol))
                wal = new IfcWallStandardCase(product, it,
                    new Arc(wallCurve.PointAtStart, wallCurve.PointAt(wallCurve.Domain.Mid), wallCurve.PointAtEnd),
                    gh_Height, h0, gh_IsExt.Value,  // required
                    adjPlnsUnref, entityIds);   // optional
            else
                wal = new IfcWall(product, it, wallCurve,
                    gh_Height, h0, gh_IsExt.Value,  // required
                    adjPlnsUnref, entityIds);   // optional

            if (wal == null)
                return;

            // Identity fields are set once after the branch so all three constructor paths share
            // them.
            wal.GlobalId = ip.Value.GlobalId;
            wal.Name = ip.Value.Name;
            wal.Description = ip.Value.Description;
            wal.ObjectType = ip.Value.ObjectType;
            wal.Tag = ip.Value.Tag;

            GH_IFCWall ifcWall = new GH_IFCWall(wal);
            // Entity ids are recorded before the output is set, matching the other components.
            setData(entityIds);

            DA.SetData(0, ifcWall);
        }

        public override Guid ComponentGuid => new Guid("ec54cb0b-0625-4fdd-9306-adb79c244aa9");

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Resources.qdo;
    }

    public class ggCreateIFCPileStandardCase : ggCreateIFCElementGeneric
    {
        public ggCreateIFCPileStandardCase()
          : base("prireVik Pile :: PileStandardCase", "IfcPileSC", "Create IFC PileStandardCase", Global_Cs.CategoryIfc, Global_Cs.SubCategory7 + " 02")
        {
        }

        public override GH_Exposure Exposure =>
        GH_Exposure.secondary;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcProduct", "Ifc", "IFC element on which to create new elements\r\n(leave empty for new material id)", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcElem", "Elem", "This element injects custom props to PileElementedCase\r\n(do not connect this parameter for empty params)", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcPileType", "Type", ".", GH_ParamAccess.item);
            pManager.AddLineParameter("Axis", "Axis", "Pile is created according to this axis", GH_ParamAccess.item);
            pManager.AddVectorParameter("Oriented direction", "Dir.", "Pile is oriented by this direction", GH_ParamAccess.item);
            pManager[1].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcPileStandardCase", "Pile", "IfcPileStandardCase", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object is used to retrieve from inputs and store in outputs.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // 0) Basics..    
            base.SolveInstance(DA);
            // 1) Declare placeholder variables.
            GH_IFCProduct host = null;
            GH_IFCElemParams ip = new GH_IFCElemParams();
            GH_IFCPileType ifcPT = null;
            // 2) Declare a place to hold the incoming data.
            GH_Line axis = null;
            // 3) Retrieve the basic parameters..
            if (!DA.GetData(0, ref host))
                return;
            // When no element parameters arrive, only GlobalId is set; the other identity fields come
            // from a default GH_IFCElemParams.
            if (!DA.GetData(1, ref ip))
                ip.Value.GlobalId = getGuid("");
            if (!DA.GetData(2, ref ifcPT))
                return;
            if (!DA.GetData(3, ref axis))
                return;
            // The direction input has no default at registration; when it is unconnected the solve
            // stops here with a missing-input error. When data does arrive the value replaces this
            // placeholder, and the Unset initial value is what IfcPile would see if the call
            // returned false without stopping.
            GH_Vector dir = new GH_Vector(Vector3d.Unset);
            DA.GetData(4, ref dir);

            // 4) Invoke proper constructor chain..
            List<int> entityIds = new List<int>();
            // The host and type are downcast with "as"; a value of another type reaches the
            // constructor as null instead of throwing here.
            IfcPile pile = new IfcPile
                (host.Value as IfcProduct, ifcPT.Value as IfcPileType, axis.Value, dir.Value, entityIds)
            {
                GlobalId = ip.Value.GlobalId,
                Name = ip.Value.Name,
                Description = ip.Value.Description,
                Tag = ip.Value.Tag, ObjectType = ip.Value.ObjectType
            };

            // 5) No natural rivals/complements of IfcPile at the moment..
            if (pile == null)
                return;

            setData(entityIds);
            // The pile is wrapped as a generic building element, not a dedicated pile wrapper.
            GH_IFCBuildingElement ifcPS = new GH_IFCBuildingElement(pile);
            DA.SetData(0, ifcPS);
        }

        public override Guid ComponentGuid => new Guid("81455729-a335-4e35-98c3-063948555eee");

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Resources.qgj;
    }

    public class ggCreateIFCPlateStandardCase : ggCreateIFCElementGeneric
    {
        public ggCreateIFCPlateStandardCase()
          : base("prireVik Plate :: PlateStandardCase", "IfcPlateSC", "Create IFC PlateStandardCase", Global_Cs.CategoryIfc, Global_Cs.SubCategory7 + " 02")
        {
        }

        public override GH_Exposure Exposure =>
        GH_Exposure.secondary;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcProduct", "IFC", "Ifc-хост для плиты (можно не производить подключения)", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcElem", "Elem", "Позволяет конкретизировать информативные параметры элемента\r\n(do not connect this parameter for empty params)", GH_ParamAccess.item);
            pManager.AddGenericParameter("PlateStandardCase", "Type", "", GH_ParamAccess.item);
            pManager.AddNumberParameter("Thickness", "Thick", "(провод для толщина-по-умочанию)", GH_ParamAccess.item, 0.0);
            pManager.AddBooleanParameter("IsGrounded", "Grnd", "(провод для НЕ-полуметалический)", GH_ParamAccess.item, false);
            pManager.AddGeometryParameter("Outline", "Outline", "Плита Plate создается на базе этого сплайна", GH_ParamAccess.item);
            pManager.AddPlaneParameter("Adjacency Planes", "Adj", "Плос-ти примыкания (можно не подключать)", GH_ParamAccess.list);
            pManager[1].Optional = pManager[6].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcPlate", "IFC", "IfcPlate", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object is used to retrieve from inputs and store in outputs.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // 0) Basics..
            base.SolveInstance(DA);

            // 1) Declare placeholder variables.
            GH_IFCProduct ifcHost = null;
            GH_IFCElemParams ip = new GH_IFCElemParams();
            GH_IFCPlateType ifcPT = null;
            GH_Number h0 = new GH_Number(0.0);
            GH_Boolean isGn = new GH_Boolean(false);
            IGH_GeometricGoo geoGoo = null;

            // 2) Retrieve the basic parameters.. 
            DA.GetData(0, ref ifcHost);
            // When no element parameters arrive, only GlobalId is set; the other identity fields come
            // from a default GH_IFCElemParams.
            if (!DA.GetData(1, ref ip))
                ip.Value.GlobalId = getGuid("");
            if (!DA.GetData(2, ref ifcPT))
                return;
            // The choice between IfcPlateStandardCase and plain IfcPlate is made from the type
            // alone. Thickness and IsGrounded are passed only to the standard case and are
            // otherwise read but unused.
            bool isCrtPt = ((IfcTypeObject)(ifcPT.Value as IfcPlateType)).GetMaterialLayerSet() != null;
            // Despite its name, this holds the model absolute tolerance and is passed where the
            // constructors take a tolerance.
            double scaling = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            DA.GetData(3, ref h0);
            DA.GetData(4, ref isGn);

            // 4) Invoke proper constructor chain.
            if (DA.GetData(5, ref geoGoo) && ifcHost != null)
            {
                List<int> entityIds = new List<int>();

                List<GH_Plane> adj_planes = new List<GH_Plane>();
                List<Plane> adjPlns = null;
                if (DA.GetDataList(6, adj_planes))
                {
                    adjPlns = new List<Plane>(adj_planes.Count);
                    for (int i = 0; i < adj_planes.Count; ++i)
                    {
                        // Unlike the slab and wall components, planes are passed as received, not
                        // rebuilt from their axes.
                        adjPlns.Add(adj_planes[i].Value);
                    }
                }

                IfcPlate plt = null;
                // case: brep..
                if (((IGH_Goo)geoGoo).CastTo<Brep>(out Brep b))
                {
                    // The brep is copied before construction so the Grasshopper-owned input is not
                    // handed to the plate.
                    b = b.DuplicateBrep();

                    // Vector3d.Unset is passed for the direction argument on both brep and curve
                    // paths.
                    plt = isCrtPt ? new IfcPlateStandardCase
                        ((IfcProduct)ifcHost.Value, ifcPT.Value as IfcPlateType, b,
                        h0.Value, isGn.Value, Vector3d.Unset, adjPlns,
                        scaling, entityIds)
                    { GlobalId = ip.Value.GlobalId, Name = ip.Value.Name, Description = ip.Value.Description, ObjectType = ip.Value.ObjectType, Tag = ip.Value.Tag }
                    : new IfcPlate
                        ((IfcProduct)ifcHost.Value, ifcPT.Value as IfcPlateType, b,
                        adjPlns, scaling, entityIds)
                    { GlobalId = ip.Value.GlobalId, Name = ip.Value.Name, Description = ip.Value.Description, Tag = ip.Value.Tag, ObjectType = ip.Value.ObjectType };

                    if (plt != null)
                    {
                        GH_IFCPlate ifcPl = new GH_IFCPlate(plt);
                        setData(entityIds);

                        DA.SetData(0, ifcPl);
                    }
                    return;
                }

                // The curve is passed without duplication, unlike the slab and wall curve paths.
                if (((IGH_Goo)geoGoo).CastTo<Curve>(out Curve crv))
                {
                    // Only closedness is checked here; planarity is not checked before
                    // construction, unlike the slab component.
                    if (crv.IsClosed)
                    {
                        plt = isCrtPt ? new IfcPlateStandardCase
                            ((IfcProduct)ifcHost.Value, ifcPT.Value as IfcPlateType, crv,
                            h0.Value, isGn.Value, Vector3d.Unset, adjPlns,
                            scaling, entityIds)
                        { GlobalId = ip.Value.GlobalId, Name = ip.Value.Name, Description = ip.Value.Description, ObjectType = ip.Value.ObjectType, Tag = ip.Value.Tag }
                        : new IfcPlate
                            ((IfcProduct)ifcHost.Value, ifcPT.Value as IfcPlateType, crv,
                            adjPlns, scaling, entityIds)
                        { GlobalId = ip.Value.GlobalId, Name = ip.Value.Name, Description = ip.Value.Description, ObjectType = ip.Value.ObjectType, Tag = ip.Value.Tag };

                        if (plt != null)
                        {
                            GH_IFCPlate ifcPl = new GH_IFCPlate(plt);
                            setData(entityIds);

                            DA.SetData(0, ifcPl);
                        }
                    }
                    else
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, Resources.Crv_Closd0);
                }
            }
        }

        public override Guid ComponentGuid => new Guid("64E31B1F-FC97-46c3-B728-3FC40CCB3001");

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Resources.qdm;
    }
}
