/*
 * Grasshopper component that builds an IfcExtrudedAreaSolidTapered from two parallel planar
 * outlines, a base at index 0 and a top at index 1. Both must be breps or both curves.
 * SolveInstance validates the top first to get its plane, then reads the base and checks that the
 * two normals are parallel. It then turns the base plane toward the top and expresses each outline
 * in its own local frame, so both profiles are built about world XY. The depth is the
 * perpendicular gap between the planes, and all entity ids go into one list for base.setData.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCExtrudedAreaTapered : ggGHComp
    {
        public ggCreateIFCExtrudedAreaTapered() : base("PRIREVIK - ExtrudedAreaSolidTapered", "IFC - ExtrudedAreaSolidTapered",
                "Create a IFC geometric representation as an IfcExtrudedAreaSolidTapered.\nAll geometry must have the same Plane.", prireVikData.prireVikSubGrp_03, prireVikData.prireVikGrpPrefix + "Shape Geometry")
        { }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        /// <summary>
        /// Both inputs are required single items. SolveInstance reads index 1, the top, before
        /// index 0, the base.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Curves1", "Curve1", "IfcProfileDef or Closed Planar Curve/Brep Polygon", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Curves2", "IfcExtrudedAreaSolid", "Top Curve", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcSweptAreaSolidTapered", "IfcExtrudedAreaSolid", "IfcExtrudedAreaSolid", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            IGH_Goo _Curve2 = null;

            // Planarity tests and profile creation use the IfcDB tolerance, but the axis check
            // below uses the document's angle tolerance.
            double oTol = IfcDB.getInstance().Tolerance;
            if (!DA.GetData(1, ref _Curve2))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve2 is not a valid type.");
                return;
            }
            List<int> entityIds = new List<int>();
            Brep _Brep2 = null, _BrepA2 = null;
            Curve _Curve2B = null, _Curve2BA = null;
            IfcProfileDef _IFCBaseProfileDef = null, _IFCBaseProfileDefA = null;
            Plane oPlane = Plane.Unset, oPlane2 = Plane.Unset, oPlane3 = Plane.Unset;
            // A top brep must have no more than one face, and its first face must be planar; a top
            // curve must be planar. Its plane goes to oPlane2, and its copy goes to _BrepA2 or
            // _Curve2BA. Whichever of these two stays null tells the base branch what kind the top
            // was.
            if (_Curve2.CastTo(out _BrepA2))
            {
                _BrepA2 = _BrepA2.DuplicateBrep();
                if (_BrepA2.Faces.Count > 1)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve2 has more than one face.");
                    return;
                }
                if (!_BrepA2.Faces[0].TryGetPlane(out oPlane2, oTol))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve2 is not planar.");
                    return;
                }
            }
            else if (_Curve2.CastTo(out _Curve2BA))
            {
                _Curve2BA = _Curve2BA.DuplicateCurve();
                if (!_Curve2BA.TryGetPlane(out oPlane2, oTol))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve2 is not planar.");
                    return;
                }
            }
            else
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve2 is not a valid type.");
                return;
            }
            IGH_Goo _Curve1 = null;
            if (!DA.GetData(0, ref _Curve1))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve1 is not a valid type.");
                return;
            }
            Point3d oPoint;
            // The two branches assume both inputs have the same kind: a brep base uses _BrepA2 and
            // a curve base uses _Curve2BA, so a mismatched pair is refused.
            if (_Curve1.CastTo(out _Brep2))
            {
                _Brep2 = _Brep2.DuplicateBrep();
                if (_BrepA2 == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve1 and Curve2 must be the same type.");
                    return;
                }
                if (_Brep2.Faces.Count > 1)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve2 has more than one face.");
                    return;
                }
                if (!_Brep2.Faces[0].TryGetPlane(out oPlane, oTol))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve2 is not planar.");
                    return;
                }
                // IsParallelTo returns 0 only when the normals are neither parallel nor opposite,
                // so a base facing away from the top passes here and is turned around next.
                if (oPlane.ZAxis.IsParallelTo(oPlane2.ZAxis, Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Need to have similar Z Axis.");
                    return;
                }
                oPoint = Point3d.Origin;
                // oPoint is the top plane's origin in base-plane coordinates, so its Z is the
                // signed height of the top. When that Z is negative, negating YAxis flips the
                // normal, since X × −Y = −Z, while X stays the same. For example, a base with
                // normal −Z and the top 3 units above gives Z = −3, and the flipped plane has
                // normal +Z with the top at +3.
                oPlane.RemapToPlaneSpace(oPlane2.Origin, out oPoint);
                if (oPoint.Z < 0.0)
                    oPlane = new Plane(oPlane.Origin, oPlane.XAxis, -oPlane.YAxis);
                // After the change of basis between world XY and the base plane, the outline is
                // handed over with world Z as its direction. The plane returned in oPlane3 is
                // discarded.
                _Brep2.Transform(Transform.ChangeBasis(Plane.WorldXY, oPlane));
                _IFCBaseProfileDef = IfcArbitraryClosedProfileDef.CreateFromBrep(IfcDB.getInstance(), "", _Brep2, oTol, Vector3d.ZAxis, entityIds, out oPlane3);

                // The top frame is rebuilt at the point of the top plane closest to the base
                // origin, using the base's X and Y axes. Both profiles therefore share one
                // orientation, and the top is expressed directly above the base origin.
                oPlane2 = new Plane(oPlane2.ClosestPoint(oPlane.Origin), oPlane.XAxis, oPlane.YAxis);
                _BrepA2.Transform(Transform.ChangeBasis(Plane.WorldXY, oPlane2));
                _IFCBaseProfileDefA = IfcArbitraryClosedProfileDef.CreateFromBrep(IfcDB.getInstance(), "", _BrepA2, oTol, Vector3d.ZAxis, entityIds, out oPlane3);
            }
            else if (_Curve1.CastTo(out _Curve2B))
            {
                _Curve2B = _Curve2B.DuplicateCurve();
                if (_Curve2BA == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve1 and Curve2 must be the same type.");
                    return;
                }
                if (!_Curve2B.TryGetPlane(out oPlane, oTol))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve2 is not planar.");
                    return;
                }
                if (oPlane.ZAxis.IsParallelTo(oPlane2.ZAxis, Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Need to have similar Z Axis.");
                    return;
                }
                oPoint = Point3d.Origin;
                oPlane.RemapToPlaneSpace(oPlane2.Origin, out oPoint);
                if (oPoint.Z < 0.0)
                    oPlane = new Plane(oPlane.Origin, oPlane.XAxis, -oPlane.YAxis);
                // Follows the same steps as the brep branch, with createFromCurve making both
                // profiles.
                _Curve2B.Transform(Transform.ChangeBasis(Plane.WorldXY, oPlane));

                _IFCBaseProfileDef = IfcProfileDef.createFromCurve(IfcDB.getInstance(), "", _Curve2B, oTol, entityIds);


                oPlane2 = new Plane(oPlane2.ClosestPoint(oPlane.Origin), oPlane.XAxis, oPlane.YAxis);
                _Curve2BA.Transform(Transform.ChangeBasis(Plane.WorldXY, oPlane2));
                _IFCBaseProfileDefA = IfcProfileDef.createFromCurve(IfcDB.getInstance(), "", _Curve2BA, oTol, entityIds);
            }
            else
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve1 is not a valid type.");
                return;
            }
            // Depth is the distance from the base origin to its projection on the top plane, which
            // is the gap between the parallel planes. For example, a base origin at (0, 0, 0) and
            // a top plane at Z = 4 project to (0, 0, 4), giving a depth of 4.
            IfcExtrudedAreaSolidTapered _IFCExtrudedAreaSolidTapered = new IfcExtrudedAreaSolidTapered(_IFCBaseProfileDef,
                            oPlane, oPlane.Origin.DistanceTo(oPlane2.Origin), _IFCBaseProfileDefA, entityIds);
            base.setData(entityIds);
            DA.SetData(0, new GH_IFCSweptAreaSolid(_IFCExtrudedAreaSolidTapered));
        }

        public override Guid ComponentGuid
        {
            // Grasshopper saves and restores the component under this fixed identity, so changing
            // it breaks existing definitions.
            get { return new Guid("{D0675635-4CB2-4FF9-B7CD-47C171777E5A}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return (DALSALIO.Properties.Resources.extrudedarea);
            }
        }
    }
}
