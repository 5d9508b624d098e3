/*
 * Turns a point and a radius into an IFC sphere, wrapped as a CSG solid, and outputs it as a
 * GH_IFCSolidModel. SolveInstance reads both inputs and builds an IfcSphere in the shared
 * GHConstants.ifcModel. It wraps that in an IfcCsgSolid, then passes the bits list that both
 * constructors received to setData.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSphere : ggGHComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCSphere class.
        /// </summary>
        public ggCreateIFCSphere() : base(Resources.strCategoryGeometry, Resources.strSphere, Resources.strSphere, Resources.strIFCApproval, Resources.strEngineer) { }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The defaults are the world origin and a radius of 1.0, so an unconnected component
            // yields a unit sphere at the origin.
            pManager.AddPointParameter(Resources.strPoint, Resources.strOrigin, Resources.strPoint, GH_ParamAccess.item, Point3d.Origin);
            pManager.AddNumberParameter(Resources.strRadius, Resources.strRadius, Resources.strRadius, GH_ParamAccess.item, 1.0);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(Resources.strSphere, Resources.strSphere, Resources.strSphere, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_Point gh_point = new GH_Point();
            GH_Number gh_number_radius = null;

            // Output is produced only when both reads succeed and the point is valid; otherwise no
            // message is raised.
            if (DA.GetData(0, ref gh_point) && gh_point.IsValid
                && DA.GetData(1, ref gh_number_radius))
            {
                // The radius is passed on as read, with no range check in this method.
                double radius = gh_number_radius.Value;

                Point3d center = gh_point.Value;

                List<int> bits = new List<int>();

                IfcCsgSelect ifcCsgSelect = new IfcSphere(GHConstants.ifcModel, center, radius, bits);

                IfcCsgSolid csgSolid = new IfcCsgSolid(ifcCsgSelect, bits);
                GH_IFCSolidModel solid = new GH_IFCSolidModel(csgSolid);

                DA.SetData(0, solid);

                setData(bits);
            }   

        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{e0bc46b2-e7c4-45f5-af57-4e84204a85e6}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qfv; }
        }



    }
}
