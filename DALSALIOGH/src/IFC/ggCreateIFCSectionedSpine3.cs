/*
 * Builds an IFC sectioned spine from a start profile curve, an end profile curve and a spine
 * curve, giving two cross sections placed along the spine. SolveInstance checks that both profiles
 * are planar and that the spine ends lie on their planes. It then makes each profile plane
 * perpendicular to the spine tangent at that end, projecting the profile when needed. The spine
 * becomes a one-segment IFC composite curve. The profiles are rewritten in their planes' local
 * coordinates to become IFC profile definitions, and the planes become IFC placements. All of
 * these share one bits list, which setData receives at the end.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.GUI;
using Rhino.Geometry.Collections;
using Grasshopper.Kernel.Types;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSectionedSpine3 : ggGHComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCSectionedSpine3 class.
        /// </summary>
        public ggCreateIFCSectionedSpine3() : base(Resources.strCategoryGeometry, Resources.strSectionedSpine, Resources.strCreateIFCSectionedSpine, Resources.strIFCApproval, Resources.strEngineer){}

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs are, in order, the start profile, the end profile and the spine, each a
            // single curve.
            pManager.AddCurveParameter(Resources.strCurve, Resources.strCurve, Resources.strCurve + Resources.strIA, GH_ParamAccess.item);
            pManager.AddCurveParameter(Resources.strGeometricRepresentationItem, Resources.strTransverseProfile + Resources.strIA, Resources.strGeometricRepresentationItem + Resources.strIA, GH_ParamAccess.item);
            pManager.AddCurveParameter(Resources.strIfcAxis2Placement, Resources.strCurve, Resources.strIfcAxis2Placement, GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(Resources.strIfcAxis2Placement, Resources.strCurve, Resources.strIfcAxis2Placement, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region PreSolveInstance
            {
                IGH_DataAccess z = DA; base.SolveInstance(z);
            }
            #endregion

            Curve firstCurve = null;
            Curve lastCurve = null;
            Curve spine = null;

            // All three curves must be supplied; otherwise the solve ends with no output and no
            // message.
            if (DA.GetData(0, ref firstCurve) &&
                DA.GetData(1, ref lastCurve) &&
                DA.GetData(2, ref spine))
            {
                Plane firstPlane = Plane.Unset;
                Plane lastPlane = Plane.Unset;
                double tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;

                // Planarity is tested against the document's absolute tolerance. A non-planar
                // profile stops the solve with an error before any geometry is changed.
                if (!firstCurve.TryGetPlane(out firstPlane, tol))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "First curve is not planar");
                    return;
                }

                if (!lastCurve.TryGetPlane(out lastPlane, tol))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Second curve is not planar");
                    return;
                }

                var startPoint = firstPlane.ClosestPoint(spine.PointAtStart);
                var endPoint = lastPlane.ClosestPoint(spine.PointAtEnd);

                // The spine start must lie within tol of the first profile plane, measured from
                // the spine point to its closest point on that plane. The spine end is checked the
                // same way against the last plane.
                if (startPoint.DistanceTo(spine.PointAtStart) > tol)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Spine start is not on First curve plane");
                    return;
                }

                if (endPoint.DistanceTo(spine.PointAtEnd) > tol)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Spine end is not on Second curve plane");
                    return;
                }

                // We need to duplicate the curves to avoid reference problems
                firstCurve = firstCurve.DuplicateCurve();
                lastCurve = lastCurve.DuplicateCurve();

                double angleTol = 0.1 * Math.PI / 180.0;  // 0.1 degree

                // IsParallelTo returns 0 only when the plane normal and the spine tangent differ
                // by more than angleTol (0.1 degree, about 0.001745 radians); a reversed normal
                // still counts as parallel. For example, a profile tilted 1 degree off the tangent
                // fails this test. Its plane is then rebuilt through the spine start with the
                // tangent as normal, and the curve is flattened onto it.
                if(firstPlane.ZAxis.IsParallelTo(spine.TangentAtStart, angleTol) == 0)
                {
                    firstPlane = new Plane(spine.PointAtStart, spine.TangentAtStart);
                    firstCurve.Transform(Transform.PlanarProjection(firstPlane));
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "First curve was not perpendicular to spine at start. First curve was projected to a plane that is");
                }
                else
                {
                    // Only move the plane
                     firstPlane.Origin = spine.PointAtStart;
                }    
                
                // The end profile gets the same treatment, using the spine end point and the end
                // tangent.
                if(lastPlane.ZAxis.IsParallelTo(spine.TangentAtEnd, angleTol) == 0)
                {
                    lastPlane = new Plane(spine.PointAtEnd, spine.TangentAtEnd);
                    lastCurve.Transform(Transform.PlanarProjection(lastPlane));
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Second curve was not perpendicular to spine at start. Second curve was projected to a plane that is");
                }
                else
                {
                    // Only move the plane
                    lastPlane.Origin = spine.PointAtEnd;
                } 

                List<int> bits = new List<int>();
                // IfcBoundedCurve.Create converts the Rhino spine, which becomes the single
                // CONTINUOUS segment, with same sense true, of an IfcCompositeCurve.
                IfcCompositeCurve ifcSpine = new IfcCompositeCurve(new List<IfcCompositeCurveSegment>() { new IfcCompositeCurveSegment(IfcTransitionCode.CONTINUOUS, true, IfcBoundedCurve.Create(GHConstants.ifcModel, spine, bits)) }, bits);


                // Move back the curves in case we have changed the planes
                firstCurve = firstCurve.DuplicateCurve();
                lastCurve = lastCurve.DuplicateCurve();
                // ChangeBasis from WorldXY to the profile plane rewrites each curve in that
                // plane's local coordinates, so a profile lying in its plane ends up in the local
                // XY plane. The placement built below from the same plane carries the position and
                // orientation.
                firstCurve.Transform(Transform.ChangeBasis(Plane.WorldXY, firstPlane));
                lastCurve.Transform(Transform.ChangeBasis(Plane.WorldXY, lastPlane));

                // Profiles and placements are listed in the same start-then-end order, which pairs
                // them by index in the sectioned spine.
                List<IfcProfileDef> ifcProfiles = new List<IfcProfileDef>()
                {
                    IfcProfileDef.ByCurve(GHConstants.ifcModel,"", firstCurve, tol, bits),
                    IfcProfileDef.ByCurve(GHConstants.ifcModel, "", lastCurve, tol, bits)
                };

                List<IfcAxis2Placement3D> ifcPlacements = new List<IfcAxis2Placement3D>()
                 {
                     new IfcAxis2Placement3D(GHConstants.ifcModel, firstPlane, bits),
                     new IfcAxis2Placement3D(GHConstants.ifcModel, lastPlane, bits)
                 };


                IfcSectionedSpine ifcSS = new IfcSectionedSpine(ifcSpine, ifcProfiles, ifcPlacements, bits);
                GH_IFCSectionedSpine ghSS = new GH_IFCSectionedSpine(ifcSS);

                setData(bits);
                DA.SetData(0, ghSS);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{680ffc6f-2e3b-418c-8fb5-e530ba779084}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qfg; }
        }



       }
}
