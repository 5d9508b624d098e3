using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Rhino;
using Rhino.Geometry;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
  //---------------------IFCGEOMETRYRESOURCE-------------------//
  //----------IFCGeometry-----------//

    public class ggCreateIFCPlane : ggGHComp
    {
        public ggCreateIFCPlane() : base(
            "ggCreateIFCPlane",
            "Plane",
            "Creates an IfcPlane definition from a Rhino Plane.",
            prireVik.categoryName,
            prireVik.subCategoryName3DGeometry)
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }

        #region Inputs / Outputs

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPlaneParameter(
                "Plane",
                "pl",
                "Plane",
                GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC entity", "ifc", "IFC entity.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_Plane pl = null;

            if (!DA.GetData(0, ref pl))
            {
                return;
            }
            if (pl.IsValid)
            {
                List<int> entityIds = new List<int>();
                // Only the origin and the Z axis are kept, so the IFC plane's in-plane X direction
                // is rebuilt by the Plane constructor rather than taken from the input plane.
                var loc = pl.Value.Origin;

                var nPl = new Plane(loc, pl.Value.ZAxis);

                var IfcPl = new IfcPlane(Study, nPl, entityIds);
                var surface = new GH_IFCSurface(IfcPl);
                setData(entityIds);
                DA.SetData(0, surface);
                return;

            }
        }
        #endregion

        public override Guid ComponentGuid
        {
            get { return new Guid("79C40803-9B73-4BFA-9FA6-76CE7FA0F424"); }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // You can add image files to your project resources and access them like this:
                return Properties.Resources.planeIcon;
            }
        }
    }

    public class ggCreateIFCSurfaceOfRevolution : ggGHComp
    {
        public ggCreateIFCSurfaceOfRevolution() : base(
            "ggCreateIFCSurfaceOfRevolution",
            "SurfRev",
            "Creates an IfcSurfaceOfRevolution definition from a profile curve and an axis on the profile plane.",
            prireVik.categoryName,
            prireVik.subCategoryName3DGeometry)
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }

        #region Inputs / Outputs

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Profile Curve", "crv", "Profile Curve", GH_ParamAccess.item);
            pManager.AddLineParameter("Axis", "axis", "Axis", GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC entity", "surfRev", "IFC entity.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_Curve Curve = null;
            GH_Line Axis = null;

            if (!DA.GetData(0, ref Curve) || !DA.GetData(1, ref Axis))
            {
                return;
            }

            // A closed profile is rejected here; only open curves are revolved.
            if (Curve.Value.IsClosed)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve cannot be closed");
                return;
            }
            else
            {
                var curve = Curve.Value.DuplicateCurve();
                // Tolerance comes from the active Rhino document, so the same inputs can pass or
                // fail the planarity and axis checks depending on document units.
                var tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
                Plane p = new Plane();

                if(!curve.TryGetPlane(out p, tol))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve is not planar");
                    return;
                }

                var axis = new Rhino.Geometry.Line(Axis.Value.From, Axis.Value.To);

                // The axis counts as lying in the profile plane only when both of its end points
                // are within model tolerance of that plane; otherwise the revolution would leave
                // the profile plane and is rejected.
                double d1 = p.ClosestPoint(axis.From).DistanceTo(axis.From);
                double d2 = p.ClosestPoint(axis.To).DistanceTo(axis.To);

                if (d1 > tol || d2 > tol)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve is not on a plane contanining the axis");
                    return;
                }

                //change the plane and move the curve to that plane
                var vx = (axis.To - axis.From);
                vx.Unitize();
                // The new X axis is perpendicular to both the revolution axis and the profile
                // normal, so it stays in the profile plane; with vx as the Y axis, the curve plane
                // keeps the revolution axis along local Y.
                var vz = Vector3d.CrossProduct(vx, p.ZAxis);
                // The plane origin is the axis start point, so after the change of basis the axis
                // runs from the origin along +Y, which matches the IfcAxis1Placement built below
                // at Point3d.Origin with Vector3d.YAxis.
                p = new Plane(axis.From, vz, vx); 

                // ChangeBasis from WorldXY to p expresses the curve in p's local coordinates, so
                // the profile is defined in 2D plane space and p carries its placement in the
                // world.
                curve.Transform(Transform.ChangeBasis(Plane.WorldXY, p));

                List<int> entityIds = new List<int>();
                var profile = IfcProfileDef.FromCurve(Study, "unnamed", curve, tol, entityIds);
                if (profile == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Profile could not be created from the curve");
                    setData(entityIds);
                    return;
                }
                profile.ProfileType = IfcProfileTypeEnum.CURVE;
                // The profile and the axis placement are both in p's local frame, so changing the
                // plane construction above without changing this axis (or the reverse) would
                // revolve about the wrong line.
                var surface = new IfcSurfaceOfRevolution(Study, profile, p, new IfcAxis1Placement(Study, Point3d.Origin, Vector3d.YAxis, entityIds), entityIds);
                var IfcSurface = new GH_IFCSurface(surface);
                DA.SetData(0, IfcSurface);
                setData(entityIds);
                return;

            }


        }
        #endregion

        public override Guid ComponentGuid
        {
            get { return new Guid("1FAB3F44-121C-423B-8023-AC5D5B1138FB"); }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // You can add image files to your project resources and access them like this:
                return Properties.Resources.revolve;
            }
        }
    }

    public class ggCreateIFCSurfaceOfLinearExtrusion : ggGHComp
    {
        public ggCreateIFCSurfaceOfLinearExtrusion() : base(
            "ggCreateIFCSurfaceOfLinearExtrusion",
            "SurfLin",
            "Creates an IfcSurfaceOfLinearExtrusion definition from a profile curve and a depth vector.",
            prireVik.categoryName,
            prireVik.subCategoryName3DGeometry)
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }

        #region Inputs / Outputs

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Profile Curve", "C", "Profile Curve", GH_ParamAccess.item);
            pManager.AddVectorParameter("Depth Vector", "D", "Depth Vector", GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC entity", "surfLin", "IFC entity.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            var Crv = new GH_Curve();
            bool Pass = false;
            Pass = DA.GetData(0, ref Crv);
            if (!Pass)
            {
                return;
            }
            GH_Vector Vec = null;
            if (!DA.GetData(1, ref Vec))
            {
                return;
            }
            else
            {
                List<int> entityIds = new List<int>();
                var curve = Crv.Value.DuplicateCurve();
                var tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
                Plane p;

                if (! curve.IsPlanar(tol))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve is not planar");
                    return;
                }

                // The plane is taken without a tolerance after the tolerance-based IsPlanar check;
                // p is then replaced below by a world plane or used as the local frame.
                curve.TryGetPlane(out p);

                // Unitizing and multiplying back by the original length leaves the vector as it
                // was; a zero-length vector stays zero because Unitize fails and the
                // multiplication by zero keeps it at zero.
                var d = Vec.Value.Length;
                var v = Vec.Value;
                v.Unitize();
                v *= d;

                // A curve already lying in world XY keeps its world coordinates, so the curve and
                // extrusion vector need no transform; both the normal direction and the plane
                // height have to match within tolerance.
                if (p.ZAxis.IsParallelTo(Vector3d.ZAxis, RhinoDoc.ActiveDoc.ModelAngleToleranceRadians)!=0 && Math.Abs(p.Origin.Z) < Study.Tolerance)
                {
                    p = Plane.WorldXY;
                }
                else if (p.ZAxis.IsParallelTo(Vector3d.XAxis, RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) != 0 && Math.Abs(p.Origin.X) < Study.Tolerance)
                {
                    var tf = Transform.ChangeBasis(Plane.WorldXY, Plane.WorldYZ);
                    curve.Transform(tf);
                    p = Plane.WorldYZ;
                    v.Transform(tf);
                }
                else
                {

                    // For any other plane the curve is expressed in p's local coordinates; the
                    // vector is moved by transforming its end point from p's origin, because the
                    // change of basis also carries a translation that must not be applied to a
                    // bare direction.
                    var tf = Transform.ChangeBasis(Plane.WorldXY, p);
                    curve.Transform(tf);
                    var P1 = p.Origin + v;
                    P1.Transform(tf);
                    // Example: with p at origin (0,0,5) and normal +Z but height not zero, a
                    // vector (0,0,2) becomes end point (0,0,7), which maps to local (0,0,2),
                    // giving the same local vector.
                    v = P1 - Point3d.Origin;
                }

                var prof = IfcProfileDef.FromCurve(Study, "unnamed", curve, tol, entityIds);
                // When the profile cannot be built no output is set, but ids already collected are
                // still stored by setData below.
                if (prof != null)
                {
                    prof.ProfileType = IfcProfileTypeEnum.CURVE;
                    var surface = new IfcSurfaceOfLinearExtrusion(Study, prof, p, v, entityIds);

                    var IfcSurface = new GH_IFCSurface(surface);
                    DA.SetData(0, IfcSurface);
                }
                setData(entityIds);
                return;
            }
        }
        #endregion

        public override Guid ComponentGuid
        {
            get { return new Guid("7275BFBF-21FA-43BC-955F-FAE03182CB3C"); }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // You can add image files to your project resources and access them like this:
                return Properties.Resources.extrude;
            }
        }
    }

    public class ggCreateIFCAdvancedBrep : ggGHComp
    {
        public ggCreateIFCAdvancedBrep() : base(
            "ggCreateIFCAdvancedBrep",
            "Brep",
            "Creates an IfcAdvancedBrep or IfcAbsoluteBrep solid model definition from a Rhino Brep.",
            prireVik.categoryName,
            prireVik.subCategoryName3DGeometry)
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }

        #region Inputs / Outputs

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int d0 = pManager.AddBrepParameter("Brep", "B", "Brep", GH_ParamAccess.item);
            pManager.AddGenericParameter("Voids", "void", "List of connected surface sets, i.e., surfaces", GH_ParamAccess.list);
            pManager[1].Optional = true; //the void connected surface sets are optional.
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC entity", "BrepSolid", "IFC entity.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_Brep Brep = null;
            if (DA.GetData(0, ref Brep))
            {
                List<int> entityIds = new List<int>();
                if (Brep.IsValid)
                {
                    // Only closed solids are accepted; open polysurfaces are rejected before any
                    // entity is created.
                    if (!Brep.Value.IsSolid)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Brep is not a solid");
                        return;
                    }

                    var B = Brep.Value.DuplicateBrep();
                    //[Optional] Void Surface Sets
                    List<GH_IFCClosedShell> Surfaces = new List<GH_IFCClosedShell>();
                    // GetDataList returns false when the optional void input has no data, which
                    // selects the plain IfcAdvancedBrep branch.
                    if (DA.GetDataList(1, Surfaces))
                    {
                        List<IfcClosedShell> shellsList = new List<IfcClosedShell>();
                        for (int i = 0; i < Surfaces.Count; i++)
                        {
                            // Every void item must hold an IfcClosedShell value; any other kind
                            // makes this cast throw.
                            shellsList.Add((IfcClosedShell)Surfaces[i].Value);
                        }
                        var ABV = new IfcAdvancedBrepWithVoids(Study, B, shellsList, entityIds);
                        var solid = new GH_IFCSolidModel(ABV);
                        DA.SetData(0, solid);
                    }
                    else
                    {
                        IfcAdvancedBrep AB = new IfcAdvancedBrep(Study, B, entityIds);
                        var solid = new GH_IFCSolidModel(AB);
                        DA.SetData(0, solid);
                    }
                    setData(entityIds);
                }
                return;
            }

        }
        #endregion

        public override Guid ComponentGuid
        {
            get { return new Guid("0B25048b-7C8F-452E-AC91-0AADC5FEEFB5"); }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // You can add image files to your project resources and access them like this:
                return Properties.Resources.brep;
            }
        }
    }

    public class ggCreateIFCBooleanDiff : ggGHComp
    {
        public ggCreateIFCBooleanDiff() : base(
            "ggCreateIFCBooleanDiff",
            "BooleanDiff",
            "Boolean difference of two geometry items.",
            prireVik.categoryName,
            prireVik.subCategoryName3DGeometry)
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }

        #region Inputs / Outputs

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Geometry", "geo", "Base geometry.", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Geometry", "geo", "Sub geometry.", GH_ParamAccess.list);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC entity", "diff", "Difference of bases and subtracts an IFC entity.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCGeometricRepresentationItem geoBase = null;
            var geoSubList = new List<GH_IFCGeometricRepresentationItem>();
            if (DA.GetData(0, ref geoBase) && DA.GetDataList(1, geoSubList))
            {
                DALSALIO.IFC.IfcBooleanOperand firstOperand;

                // Operands are chained left to right: each new result becomes the first operand
                // for the next subtraction, so the list order sets the nesting order.
                if (!(geoBase.Value is DALSALIO.IFC.IfcBooleanOperand))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, geoBase.Value.ToString() + " is not supported");
                    return;
                }
                firstOperand = geoBase.Value as DALSALIO.IFC.IfcBooleanOperand;


                DALSALIO.IFC.IfcBooleanResult result = null;
                var entityIds = new List<int>();
                for (int i = 0; i < geoSubList.Count; i++)
                {
                    // A null item aborts the whole operation and discards the ids gathered so far,
                    // while an unsupported item only raises an error and is skipped.
                    if (geoSubList[i] == null)
                    {
                        ClearData(entityIds);
                        return;
                    }
                    if (!(geoSubList[i].Value is DALSALIO.IFC.IfcBooleanOperand))
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, geoSubList[i].ToString() + " is not supported");
                        continue;
                    }

                    var SecondOperand = geoSubList[i].Value as DALSALIO.IFC.IfcBooleanOperand;
                    // Subtracting a half space from a swept solid or from an earlier clipping
                    // result yields an IfcBooleanClippingResult; every other pairing uses a
                    // general DIFFERENCE result.
                    if (SecondOperand is DALSALIO.IFC.IfcHalfSpaceSolid)
                    {
                        DALSALIO.IFC.IfcSweptAreaSolid sw;
                        DALSALIO.IFC.IfcBooleanClippingResult cl;

                        if (firstOperand is DALSALIO.IFC.IfcSweptAreaSolid)
                        {
                            sw = firstOperand as DALSALIO.IFC.IfcSweptAreaSolid;
                            result = new DALSALIO.IFC.IfcBooleanClippingResult(sw, SecondOperand as DALSALIO.IFC.IfcHalfSpaceSolid, entityIds);
                        }
                        else if (firstOperand is DALSALIO.IFC.IfcBooleanClippingResult)
                        {
                            cl = firstOperand as DALSALIO.IFC.IfcBooleanClippingResult;
                            result = new DALSALIO.IFC.IfcBooleanClippingResult(cl, SecondOperand as DALSALIO.IFC.IfcHalfSpaceSolid, entityIds);
                        }
                        else
                        {
                            result = new DALSALIO.IFC.IfcBooleanResult(DALSALIO.IFC.IfcBooleanOperator.DIFFERENCE, firstOperand, SecondOperand, entityIds);
                        }
                    }
                    else
                    {
                        result = new DALSALIO.IFC.IfcBooleanResult(DALSALIO.IFC.IfcBooleanOperator.DIFFERENCE, firstOperand, SecondOperand, entityIds);
                    }
                    firstOperand = result;
                }
                // If every sub item was skipped, result stays null and no output is set even
                // though the base geometry was valid.
                if (result != null)
                {
                    var booleanResult = new GH_IFCBooleanResult(result);
                    DA.SetData(0, booleanResult);
                }
                setData(entityIds);
                return;
            }
        }
        #endregion

        public override Guid ComponentGuid
        {
            get { return new Guid("5BFF9ABE-A732-4836-8D00-585F71F5C5D0"); }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // You can add image files to your project resources and access them like this:
                return Properties.Resources.diff;
            }
        }
    }

    public class ggCreateIFCBooleanUnion : ggGHComp
    {
        public ggCreateIFCBooleanUnion() : base(
            "ggCreateIFCBooleanUnion",
            "BooleanUnion",
            "Boolean union of two geometry items.",
            prireVik.categoryName,
            prireVik.subCategoryName3DGeometry)
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }

        #region Inputs / Outputs

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("Geometry", "geo", "Geometry items to be united.", GH_ParamAccess.list);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC entity", "union", "Union of input geometry items.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            List<GH_IFCRepresentationItem> geoList = new List<GH_IFCRepresentationItem>();
            if (DA.GetDataList(0, geoList))
            {
                // Fewer than two items cannot form a union, so this also covers a single input.
                if (geoList.Count < 2)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "No geometry assigned to union component");
                    return;
                }
                else
                {
                    DALSALIO.IFC.IfcBooleanOperand firstOperand;

                    var geo = geoList[0].Value as DALSALIO.IFC.IfcBooleanOperand;

                    firstOperand = geo;

                    if (firstOperand == null)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, geoList[0].Value.ToString() + " is not supported");
                        return;
                    }

                    DALSALIO.IFC.IfcBooleanResult result = null;
                    List<int> entityIds = new List<int>();
                    // Items are united left to right starting from the first, each result becoming
                    // the left operand of the next union.
                    for (int i = 1; i < geoList.Count; i++)
                    {
                        if (geoList[i] == null)
                        {
                            ClearData(entityIds);
                            return;
                        }
                        var SecondOperand = geoList[i].Value as DALSALIO.IFC.IfcBooleanOperand;
                        if (SecondOperand == null)
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, geoList[i].Value.ToString() + " is not supported");
                            continue;
                        }
                        result = new DALSALIO.IFC.IfcBooleanResult(DALSALIO.IFC.IfcBooleanOperator.UNION, firstOperand, SecondOperand, entityIds);
                        firstOperand = result;
                    }
                    if(result!=null)
                    {
                        var booleanResult = new GH_IFCBooleanResult(result);
                        DA.SetData(0, booleanResult);
                    }
                    
                    setData(entityIds);
                }
                return;
            }
        }
        #endregion

        public override Guid ComponentGuid
        {
            get { return new Guid("4C5A1A9A-F22E-4433-841D-F40FF7D7E5DD"); }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // You can add image files to your project resources and access them like this:
                return Properties.Resources.union;
            }
        }
    }

    public class ggCreateIFCShell : ggGHComp
    {
        // Zero meshes Breps by chord tolerance; other levels convert them face by face.
        int debugLevel = 0;
        public ggCreateIFCShell() : base(
            "ggCreateIFCShell",
            "Shell",
            "Creates an IfcConnectedFaceSet definition from a Rhino Mesh.",
            prireVik.categoryName,
            prireVik.subCategoryName3DGeometry)
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }

        #region Inputs / Outputs

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Geometry", "geo", "The Brep or Mesh to be converted to an IFC surface.", GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC entity", "CFSet", "IFC entity.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            IGH_GeometricGoo Geo = null;

            if (DA.GetData(0, ref Geo))
            {
                if (!Geo.IsValid)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Make sure you pass a Brep or a Mesh to the IfcCFSet component");
                    return;
                }
                else
                {
                    List<int> entityIds = new List<int>();
                    Brep BrepGeo = null;
                    IfcConnectedFaceSet IfcCFSet = null;
                    Mesh MeshGeo = null;

                    if (Geo.CastTo<Brep>(out BrepGeo))
                    {
                        var bRep = BrepGeo.DuplicateBrep();
                        bool isSolid = bRep.IsSolid;

                        // At debug level zero the Brep is meshed through FromBrep/Convert with a chord
                        // tolerance of one five-hundredth of its bounding-box diagonal; for
                        // example, a 10 by 10 by 10 box has a diagonal of about 17.32, giving
                        // roughly 0.0346.
                        if (debugLevel == 0)
                        {
                            double chordTol = bRep.GetBoundingBox(false).Diagonal.Length / 500;
                            // Solid Breps become closed shells and open ones become general
                            // connected face sets; meshes follow the same split by IsClosed below.
                            if (isSolid)
                            {
                                IfcCFSet = IfcClosedShell.FromBrep(Study, bRep, chordTol, entityIds);
                            }
                            else
                            {
                                IfcCFSet = IfcConnectedFaceSet.Convert(Study, bRep, chordTol, entityIds);
                            }
                        }
                        else
                        {
                            if (isSolid)
                            {
                                IfcCFSet = new IfcClosedShell(Study, bRep, entityIds);
                            }
                            else
                            {
                                IfcCFSet = new IfcConnectedFaceSet(Study, bRep, entityIds);
                            }
                        }
                    }
                    else if (Geo.CastTo<Mesh>(out MeshGeo))
                    {
                        var mesh = MeshGeo.DuplicateMesh();
                        if (mesh.IsClosed)
                        {
                            IfcCFSet = new IfcClosedShell(Study, mesh, entityIds);
                        }
                        else
                        {
                            IfcCFSet = new IfcConnectedFaceSet(Study, mesh, entityIds);
                        }
                    }
                    else
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Make sure you pass a Brep or a Mesh to the IfcCFSet component");
                        return;
                    }
                    // No output or ids are stored when no face set was created.
                    if (IfcCFSet != null)
                    {
                        setData(entityIds);
                        DA.SetData(0, new GH_IFCConnectedFaceSet(IfcCFSet));
                    }
                    return;
                }
            }
        }
        #endregion

        public override Guid ComponentGuid
        {
            get { return new Guid("DBF647FB-F259-49DD-91A3-26F7D2E7A4FB"); }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // You can add image files to your project resources and access them like this:
                return Properties.Resources.shell2;
            }
        }
    }
}
