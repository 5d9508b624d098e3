/*
 * Turns a plane, a height and a radius into an IFC right circular cylinder, wrapped as a CSG
 * solid, on the component's only output. SolveInstance reads all three inputs and builds an
 * IfcRightCircularCylinder in the shared GHConstants.ifcModel. It wraps that in an IfcCsgSolid and
 * then a GH_IFCSolidModel. It then passes the bits list, which both IFC constructors received, to
 * setData. The defaults WorldXY, 0.5 and 1.0 apply to any input left unconnected.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.GUI;
using Rhino.Geometry.Collections;
using Grasshopper.Kernel.Types;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcgeometryresource/lexical/ifcrightcircularcylinder.htm
    /// </summary>
    public class ggCreateIFCRightCircularCylinder : ggGHComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCRightCircularCylinder class.
        /// </summary>
        public ggCreateIFCRightCircularCylinder() 
            : base(Resources.strCategoryGeometry, Resources.strRightCircularCylinder, Resources.strRightCircularCylinder, Resources.strIFCApproval, Resources.strEngineer) { }

        /// <summary>
        /// Quarternary puts the component in the fourth exposure group of its panel, as each
        /// component in these files does.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // With the WorldXY default, an unconnected plane puts the cylinder at the world origin
            // with its axis along world Z.
            pManager.AddPlaneParameter(Resources.strParameter, Resources.strParameter, Resources.strParameter, GH_ParamAccess.item, Plane.WorldXY);
            pManager.AddNumberParameter(Resources.strHeight, Resources.strHeight, Resources.strHeight, GH_ParamAccess.item, 0.5);
            pManager.AddNumberParameter(Resources.strRadius, Resources.strRadius, Resources.strRadius, GH_ParamAccess.item, 1.0);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(Resources.strSolid, Resources.strSolid, Resources.strSolid, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_Plane gh_plane = new GH_Plane();
            GH_Number gh_number_height = null, gh_number_radius = null;

            // Output is produced only when all three reads succeed and the plane is valid; a
            // failed read raises no runtime message.
            if (DA.GetData(0, ref gh_plane) && gh_plane.IsValid
                && DA.GetData(1, ref gh_number_height)
                && DA.GetData(2, ref gh_number_radius))
            {
                double radius = gh_number_radius.Value;
                double height = gh_number_height.Value;

                // Only the origin and Z axis of the input plane are kept. Rhino's normal-based
                // Plane constructor picks its own X and Y axes, so any rotation of the input plane
                // about its normal is not carried into the IFC placement.
                Plane plane = new Plane(gh_plane.Value.Origin, gh_plane.Value.ZAxis);

                // The same bits list goes to both IFC constructors and afterwards to setData.
                List<int> bits = new List<int>();

                IfcCsgSelect ifcCsgSelect = new IfcRightCircularCylinder(GHConstants.ifcModel, plane, height, radius, bits);

                IfcCsgSolid csgSolid = new IfcCsgSolid(ifcCsgSelect, bits);
                GH_IFCSolidModel solid = new GH_IFCSolidModel(csgSolid);

                DA.SetData(0, solid);

                setData(bits);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{02a9896c-a4e5-4d98-8b8a-f9f2e21b7173}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qev; }
        }



      }
}
