/*
 * Builds a sectioned spine from two planar profile curves and a spine curve, one profile at each
 * end of the spine, and outputs it wrapped as GH_IFCSectionedSpine. SolveInstance first checks
 * that each profile is planar and that the spine's start and end lie on the first and second
 * profile planes within the document tolerance. It then squares each plane to the spine tangent at
 * that end, rewrites each profile in its own plane's coordinates and pairs it with a placement
 * built from that plane. IFC entities are created in the shared model only after every check has
 * passed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.Geometry;
using Grasshopper.Kernel;
using DALSALIO.IFC;

using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    public class gg_RvtSweptBlend : ggGHComp
    {
        public gg_RvtSweptBlend() : base(aba.hwq + acf.pmp(152532), acf.pmp(152544), acf.pmp(152568), aba.hvz, aba.hws) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.senary; } }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter(acf.pmp(10171), acf.pmp(62609), acf.pmp(156740), GH_ParamAccess.item);

            pManager.AddCurveParameter(acf.pmp(10173), acf.pmp(111775), acf.pmp(156758), GH_ParamAccess.item);

            pManager.AddCurveParameter(acf.pmp(156770), acf.pmp(62609), acf.pmp(156772), GH_ParamAccess.item);

        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(acf.pmp(152473), acf.pmp(62609), acf.pmp(152473), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            Curve profile1 = null;
            Curve profile2 = null;
            Curve spine = null;

            // All three curves are required; any missing one ends the solve with no output and no
            // message.
            if(!(DA.GetData(0, ref profile1) && DA.GetData(1, ref profile2) && DA.GetData(2, ref spine)))
            { return; }

            Plane profile1Pl = Plane.Unset;
            Plane profile2Pl = Plane.Unset;
            double tol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;

            if(!profile1.TryGetPlane( out profile1Pl, tol ))
            {
                AddRuntimeMessage( GH_RuntimeMessageLevel.Error, acf.pmp(156677) );
                return;
            }

            if(!profile2.TryGetPlane( out profile2Pl, tol ))
            {
                AddRuntimeMessage( GH_RuntimeMessageLevel.Error, acf.pmp(156707) );
                return;
            }


            // The checks measure how far each spine end lies from its profile's plane. With tol
            // 0.01 and the spine start 0.05 off the first plane, the first check fails and reports
            // an error.
            Point3d sp1a = profile1Pl.ClosestPoint(spine.PointAtStart);
            Point3d sp1b = profile2Pl.ClosestPoint(spine.PointAtEnd);

            if(sp1a.DistanceTo(spine.PointAtStart) > tol)
            {
                AddRuntimeMessage( GH_RuntimeMessageLevel.Error, acf.pmp(157643) );
                return;
            }

            if(sp1b.DistanceTo(spine.PointAtEnd) > tol)
            {
                AddRuntimeMessage( GH_RuntimeMessageLevel.Error, acf.pmp(157670) );
                return;
            }


            profile1 = profile1.DuplicateCurve();
            profile2 = profile2.DuplicateCurve();

            // 0.1 degree in radians (about 0.001745) is the largest angle allowed between a
            // profile plane's normal and the spine tangent.
            double ang_tol = Rhino.RhinoMath.ToRadians(0.1);

            // IsParallelTo returns 0 when the vectors are neither parallel nor antiparallel within
            // the angle tolerance. The plane is then rebuilt at the spine start with the tangent
            // as its normal, the profile is flattened onto it and a warning is shown. A normal
            // tilted 5 degrees from the tangent takes this branch; an antiparallel normal does
            // not, and only the origin moves.
            if(profile1Pl.ZAxis.IsParallelTo( spine.TangentAtStart, ang_tol ) == 0)
            {
                profile1Pl = new Plane( spine.PointAtStart, spine.TangentAtStart );
                profile1.Transform(
                                     Transform.PlanarProjection( profile1Pl )
                                  );

                AddRuntimeMessage( GH_RuntimeMessageLevel.Warning, acf.pmp(157587) );
            }
            else
            {
                // Keeping the plane's axes and moving only its origin puts the first section
                // exactly at the spine's start point.
                profile1Pl.Origin = spine.PointAtStart;
            }

            // The second profile follows the same rule, using the spine's end point and end
            // tangent.
            if(profile2Pl.ZAxis.IsParallelTo( spine.TangentAtEnd, ang_tol ) == 0)
            {
                profile2Pl = new Plane( spine.PointAtEnd, spine.TangentAtEnd );
                profile2.Transform(
                                     Transform.PlanarProjection( profile2Pl )
                                  );

                AddRuntimeMessage( GH_RuntimeMessageLevel.Warning, acf.pmp(157510) );
            }
            else
            {
                profile2Pl.Origin = spine.PointAtEnd;
            }



            var ids = new List<int>();

            // The spine becomes a composite curve of one continuous segment that keeps the curve's
            // own direction (sense true).
            var ifcSpine = new IfcCompositeCurve( new List<IfcCompositeCurveSegment> 
                                                  { new IfcCompositeCurveSegment( IfcTransitionCode.CONTINUOUS, true, 
                                                                                  IfcBoundedCurve.Create( GHConstants.rvtModel, spine, ids ) ) },
                                                  ids );



            profile1 = profile1.DuplicateCurve();
            profile2 = profile2.DuplicateCurve();

            // ChangeBasis from WorldXY to the profile plane rewrites each profile in that plane's
            // local coordinates, so it lies in local XY; e.g. a point at the plane's origin
            // becomes (0,0,0). The placements built below carry the planes.
            profile1.Transform( Transform.ChangeBasis( Plane.WorldXY, profile1Pl ) );
            profile2.Transform( Transform.ChangeBasis( Plane.WorldXY, profile2Pl ) );


            // Both profiles are converted with an empty name at the model tolerance. The profile
            // and placement lists are kept in the same order, first profile then second.
            List<IfcProfileDef> profiles = new List<IfcProfileDef>
                                             {
                                                 IfcProfileDef.FromCurve( GHConstants.rvtModel, "", profile1, tol, ids ),
                                                 IfcProfileDef.FromCurve( GHConstants.rvtModel, "", profile2, tol, ids )
                                             };

            var placements = new List<IfcAxis2Placement3D>
                                             {
                                                 new IfcAxis2Placement3D( GHConstants.rvtModel, profile1Pl, ids ),
                                                 new IfcAxis2Placement3D( GHConstants.rvtModel, profile2Pl, ids )
                                             };

            var ss = new IfcSectionedSpine( ifcSpine, profiles, placements, ids );

            var rvtSpine = new GH_IFCSectionedSpine(ss);

            setData(ids);
            DA.SetData(0, rvtSpine);

        }

        public override Guid ComponentGuid
        { get { return new Guid(acf.pmp(152491)); } }

        protected override System.Drawing.Bitmap Icon
        { get { return Properties.Resources.qfg; } }
    }
}
