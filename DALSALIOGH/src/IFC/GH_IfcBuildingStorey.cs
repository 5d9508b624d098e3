/*
 * Wraps a building storey entity and previews it as a horizontal plane at the storey's elevation,
 * drawn before the base wires. The plane is built once in the entity constructor and can also be
 * cast out as a Grasshopper or Rhino plane.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System.Drawing;
using DALSALIO.IFC;
namespace DALSALIO.GH.IFC
{
    public class GH_IFCBuildingStorey : GH_IFCSpatialStructureElement
    {
        /// <summary>
        /// Keeps the default Plane value until the entity constructor replaces it; the
        /// parameterless constructor leaves it unchanged.
        /// </summary>
        internal Plane _plane = new Plane();
        public GH_IFCBuildingStorey()
        {
        }

        internal GH_IFCBuildingStorey(GH_IFCBuildingStorey a)
            : this((IfcBuildingStorey)a.Value)
        {

        }
        internal GH_IFCBuildingStorey(IfcBuildingStorey a)
            : base(a)
        {
            // Example: an elevation of 3.5 gives origin (0,0,3.5) with the normal along world Z.
            _plane = new Plane(new Rhino.Geometry.Point3d(0, 0, a.Elevation), Vector3d.ZAxis);
        }


        internal override void DrawVPWires(GH_PreviewWireArgs args)
        {

            double radius = Grasshopper.CentralSettings.PreviewPlaneRadius;
            // Only the exact RGB 150,0,0, with any alpha, swaps the plane colour to gray; every
            // other preview colour is used as given.
            if (args.Color.R == 150 && args.Color.G == 0 && args.Color.B == 0)
                GH_Plane.DrawPlane(args.Pipeline, _plane, radius, 4, Color.Gray, Color.DarkRed, Color.DarkGreen);
            else
                GH_Plane.DrawPlane(args.Pipeline, _plane, radius, 4, args.Color, Color.DarkRed, Color.DarkGreen);
            base.DrawVPWires(args);
        }

        public override bool CastTo<T>(ref T target)
        {
            // The tests run in order, so a T that both checks accept, such as object, takes the
            // first branch.
            if (typeof(T).IsAssignableFrom(GH_TypeLib.t_gh_plane))
            {
                target = (T)(object)(new GH_Plane(_plane));
                return true;
            }
            else if (typeof(T).IsAssignableFrom(GH_TypeLib.t_rc_plane))
            {
                target = (T)(object)_plane;
                return true;
            }

            return base.CastTo<T>(ref target);
        }
    }
}
