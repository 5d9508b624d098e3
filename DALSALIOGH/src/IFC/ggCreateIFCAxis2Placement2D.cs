/*
 * Grasshopper component that builds an IfcAxis2Placement2D in the shared GHConstants.ifcModel from
 * a point and an optional vector, keeping only their X and Y. The id list is handed to the entity
 * constructor and then to setData. The entity is output wrapped in GH_IFCAxis2Placement2D.
 */
using System;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;
using Rhino.Collections;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO;
using DALSALIO.GH;
using DALSALIO.IFC;

using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCAxis2Placement2D : ggGHComp
    {
        public ggCreateIFCAxis2Placement2D() :
            base("File IFCAxis2Placement2D", "IFCAxis2Placement2D", "Create IFC File IFCAxis2Placement2D", "DALSALIO", "041:IFC IP 06 Geometric Models")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            {
                var m0 = pManager.AddPointParameter("Origin", "Origin", "Origin", GH_ParamAccess.item);
            }
            {
                var m0 = pManager.AddVectorParameter("Direction", "Direction", "Direction", GH_ParamAccess.item);
                // Index 1 is the Direction input just added, so only the origin is required.
                pManager[1].Optional = true;
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcAxis2Placement2D", "IfcAxis2Placement2D", "IfcAxis2Placement2D", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region Input

            base.SolveInstance(DA);

            GH_Point location = null;
            // Without an origin nothing is built and the output stays empty.
            if (DA.GetData(0, ref location))
            {
                GH_Vector direction;
                // If Direction is not supplied, this zero vector is passed on as the placement
                // direction.
                direction = new GH_Vector(new Vector3d(0, 0, 0));
                {
                    DA.GetData(1, ref direction);
                }

                {
                    {
                        var pt = location.Value;

                        List<int> entityIds = new List<int>();
                        // Z components are dropped. For example, origin (2,3,7) and direction
                        // (1,0,5) become Point2d(2,3) and Vector2d(1,0).
                        IfcAxis2Placement2D entity = new IfcAxis2Placement2D(GHConstants.ifcModel, new Point2d(pt.X, pt.Y), new Vector2d(direction.Value.X, direction.Value.Y), entityIds);

                        DA.SetData(0, new GH_IFCAxis2Placement2D(entity));
                        setData(entityIds);
                    }
                }
            }

            #endregion
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("8AA5AD06-859A-4DAB-8034-8AB879F8648E"); }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qes;
    }
}
