/*
 * Grasshopper component that creates an IfcCartesianTransformationOperator2D in
 * GHConstants.ifcModel. It takes two optional vectors, a required location point and a scale. All
 * vector and point inputs are reduced to their X and Y values before the entity is constructed.
 * The id list goes to setData, and the entity is output wrapped in
 * GH_IFCCartesianTransformationOperator2D.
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
    public class ggCreateIFCCartesianTransformationOperator2D : ggGHComp
    {
        public ggCreateIFCCartesianTransformationOperator2D() :
            base("IFC CartesianTransformationOperator2D", "CartesianTransformationOperator2D", "CartesianTransformationOperator2D - 2D Cartesian transformation operator", "DALSALIO", "041:IFC IP 06 Geometric Models|IFC_017_ADD2方法")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            {
                var m0 = pManager.AddVectorParameter("Origin", "Origin", "Origin", GH_ParamAccess.item);
                pManager[m0].Optional = true;
            }
            {
                var m1 = pManager.AddVectorParameter("Direction", "Direction", "Direction", GH_ParamAccess.item);
                pManager[m1].Optional = true;
            }
            {
                pManager.AddPointParameter("Location", "Location", "Location", GH_ParamAccess.item);
            }
            {
                // Scale has a persistent default of 1, so the input has a value even when nothing
                // is connected.
                pManager.AddNumberParameter("Scale", "Scale", "Scale", GH_ParamAccess.item, 1);
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("CartesianTransformationOperator2DComplexEntity", "CartesianTransformationOperator2DComplexEntity", "CartesianTransformationOperator2D - 2D Cartesian transformation operator", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region Input

            base.SolveInstance(DA);

            // An omitted Origin or Direction input leaves the zero vector (0,0).
            double x_Ori = 0, y_Ori = 0, x_Dire = 0, y_Dire = 0;
            Vector2d Origin = new Vector2d(x_Ori, y_Ori), Direction;
            GH_Vector gh_v = null;
            // gh_v is reused for both vector inputs. The else branch below sets Direction
            // explicitly, so a missing Direction input always gives (0,0) and never the Origin
            // value.
            if (DA.GetData(0, ref gh_v))
            { Origin = new Vector2d(gh_v.Value.X, gh_v.Value.Y); }
            if (DA.GetData(1, ref gh_v))
            { Direction = new Vector2d(gh_v.Value.X, gh_v.Value.Y); }
            else
                Direction = new Vector2d(x_Dire, y_Dire);

            GH_Point pLocation = null;

            // Location is the only required input; without it no entity is created.
            if (DA.GetData(2, ref pLocation))
            {
                // Preset to 1 so a failed read of the Scale input still leaves a usable factor.
                GH_Number fac = new GH_Number(1);
                DA.GetData(3, ref fac);
                // An invalid point ends the solve with no output.
                if (!pLocation.IsValid) return;
                {
                    List<int> entityIds = new List<int>();
                    Point3d p = pLocation.Value;
                    // Example: Origin (1,2,9), Direction (0,1,0), Location (5,6,7) and Scale 2
                    // reach the constructor as Vector2d(1,2), Vector2d(0,1), Point2d(5,6) and 2.
                    var entity = new IfcCartesianTransformationOperator2D(GHConstants.ifcModel, Origin, Direction,
                                   new Point2d(p.X, p.Y), fac.Value, entityIds);
                    setData(entityIds);

                    DA.SetData(0, new GH_IFCCartesianTransformationOperator2D(entity));
                }
            }

            #endregion
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("1B27777C-1F82-4027-95C9-1E88402EA23D"); }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qes;
    }
}
