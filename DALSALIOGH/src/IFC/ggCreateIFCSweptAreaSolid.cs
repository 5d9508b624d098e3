/*
 * Three Grasshopper components turn a Rhino directrix curve and an IFC profile into IFC swept
 * solids. The first sweeps the profile along the curve over an IFC surface. The second sweeps it
 * with a fixed reference vector and is refused under IFC2X3. The third chooses a straight
 * extrusion for linear curves and a surface-curve sweep on the curve's own plane for planar ones.
 * Each solve duplicates the Rhino curve before converting it, shares one new integer list with the
 * IFC constructors it calls, and passes that list to setData next to the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rhino;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using RH = Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.DALSALIORhino;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSweptArea : ggGHComp
    {
        public ggCreateIFCSweptArea()
            : base(ggGH.mComponentPrefix + "IFCSweptArea", "prireVikSweptArea", "ggIFC構成要素を作成します。: [IfcSweptAreaSolid]",
                   ggGH.mCategoryName, ggGH.mSubCategoryPrefix + "ggIFCに設定する値を作る")
        { }

        public override GH_Exposure Exposure
        {
            get { return ggGHExposure.mSweep; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Profile", "Profile", "Profile", GH_ParamAccess.item);
            pManager.AddCurveParameter("Directrix", "Curve", "ディレクリックス（押し出し方向を示す曲線）", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Surface", "Surface", "Surface", GH_ParamAccess.item);
            pManager.AddPlaneParameter("Position", "Position", "押し出しの基線とする位置", GH_ParamAccess.item, Plane.WorldXY);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Output", "Output", "Output", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCProfileDef Profile = null;
            GH_Curve Directrix = null;
            // Profile, directrix and surface are all required; any missing input ends the solve
            // with no output.
            if (!DA.GetData(0, ref Profile)
                || !DA.GetData(1, ref Directrix)) return;

            GH_IFCSurface Surface = null;
            if (!DA.GetData(2, ref Surface)) return;

            List<int> components = new List<int>();
            // The curve is duplicated, so the IFC conversion works on a copy and not on the
            // upstream geometry.
            Rhino.Geometry.Curve curve = Directrix.Value.DuplicateCurve();

            GH_Plane Position = new GH_Plane(Plane.WorldXY);
            // Position has WorldXY as its registered default, so this read normally succeeds. The
            // plane is then dropped onto Z = 0 and keeps its axes; for example, origin (5, 3, 2)
            // becomes (5, 3, 0). A plane that comes out invalid falls back to WorldXY.
            if (DA.GetData(3, ref Position))
            {
                var o = Position.Value.Origin;
                var p = new Plane(new Point3d(o.X, o.Y, 0), Position.Value.XAxis, Position.Value.YAxis);
                Position = new GH_Plane(p.IsValid == true ? p : Plane.WorldXY);
            }

            // The directrix becomes an IfcBoundedCurve in ggGH.mDatabase. The profile and surface
            // inputs are cast to their IFC types, and the cast throws if a wrapped value is of
            // another kind.
            IfcSweptAreaSolid es = new IfcSurfaceCurveSweptAreaSolid((IfcProfileDef)Profile.Value, Position.Value, IfcBoundedCurve.Create(ggGH.mDatabase, curve, components), (IfcSurface)Surface.Value, components);

            var swd = new GH_IFCSweptAreaSolid(es);

            setData(components);
            DA.SetData(0, swd);
        }

        public override Guid ComponentGuid { get { return new Guid("3E71AA01-4973-4B7C-AB5B-C3F42DB42F46"); } }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qfy; }
        }
    }

    public class ggCreateIFCFixedReferenceSweptAreaSolid : ggGHComp
    {
        public ggCreateIFCFixedReferenceSweptAreaSolid()
            : base(ggGH.mComponentPrefix + "IFCFixedReferenceSweptAreaSolid", "ggIFCFRSA", "ggIFC構成要素を作成します。: [IfcSweptAreaSolid]",
                   ggGH.mCategoryName, ggGH.mSubCategoryPrefix + "ggIFCに設定する値を作る")
        { }

        public override GH_Exposure Exposure
        {
            get { return ggGHExposure.mSweep; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Profile", "Profile", "Profile", GH_ParamAccess.item);
            pManager.AddCurveParameter("Directrix", "Curve", "ディレクリックス（押し出し方向を示す曲線）", GH_ParamAccess.item);
            pManager.AddVectorParameter("FixedReference", "Vector", "FixedReference", GH_ParamAccess.item);
            pManager.AddPlaneParameter("Position", "Position", "押し出しの基線とする位置", GH_ParamAccess.item, Plane.WorldXY);

            pManager[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Output", "Output", "押し出しソリッドモデル", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // Under the IFC2X3 schema the component reports an error and stops before reading any
            // input; every other schema goes on.
            switch (ggGH.mDatabase.Schema)
            {
                case Schema.IFC2X3:
                    base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "この関数は『IfcFixedReferenceSweptAreaSolid』に対応していません。 サポートしているスキーマを確認してください。");
                    return;
                default:
                    break;
            }

            GH_IFCProfileDef Profile = null;
            GH_Curve Directrix = null;
            GH_Vector FixedReference = null;
            // Profile, directrix and reference vector are required; only Position is optional.
            if (!DA.GetData(0, ref Profile)
                || !DA.GetData(1, ref Directrix)
                || !DA.GetData(2, ref FixedReference)) return;

            List<int> components = new List<int>();
            Rhino.Geometry.Curve curve = Directrix.Value.DuplicateCurve();

            // The fixed reference vector goes through IfcDirection.FindOrCreate in the same
            // database and component list as the directrix curve.
            IfcFixedReferenceSweptAreaSolid es = new IfcFixedReferenceSweptAreaSolid((IfcProfileDef)Profile.Value, IfcBoundedCurve.Create(ggGH.mDatabase, curve, components), IfcDirection.FindOrCreate(ggGH.mDatabase, FixedReference.Value, components), components);
            // The solid is made on world XY; any other Position plane becomes its placement.
            GH_Plane Position = new GH_Plane(Plane.WorldXY);
            if (DA.GetData(3, ref Position) && Position.Value != Plane.WorldXY)
                es.Position = new IfcAxis2Placement3D(ggGH.mDatabase, Position.Value, components);
            setData(components);
            DA.SetData(0, new GH_IFCSweptAreaSolid(es));
        }

        public override Guid ComponentGuid { get { return new Guid("d29bdc15-4b74-4cf7-a34b-adb4c5cdaa46"); } }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qfy; }
        }
    }

    public class ggCreateIFCSweptAreaProfile : ggGHComp
    {
        public ggCreateIFCSweptAreaProfile()
            : base(ggGH.mComponentPrefix + "IFCSweptAreaProfile", "prireVikSweptAreaProfile", "ggIFC構成要素を作成します。: [IfcSweptAreaSolid]",
                   ggGH.mCategoryName, ggGH.mSubCategoryPrefix + "ggIFCに設定する値を作る")
        { }

        public override GH_Exposure Exposure
        {
            get { return ggGHExposure.mSweep; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Directrix", "Curve", "Directrix", GH_ParamAccess.item);
            pManager.AddGenericParameter("Profile", "Profile", "Profile", GH_ParamAccess.item);
            pManager.AddGenericParameter("PointOrGeo", "PointOrGeo", "点又はジオメトリ", GH_ParamAccess.item);
            pManager.AddNumberParameter("Angle", "Number", "角度", GH_ParamAccess.item);

            // Point-or-geometry and angle may be left unconnected. The point then stays
            // Point3d.Unset and the angle stays 0.
            pManager[2].Optional = pManager[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Output", "Output", "Output", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_Curve Directrix = null;
            if (!DA.GetData(0, ref Directrix)) return;

            // Normal holds a point, not a vector: the curve point at the middle of its parameter
            // domain, which need not be the arc-length midpoint.
            Point3d Normal = Directrix.Value.PointAt(Directrix.Value.Domain.Mid);

            if (!Directrix.IsValid) return;

            GH_IFCProfileDef Profile = null;
            if (!DA.GetData(1, ref Profile)) return;

            Point3d Point = Point3d.Unset;
            IGH_Goo Goo = null;
            // A surface or brep input yields a point derived from that shape. The code takes the
            // normal n at the shape's point closest to the mid-curve point, scales n by the
            // directrix length and adds the result to the mid-curve point. For example, mid point
            // (0, 0, 0), n = (0, 0, 1) and length 10 give (0, 0, 10). If the closest-point search
            // fails, Point stays Unset.
            if (DA.GetData(2, ref Goo))
            {
                if (Goo is GH_Surface)
                {
                    var s = Brep.CreateFromSurface(((GH_Surface)Goo).Value);
                    ComponentIndex gci; Point3d gp; double u, v; Vector3d n;
                    if (s.ClosestPoint(Normal, out gp, out gci, out u, out v, 0, out n))
                    {
                        Point = Normal + n * Directrix.Value.GetLength();
                    }
                }
                else if (Goo is GH_Brep)
                {
                    var s = ((GH_Brep)Goo).Value;
                    ComponentIndex gci; Point3d gp; double u, v; Vector3d n;
                    if (s.ClosestPoint(Normal, out gp, out gci, out u, out v, 0, out n))
                    {
                        Point = Normal + n * Directrix.Value.GetLength();
                    }
                }
                else
                {
                    // Any other input must convert to a point by primary or secondary conversion,
                    // or the solve ends without output.
                    if (!GH_Convert.ToPoint3d_Primary(Goo, ref Point)
                        && !GH_Convert.ToPoint3d_Secondary(Goo, ref Point))
                    {
                        return;
                    }
                }
            }

            GH_Number Angle = new GH_Number(0);
            DA.GetData(3, ref Angle);

            // Linearity and planarity below are judged against the absolute tolerance of the
            // active Rhino document.
            double tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            List<int> components = new List<int>();

            // A linear directrix is replaced by a straight LineCurve from its start point to its
            // end point. It is emitted as an IfcExtrudedAreaSolid whose depth is that chord
            // length; for example, start (0, 0, 0) and end (3, 4, 0) give a depth of 5.
            if (Directrix.Value.IsLinear(tol))
            {
                var a = Directrix.Value.PointAtStart;
                var b = Directrix.Value.PointAtEnd;

                var l = new LineCurve(a, b);

                // The frame at the line's start is oriented through Point and Angle. Rebuilding it
                // from its Y and Z axes makes the old X axis the new plane's normal, since the new
                // normal is Y × Z.
                var p = CurveUtilities.GetFramePlaneAtParameter(l.Domain.Min, Point, Angle.Value, l);
                    p = new Plane(p.Origin, p.YAxis, p.ZAxis);

                var c = new IfcExtrudedAreaSolid((IfcProfileDef)Profile.Value, p, l.GetLength(), components);

                if (c == null) return;

                var gc = new GH_IFCSweptAreaSolid(c);

                setData(components);
                DA.SetData(0, gc);
                return;
            }

            var rc = Directrix.Value.DuplicateCurve();
            Plane ep = Plane.Unset;

            // A non-linear directrix must lie in one plane within tolerance, or the solve ends
            // with no output. That plane ep becomes the IfcPlane the sweep runs on.
            if (!rc.TryGetPlane(out ep, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)) return;

            var ic = IfcBoundedCurve.Create(ggGH.mDatabase, rc, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, components);
            // In this branch the position is always WorldXY, and the Point and Angle inputs are
            // not used.
            var ie = new IfcSurfaceCurveSweptAreaSolid((IfcProfileDef)Profile.Value, Plane.WorldXY, ic, new IfcPlane(ggGH.mDatabase, ep, components), components);
            if (ie == null) return;

            var m = new GH_IFCSweptAreaSolid(ie);

            setData(components);
            DA.SetData(0, m);
        }

        public override Guid ComponentGuid { get { return new Guid("FF187473-463E-4499-9CA8-92389D11B25F"); } }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qgd; }
        }
    }
}
